using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace almeRix.UI.Options
{
	/// <summary>
	/// Base for options pages: scales itself to screen DPI on load and tracks dirty state for the
	/// Apply button.
	/// </summary>
	internal class OptionsControl : UserControl
	{
		private const int WU_LOGPIXELSX = 88;
		private const int WU_LOGPIXELSY = 90;
		private const int TwipsPerInch = 1440;
		private float scaleUserControlX;
		private float scaleUserControlY;
		[DllImport("gdi32.dll")]
			public static extern short GetDeviceCaps(
			[In, MarshalAs(UnmanagedType.U4)] int hDc,
			[In, MarshalAs(UnmanagedType.U2)] short funct);
		private bool isDirty;
		private bool isInitializing;
		private bool hasErrors;

		/// <summary>
		/// ChangedDirty is an event that gets fired whenever the page is initialized
		/// or when a value has been modified 
		/// </summary>
		internal event EventHandler ChangedDirty;

		internal OptionsControl()
		{
			// Starts in initializing mode so that loading values does not mark the page dirty;
			// derived pages clear IsInitializing when done.
			isInitializing = true;
			IsDirty = false;
		}

		protected override void OnLoad(EventArgs e)
		{
			// Needed for twips calculations.
			if ( !DesignMode )
			{
				calcScalingFactors();
				this.Scale(scaleUserControlX, scaleUserControlY);
			}
			base.OnLoad(e);
		}
			
		private void InitializeComponent()
		{
			// 
			// OptionsControl
			// 
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "OptionsControl";
		}

		private void calcScalingFactors()
		{
			int twipsPerPixel = this.twipsPerPixel();
			// 15 twips per pixel is 96 DPI (1440/96), where no scaling is applied; otherwise the
			// font's auto-scale size is divided by its 96-DPI baseline of 5 by 14.
			if (twipsPerPixel != 15)
			{
				scaleUserControlX = Form.GetAutoScaleSize(this.Font).Width/5f;
				scaleUserControlY = Form.GetAutoScaleSize(this.Font).Height/14f;
			} 
			else
			{
				scaleUserControlX = 1f;
				scaleUserControlY = 1f;
			}
		}

		internal int twipsPerPixel()
		{
			Graphics g = Graphics.FromHwnd(IntPtr.Zero);
			// Integer division truncates: at 120 DPI 1440/120 gives 12, but at 144 DPI it gives
			// 10, and any DPI not dividing 1440 rounds down.
			int twips = TwipsPerInch/(int)g.DpiX;
			g.Dispose();
			return twips;
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			this.BringToFront();
		}

		/// <summary>
		/// Initialize, used to group the loading of data into one place
		/// </summary>
		internal virtual void Initialize()
		{
				
		}
		#region properties
		/// <summary>
		/// Get/Set IsDirty denotes whether the property window's apply button
		/// should be enabled or disabled.
		/// </summary>
		internal bool IsDirty
		{
			get
			{
				return isDirty;
			}
			set
			{
				isDirty = value;
			}
		}
		/// <summary>
		/// Get/Set HasErrors denotes whether the property window's apply button
		/// should be enabled or disabled.
		/// </summary>
		internal bool HasErrors
		{
			get
			{
				return hasErrors;
			}
			set
			{
				hasErrors = value;
			}
		}
		#endregion

		#region properties protected
		/// <summary>
		/// Get/Set IsInitializing denotes whether we're in the middle of initializing the class.
		/// </summary>
		internal bool IsInitializing
		{
			get
			{
				return isInitializing;
			}
			set
			{
				isInitializing = value;
			}
		}
		#endregion

		#region methods
		/// <summary>
		/// Apply, used to commit the values of an options page.
		/// </summary>
		internal virtual bool Apply()
		{
			isDirty = false;
			return true;
		}
		internal void OnDirty()
		{
			// Changes made while initializing are ignored and raise no event.
			if (!isInitializing)
			{
				isDirty = true;
				// Fire ChangedDirty event.
				if (ChangedDirty != null)
				{
					ChangedDirty (this, new EventArgs ());
				}			
			}
		}
		/// <summary>
		/// A page that applied itself tells the dialog, which then reads IsDirty again.
		/// </summary>
		internal void OnApplied()
		{
			if (ChangedDirty != null)
			{
				ChangedDirty (this, new EventArgs ());
			}
		}
		#endregion
	}
}
