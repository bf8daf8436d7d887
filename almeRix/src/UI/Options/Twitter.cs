/*
 * Links a Twitter account to the app through the PIN-based OAuth flow, as a page of the options
 * dialog. Authorize gets an authorization link from oAuthTwitter, keeps its oauth_token in _token,
 * opens the link in the browser and opens up the PIN step. Sign-in, from the button or the Return
 * key in the PIN box, trades that token and the PIN for an access token and secret. It then checks
 * them with a credentials request and, when a screen_name comes back, stores and saves the
 * account. It finishes by running Apply, which activates the account by screen name. _token,
 * _tokenSecret and _screenName carry state between these steps, so Authorize must run before
 * sign-in.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using almeRix.Services.Twitter;
using almeRix.Settings;
using System.Web;

using almeRix.Util;

namespace almeRix.UI.Options
{
	/// <summary>
	/// Summary description for Twitter.
	/// </summary>
	internal class Twitter : OptionsControl
	{
        /// <summary>
        /// Holds the request token taken from the authorization link until sign-in, where it is
        /// replaced by the access token.
        /// </summary>
        private string _token;
        private string _tokenSecret;
        /// <summary>
        /// Set only when the verification response contains a screen_name; Apply passes it to
        /// ActivateAccount, so it stays null if sign-in never got that far.
        /// </summary>
        private string _screenName;
        private Button btnAuthorize;
        private Button btnSignIn;
        private HelpProvider helpProvider1;
        private Label lblBG;
        private Label lblEnterPIN;
        private Label lblExplanation;
        private Label lblPin;
        private Label lblSuccess;
        private Label lblTitle;
        private PictureBox picStep1;
        private PictureBox picStep2;
        private PictureBox picSuccess;
        private Label label1;
        private Label label2;
        private Button btnRemoveAccount;
        private TextBox txtPIN;
        
		#region Windows Form Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private readonly Container components = null;
		internal Twitter()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Initialize, Apply
		internal override void Initialize()
		{
			base.Initialize();
			IsInitializing = false;
		}

        /// <summary>
        /// Activates the account for _screenName after the base apply; any exception, a thread
        /// abort included, becomes false instead of propagating, and then the PIN controls keep
        /// their current state.
        /// </summary>
        internal override bool Apply()
        {
            base.Apply();

            try
            {
                App.Preferences.Twitter.ActivateAccount(_screenName);

                enablePinControls(false);
                return true;
            }
            catch (System.Threading.ThreadAbortException) { return false; }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Switches the PIN label, prompt, box and Sign In button together; callers that want the
        /// box open but the button off set btnSignIn afterwards.
        /// </summary>
        private void enablePinControls(bool state)
        {
            lblPin.Enabled = state;
            lblEnterPIN.Enabled = state;
            txtPIN.Enabled = state;
            btnSignIn.Enabled = state;
        }

		/// <summary>
		/// The PIN step starts disabled until Authorize has produced a request token.
		/// </summary>
		private void Twitter_Load(object sender, EventArgs e)
		{
			enablePinControls(false);
		}
        
        #region Authorization methods
        private void btnAuthorize_Click(object sender, EventArgs e)
        {
            try
            {
                oAuthTwitter oAuth = new oAuthTwitter();
                // The link's query string carries the request token, e.g. "...?oauth_token=abc"
                // gives "abc", which SignIn later exchanges.
                var url = new Uri(oAuth.AuthorizationLinkGet());
                _token = HttpUtility.ParseQueryString(url.Query)["oauth_token"];
                LaunchBrowser(url);
                enablePinControls(true);
                // Sign In stays off until something is typed; txtPIN_TextChanged then turns it on.
                btnSignIn.Enabled = false;
                txtPIN.Focus();
            }
            catch (Exception ex)
            {
                // On failure the error is only logged, and the PIN controls keep their previous
                // state.
                SimpleLogger.Log("Error authorizing on to Twitter: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        private static void LaunchBrowser(Uri url)
        {
            try
            {
                // Launch the Twitter authorization page in a browser window.
                Cursor.Current = Cursors.WaitCursor;
                // Starting the URL with the "open" verb hands it to the shell, which opens it in
                // the default browser.
                var info = new ProcessStartInfo
                {
                    FileName = url.ToString(),
                    Verb = "open"
                };
                var process = new Process {StartInfo = info};
                process.Start();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // Resetting here too keeps a failed launch from leaving the wait cursor showing.
                Cursor.Current = Cursors.Default;
                SimpleLogger.Log("Couldn't launch because: " + ex.Message, ex.StackTrace,
                    SimpleLogger.LogMessageTypes.ERROR);
            }
        }

        private void btnSignIn_Click(object sender, EventArgs e)
        {
            SignIn();
        }

        private void SignIn()
        {
            try
            {
                oAuthTwitter oAuth = new oAuthTwitter();
                
                // Trimming first keeps stray spaces from a pasted PIN out of the access token
                // request.
                txtPIN.Text = txtPIN.Text.Trim();

                // Exchanges the request token saved by btnAuthorize_Click plus the PIN for an
                // access token and secret, which oAuth then exposes.
                oAuth.AccessTokenGet(_token, txtPIN.Text);

                _token = oAuth.Token;

                // An empty secret means the exchange gave no usable credentials, so nothing
                // further happens and no message is shown.
                if (oAuth.TokenSecret.Length > 0)
                {
                    _tokenSecret = oAuth.TokenSecret;

                    //This next section sends another Request. Possibly unnecessary, 
                    //but it does allow us to confirm that the Access Token and 
                    //Access Token Secret are still valid. 
                    oAuth = new oAuthTwitter();
                    oAuth.Token = _token;
                    oAuth.TokenSecret = _tokenSecret;

                    string url = "http://twitter.com/account/verify_credentials.xml";
                    // The response is XML; the first screen_name element anywhere in it names the
                    // account.
                    string response = oAuth.ResponseString(oAuth.oAuthWebRequest(oAuthTwitter.Method.GET, url, String.Empty));

                    var doc = new XmlDocument();
                    doc.LoadXml(response);
                    XPathNavigator nav = doc.CreateNavigator();
                    nav.MoveToRoot();
                    XPathNavigator node = nav.SelectSingleNode("//screen_name");
                    // Without a screen_name the account is not stored, yet the success picture and
                    // label still appear and Apply still runs.
                    if (node != null)
                    {
                        _screenName = node.InnerXml;
                        App.Preferences.Twitter.LoggedInScreenName = _screenName;
                        lblSuccess.Text = String.Format("{0} can now send Tweets and subscribe to secure Twitter feeds!",_screenName);

                        // Failures while adding or saving the account are swallowed so the success
                        // display below still updates.
                        try
                        {
                            App.Preferences.Twitter.AddAccount(_token, _tokenSecret, _screenName);
                            App.Preferences.Save();
                        }
                        catch (Exception)
                        {
                        }
                    }

                    txtPIN.Text = String.Empty;
                    picSuccess.Visible = true;
                    lblSuccess.Visible = true;
                    
                    // Order: mark the page dirty, apply (activating the account and disabling the
                    // PIN step), report it applied, then tell listeners such as TwitterChoices
                    // that the accounts changed.
                    OnDirty();
                    Apply();
                    OnApplied();                    
                    UIHelper.OnTwitterAccountUpdated();
                }
            }
            catch (Exception ex)
            {
                SimpleLogger.Log("Couldn't sign in to Twitter because: " + ex.Message, ex.StackTrace,
                                 SimpleLogger.LogMessageTypes.ERROR);
            }
        }
        #endregion
		
		private void txtPIN_TextChanged(object sender, EventArgs e)
		{
			// Enables Sign In only while the PIN box holds text.
			btnSignIn.Enabled = (txtPIN.TextLength > 0);
		}

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Twitter));
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblBG = new System.Windows.Forms.Label();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.picStep2 = new System.Windows.Forms.PictureBox();
            this.lblEnterPIN = new System.Windows.Forms.Label();
            this.picSuccess = new System.Windows.Forms.PictureBox();
            this.lblSuccess = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblExplanation = new System.Windows.Forms.Label();
            this.btnAuthorize = new System.Windows.Forms.Button();
            this.picStep1 = new System.Windows.Forms.PictureBox();
            this.lblPin = new System.Windows.Forms.Label();
            this.txtPIN = new System.Windows.Forms.TextBox();
            this.btnSignIn = new System.Windows.Forms.Button();
            this.btnRemoveAccount = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picStep2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSuccess)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStep1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(191)))), ((int)(((byte)(238)))));
            this.lblTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblTitle.Name = "lblTitle";
            this.helpProvider1.SetShowHelp(this.lblTitle, ((bool)(resources.GetObject("lblTitle.ShowHelp"))));
            // 
            // lblBG
            // 
            this.lblBG.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(191)))), ((int)(((byte)(238)))));
            resources.ApplyResources(this.lblBG, "lblBG");
            this.lblBG.Name = "lblBG";
            this.helpProvider1.SetShowHelp(this.lblBG, ((bool)(resources.GetObject("lblBG.ShowHelp"))));
            // 
            // helpProvider1
            // 
            resources.ApplyResources(this.helpProvider1, "helpProvider1");
            // 
            // picStep2
            // 
            resources.ApplyResources(this.picStep2, "picStep2");
            this.picStep2.Name = "picStep2";
            this.helpProvider1.SetShowHelp(this.picStep2, ((bool)(resources.GetObject("picStep2.ShowHelp"))));
            this.picStep2.TabStop = false;
            // 
            // lblEnterPIN
            // 
            resources.ApplyResources(this.lblEnterPIN, "lblEnterPIN");
            this.lblEnterPIN.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblEnterPIN.Name = "lblEnterPIN";
            this.helpProvider1.SetShowHelp(this.lblEnterPIN, ((bool)(resources.GetObject("lblEnterPIN.ShowHelp"))));
            // 
            // picSuccess
            // 
            resources.ApplyResources(this.picSuccess, "picSuccess");
            this.picSuccess.Name = "picSuccess";
            this.helpProvider1.SetShowHelp(this.picSuccess, ((bool)(resources.GetObject("picSuccess.ShowHelp"))));
            this.picSuccess.TabStop = false;
            // 
            // lblSuccess
            // 
            resources.ApplyResources(this.lblSuccess, "lblSuccess");
            this.lblSuccess.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblSuccess.Name = "lblSuccess";
            this.helpProvider1.SetShowHelp(this.lblSuccess, ((bool)(resources.GetObject("lblSuccess.ShowHelp"))));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Name = "label1";
            this.helpProvider1.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.label2.Name = "label2";
            this.helpProvider1.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // lblExplanation
            // 
            resources.ApplyResources(this.lblExplanation, "lblExplanation");
            this.lblExplanation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblExplanation.Name = "lblExplanation";
            // 
            // btnAuthorize
            // 
            resources.ApplyResources(this.btnAuthorize, "btnAuthorize");
            this.btnAuthorize.Name = "btnAuthorize";
            this.btnAuthorize.UseVisualStyleBackColor = true;
            this.btnAuthorize.Click += new System.EventHandler(this.btnAuthorize_Click);
            // 
            // picStep1
            // 
            resources.ApplyResources(this.picStep1, "picStep1");
            this.picStep1.Name = "picStep1";
            this.picStep1.TabStop = false;
            // 
            // lblPin
            // 
            resources.ApplyResources(this.lblPin, "lblPin");
            this.lblPin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblPin.Name = "lblPin";
            // 
            // txtPIN
            // 
            resources.ApplyResources(this.txtPIN, "txtPIN");
            this.txtPIN.Name = "txtPIN";
            this.txtPIN.TextChanged += new System.EventHandler(this.txtPIN_TextChanged);
            this.txtPIN.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtPIN_KeyUp);
            // 
            // btnSignIn
            // 
            resources.ApplyResources(this.btnSignIn, "btnSignIn");
            this.btnSignIn.Name = "btnSignIn";
            this.btnSignIn.UseVisualStyleBackColor = true;
            this.btnSignIn.Click += new System.EventHandler(this.btnSignIn_Click);
            // 
            // btnRemoveAccount
            // 
            resources.ApplyResources(this.btnRemoveAccount, "btnRemoveAccount");
            this.btnRemoveAccount.Name = "btnRemoveAccount";
            this.btnRemoveAccount.UseVisualStyleBackColor = true;
            // 
            // Twitter
            // 
            this.Controls.Add(this.btnRemoveAccount);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblSuccess);
            this.Controls.Add(this.picSuccess);
            this.Controls.Add(this.btnSignIn);
            this.Controls.Add(this.txtPIN);
            this.Controls.Add(this.lblPin);
            this.Controls.Add(this.lblEnterPIN);
            this.Controls.Add(this.picStep2);
            this.Controls.Add(this.picStep1);
            this.Controls.Add(this.btnAuthorize);
            this.Controls.Add(this.lblExplanation);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblBG);
            this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "Twitter";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.Twitter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picStep2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSuccess)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStep1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Return in the PIN box signs in the same way as the button, without the non-empty check
        /// that governs the button.
        /// </summary>
        private void txtPIN_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                SignIn();
        }
	}
}
