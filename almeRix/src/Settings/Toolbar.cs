/*
 * Holds a toolbar's saved placement as XML elements: position, row index, left and top offsets,
 * width, height and visibility, along with a Configured flag.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Microsoft.Office.Interop.Outlook;

namespace almeRix.Settings
{
	[ComVisible(false)]
	public class Toolbar  
	{
		private long position;
		private int rowIndex;
		private int left;
		private int top;
		private int width;
		private int height;
		private bool visible;

		public Toolbar()
		{
		}

		/// <summary>
		/// This is false on a new instance, and it stays false when loaded XML lacks the element,
		/// because the serializer only sets elements that are present.
		/// </summary>
		private bool configured=false; // first time use

		[XmlElementAttribute("configured")]
		public bool Configured
		{
			get { return configured; }
			set { configured = value; }
		}

		[XmlElementAttribute("position")]
		public long Position
		{
			get { return position; }
			set { position = value; }
		}
		[XmlElementAttribute("rowIndex")]
		public int RowIndex
		{
			get { return rowIndex; }
			set { rowIndex = value; }
		}
		[XmlElementAttribute("left")]
		public int Left
		{
			get { return left; }
			set { left = value; }
		}
		[XmlElementAttribute("top")]
		public int Top
		{
			get { return top; }
			set { top = value; }
		}
		[XmlElementAttribute("width")]
		public int Width
		{
			get { return width; }
			set { width = value; }
		}
		[XmlElementAttribute("height")]
		public int Height
		{
			get { return height; }
			set { height = value; }
		}
		[XmlElementAttribute("visible")]
		public bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}


	}
}
