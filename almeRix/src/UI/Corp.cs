/*
 * A Windows Forms dialog for the corporate license. The constructor first builds the controls,
 * then tries to load the saved activation settings, then refreshes the controls and loads the
 * license text from a file. ShowLicense and ShowActivate let a caller choose which tab is showing,
 * before or after the form is shown. Dispose releases the designer's component container along
 * with the form.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace almeRix.UI
{
	/// <summary>
	/// Corporate site license UI
	/// </summary>
	internal partial class Corp : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.LinkLabel linkPurchase;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.LinkLabel linkCorpSupport;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.LinkLabel linkHomepage;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TabControl tabActivation;
		private System.Windows.Forms.Panel pnlEvaluation;
		private System.Windows.Forms.Panel pnlActivated;
		private System.Windows.Forms.Label lblActivatedOn;
		private System.Windows.Forms.TextBox txtCompanyDetails;
		private System.Windows.Forms.Label lblCompanyName;
		private System.Windows.Forms.Label lblAdminEmail;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.RichTextBox rtPersonal;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Panel pnlEvaluationOver;
		/// <summary>
		/// Activation settings read in the constructor. If reading them throws, the empty catch
		/// leaves this field at its default of null.
		/// </summary>
		private almeRix.Util.ActivationInfo actInfo;
		private System.Windows.Forms.Label lblDays;
		private System.Windows.Forms.Panel pnlActivation;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtKey;
		private System.Windows.Forms.Button btnActivateNow;
		private System.Windows.Forms.Panel pnlAlreadyActivated;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.TabPage tabActiveLicense;
		private System.Windows.Forms.TabPage tabActivate;
		private System.Windows.Forms.TabPage tabReadLicense;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label lblContactName;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.CheckBox chkDisplayCorpOnStartup;
		private System.Windows.Forms.LinkLabel lnkLimitations;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.Label lblAddress;
		private System.Windows.Forms.Panel pnlLimitations;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TabPage tabLimitations;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btnReactivate;
		private System.Windows.Forms.Button btnPurchaseLicense;
		private System.Windows.Forms.Button btnRequestLicense;
		private System.Windows.Forms.Button btnLicenseInfo;
		private System.Windows.Forms.Button btnReadLicenseInfo1;
		private System.Windows.Forms.Button btnPurchaseLicense1;
		private System.Windows.Forms.Button btnRequestLicense1;
		/// <summary>
		/// Designer component container. Dispose checks it for null before disposing it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Order matters here: the controls must exist before updateControls and
		/// rtPersonal.LoadFile touch them.
		/// </summary>
		internal Corp()
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			// Any exception from reading the activation settings is discarded, so the form still
			// opens even when the settings can't be read.
			try
			{
				actInfo = Util.Activation.ReadActivationSettings();
			}
			catch
			{}
		
			// Runs after the settings read, so it sees whatever actInfo holds at that point,
			// including null if the read failed.
			updateControls();
			// The path is the library folder plus a backslash and license.rtf. This call isn't
			// inside the try block, so an exception from LoadFile leaves the constructor.
			rtPersonal.LoadFile(App.LibraryPath() + @"\license.rtf");
		}

		/// <summary>
		/// Switches the tab control to the page holding the license text loaded in the constructor.
		/// </summary>
		internal void ShowLicense()
		{
			tabActivation.SelectedTab = tabReadLicense;
		}

		/// <summary>
		/// Switches to the tab that holds the key box and the activate button.
		/// </summary>
		internal void ShowActivate()
		{
			tabActivation.SelectedTab = tabActivate;
		}

		protected override void Dispose(bool disposing)
		{
			// When disposing is false, managed components are not touched and only the base class
			// cleanup runs.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}

}
