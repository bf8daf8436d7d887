/*
 * Compares two ListView items by the text of one column, picking text, whole-number or date
 * comparison from that column's entry in a per-column settings list. Descending order is made by
 * swapping the two strings before comparing. The settings list starts with one text-sorted entry,
 * and setting Count replaces every entry with a new text-sorted one, so sort types must be set
 * after Count.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace almeRix.UI
{
	/// <summary>
	/// This class is an implementation of the 'IComparer' interface.
	/// </summary>
	class ListViewSorter2 : IComparer
	{
		private int col;
		private SortOrder so;
		private SorterColumns columns;

		internal ListViewSorter2()
		{
			col = 0;
			so = SortOrder.Ascending;
			columns = new SorterColumns();
		}
		/// <summary>
		/// This method is inherited from the IComparer interface.
		/// </summary>
		public int Compare(object x, object y)
		{
			string a;
			string b;

			// Column 0 is the item's own Text; other columns read SubItems[col], so col must be
			// within both the item's subitems and Columns.Count.
			if (col == 0)
			{
				a = ((ListViewItem) x).Text;
				b = ((ListViewItem) y).Text;
			} else {
				a = ((ListViewItem) x).SubItems[col].Text;
				b = ((ListViewItem) y).SubItems[col].Text;
			}

			// Swapping reverses every sort type, including the empty-date rule, so in descending
			// order empty dates come last.
			if (so == SortOrder.Descending)
			{
				string temp = a;
				a = b;
				b = temp;
			}

			switch (columns[col].SortType) 
			{
				case SortTypes.SortText:
					return a.CompareTo(b);
				case SortTypes.SortNumeric:
					// Both strings must parse as long, or the comparison throws.
					return (long.Parse(a)).CompareTo(long.Parse(b));
				case SortTypes.SortDate:
					// An empty date sorts before any other value, checked before parsing; when
					// both are empty the result is 0.
					if (a=="" && b=="") return 0; else if (a=="") return -1; else if (b=="") return 1;
					return (DateTime.Parse(a)).CompareTo(DateTime.Parse(b));
			}
			// Any other sort type treats the items as equal.
			return 0;
		}

		public int Column
		{
			get { return col; }
			set { col = value; }
		}

		public SortOrder Sorting
		{
			get { return so; }
			set { so = value; }
		}

		public void SwitchSortOrder()
		{
			// None or Descending becomes Ascending, and Ascending becomes Descending.
			if (so == SortOrder.None)
				so = SortOrder.Ascending;
			else if (so == SortOrder.Ascending)
				so = SortOrder.Descending;
			else
				so = SortOrder.Ascending;

			return;
		}

		public SorterColumns Columns
		{
			get { return columns; }
		}
		
		internal class SorterColumns
		{
			private SorterColumn[] columns;
			private int count;

			private void NewSize(int newsize)
			{
				// Rebuilding the array discards any sort types set earlier.
				columns = new SorterColumn[count];
				for (int i=0;i<count;i++)
				{
					columns[i] = new SorterColumn(SortTypes.SortText);
				}
			}

			public SorterColumns()
			{
				count = 1;
				NewSize(count);
			}
			
			public SorterColumn this[int index] { get {	return columns[index]; } }

			public int Count
			{
				get { return count; }
				set
				{
					count = value;
					NewSize(count);
				}
			}

		}

		internal class SorterColumn
		{
			private SortTypes st;

			public SorterColumn()
			{
				st = SortTypes.SortText;
			}

			public SorterColumn(SortTypes SortType)
			{
				st = SortType;
			}

			public SortTypes SortType
			{
				get { return st; }
				set { st = value; }
			}
			
		}
	}
}
