/*
 * Shows a strip for picking a Twitter view (timeline, direct messages or search) and an account,
 * and raises TwitterQuery when a view is chosen or a search is sent. The constructor fills the
 * account list from preferences and selects the logged-in screen name. It also subscribes to
 * UIHelper.TwitterAccountUpdated so that visibility tracks whether any account exists; Dispose
 * unsubscribes. With no accounts only the link to the Twitter options page shows. comboMain's
 * index is cast straight to Mode, so its item order must match the Mode values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using almeRix.Util;

namespace almeRix.UI
{
    /// <summary>
    /// Provides Options for searching, showing Twitter timelines, DMs, etc. Use within context of mailItem for positioning.
    /// </summary>
    public class TwitterChoices : UserControl
    {
        /// <summary>
        /// Fires when the search button is pressed.
        /// </summary>
        public event EventHandler<TwitterEventArgs> TwitterQuery;

        /// <summary>
        /// Starts grey; grey text counts as placeholder and is cleared on first entry.
        /// </summary>
        private TextBox txtSearch;
        private ComboBox comboMain;
        private Button btnGo;
        private ComboBox comboTwitterAccount;
        private LinkLabel linkAddTwitterAccount;
        private IContainer components = null;

        public TwitterChoices()
        {
            InitializeComponent();
            UIHelper.TwitterAccountUpdated += UIHelper_TwitterAccountUpdated;

            try
            {
                UpdateControls();
                
                // Index 2 is "Search" in comboMain's items; setting it raises
                // comboMain_SelectedIndexChanged from inside the constructor.
                comboMain.SelectedIndex = 2;

                foreach (Settings.Preferences.Twitter.Account acct in App.Preferences.Twitter.Accounts)
                {
                    comboTwitterAccount.Items.Add(acct.ScreenName);
                }

                // Selects the first entry equal to the stored logged-in screen name; with no match
                // the account combo keeps no selection.
                for (int i = 0; i < comboTwitterAccount.Items.Count; i++)
                {
                    if (comboTwitterAccount.Items[i].ToString() == App.Preferences.Twitter.LoggedInScreenName)
                    {
                        comboTwitterAccount.SelectedIndex = i;
                        break;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Re-evaluates visibility after an account is added elsewhere; any exception is ignored.
        /// </summary>
        private void UIHelper_TwitterAccountUpdated(object sender, EventArgs e)
        {
            try
            {
                //ensure we're on the starting thread before doing any modifications
                if (InvokeRequired)
                    BeginInvoke(new MethodInvoker(UpdateControls));
                else
                    UpdateControls();
            }
            catch (Exception)
            {
            }
        }

        internal void UpdateControls() {
            // Every control but the link needs at least one stored account; with zero accounts
            // only the add link is visible.
            bool accountExists = App.Preferences.Twitter.Accounts.Count > 0;

            linkAddTwitterAccount.Visible = !accountExists;
            comboMain.Visible = accountExists;
            comboTwitterAccount.Visible = accountExists;
            txtSearch.Visible = accountExists;
            btnGo.Visible = accountExists;
        }

        public Mode CurrentMode { get; set; }

        public string TwitterID
        {
            get
            {
                // Index 2 ("Search") gives null; any other view returns the selected account name,
                // which requires comboTwitterAccount to have a selection.
                return comboMain.SelectedIndex == 2 ? null : comboTwitterAccount.SelectedItem.ToString();
            }
        }

        private void comboMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast relies on comboMain's items being in the same order as Mode's values.
            CurrentMode = (Mode) comboMain.SelectedIndex;
            SetSearchMode(CurrentMode == Mode.Search);
            if (CurrentMode != Mode.Search)
                FireTwitterQuery(CurrentMode, null);
        }

        /// <summary>
        /// btnGo is disabled on every mode change; txtSearch_TextChanged re-enables it once the
        /// text is long enough.
        /// </summary>
        private void SetSearchMode(bool enabled)
        {
            txtSearch.Enabled = enabled;

            btnGo.Visible = enabled;
            btnGo.Enabled = false;
        }

        private void btnGo_Click(object sender, EventArgs e)
        {
            FireTwitterQuery(CurrentMode, txtSearch.Text);
        }

        private void FireTwitterQuery(Mode m, string searchQuery)
        {
            // SearchQuery stays null for non-search modes and for an empty search string.
            var args = new TwitterEventArgs { Mode = m };

            if (m == Mode.Search)
            {
                if(!string.IsNullOrEmpty(searchQuery))
                    args.SearchQuery = searchQuery;
            }

            // The event is invoked directly, so a handler must be attached before any query fires.
            TwitterQuery.Invoke(this, args);
        }

        #region Search box Event Handling

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Needs at least two characters: "a" leaves Go disabled, "ab" enables it.
                btnGo.Enabled = txtSearch.Text.Length > 1;
            }
            catch
            {
                btnGo.Enabled = false;
            }
        }

        private void txtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(e.KeyChar == (char) Keys.Return)) 
                return;
            // Return submits under the same two-character minimum that enables the Go button.
            if (txtSearch.Text.Length > 1)
                btnGo_Click(sender, e);
        }

        private void txtSearch_Enter(object sender, EventArgs e)
        {
            // Only an entry while the placeholder colour is still set clears the text; after the
            // switch to ControlText, later entries keep what was typed.
            if (txtSearch.ForeColor == SystemColors.ControlText) return;

            txtSearch.Text = String.Empty;
            txtSearch.ForeColor = SystemColors.ControlText;
        }

        #endregion

        private void linkAddTwitterAccount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens preferences on the Twitter page, where a successful sign-in raises
            // TwitterAccountUpdated and updates this strip.
            UIHelper.ShowPreferences(null, almeRix.UI.Options.Pages.Twitter);
        }

        /// <summary>
        /// Unsubscribes from the static UIHelper event so the disposed control is neither kept
        /// alive nor updated.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                UIHelper.TwitterAccountUpdated -= UIHelper_TwitterAccountUpdated;
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.comboMain = new System.Windows.Forms.ComboBox();
            this.btnGo = new System.Windows.Forms.Button();
            this.comboTwitterAccount = new System.Windows.Forms.ComboBox();
            this.linkAddTwitterAccount = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // txtSearch
            // 
            this.txtSearch.Enabled = false;
            this.txtSearch.ForeColor = System.Drawing.Color.Silver;
            this.txtSearch.Location = new System.Drawing.Point(160, 10);
            this.txtSearch.Margin = new System.Windows.Forms.Padding(0);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(211, 20);
            this.txtSearch.TabIndex = 3;
            this.txtSearch.Visible = false;
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            this.txtSearch.Enter += new System.EventHandler(this.txtSearch_Enter);
            this.txtSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearch_KeyPress);
            // 
            // comboMain
            // 
            this.comboMain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMain.FormattingEnabled = true;
            this.comboMain.Items.AddRange(new object[] {
            "Timeline",
            "Direct Message",
            "Search"});
            this.comboMain.Location = new System.Drawing.Point(18, 10);
            this.comboMain.Name = "comboMain";
            this.comboMain.Size = new System.Drawing.Size(129, 21);
            this.comboMain.TabIndex = 0;
            this.comboMain.Visible = false;
            this.comboMain.SelectedIndexChanged += new System.EventHandler(this.comboMain_SelectedIndexChanged);
            // 
            // btnGo
            // 
            this.btnGo.Enabled = false;
            this.btnGo.Location = new System.Drawing.Point(385, 9);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(43, 23);
            this.btnGo.TabIndex = 4;
            this.btnGo.Text = "&Go";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Visible = false;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // comboTwitterAccount
            // 
            this.comboTwitterAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTwitterAccount.FormattingEnabled = true;
            this.comboTwitterAccount.Location = new System.Drawing.Point(546, 8);
            this.comboTwitterAccount.Name = "comboTwitterAccount";
            this.comboTwitterAccount.Size = new System.Drawing.Size(149, 21);
            this.comboTwitterAccount.TabIndex = 5;
            this.comboTwitterAccount.Visible = false;
            // 
            // linkAddTwitterAccount
            // 
            this.linkAddTwitterAccount.AutoSize = true;
            this.linkAddTwitterAccount.Location = new System.Drawing.Point(15, 14);
            this.linkAddTwitterAccount.Name = "linkAddTwitterAccount";
            this.linkAddTwitterAccount.Size = new System.Drawing.Size(113, 13);
            this.linkAddTwitterAccount.TabIndex = 6;
            this.linkAddTwitterAccount.TabStop = true;
            this.linkAddTwitterAccount.Text = "Add Twitter Account...";
            this.linkAddTwitterAccount.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAddTwitterAccount_LinkClicked);
            // 
            // TwitterChoices
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.linkAddTwitterAccount);
            this.Controls.Add(this.comboTwitterAccount);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.btnGo);
            this.Controls.Add(this.comboMain);
            this.Name = "TwitterChoices";
            this.Size = new System.Drawing.Size(698, 40);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Event arguments for the TwitterChoices control.
    /// </summary>
    public class TwitterEventArgs: EventArgs {
        /// <summary>
        /// The chosen view; SearchQuery is set only for a search with non-empty text.
        /// </summary>
        internal Mode Mode;
        internal string SearchQuery;
    }
}
