namespace almeRix.UI
{
	internal partial class Corp
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Corp));
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.tabActivation = new System.Windows.Forms.TabControl();
			this.tabActiveLicense = new System.Windows.Forms.TabPage();
			this.tabActivate = new System.Windows.Forms.TabPage();
			this.tabReadLicense = new System.Windows.Forms.TabPage();
			this.tabLimitations = new System.Windows.Forms.TabPage();
			this.pnlActivated = new System.Windows.Forms.Panel();
			this.label11 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.lblCompanyName = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.lblContactName = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.lblAdminEmail = new System.Windows.Forms.Label();
			this.lblAddress = new System.Windows.Forms.Label();
			this.txtCompanyDetails = new System.Windows.Forms.TextBox();
			this.lblActivatedOn = new System.Windows.Forms.Label();
			this.pnlEvaluation = new System.Windows.Forms.Panel();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.lblDays = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnPurchaseLicense = new System.Windows.Forms.Button();
			this.btnRequestLicense = new System.Windows.Forms.Button();
			this.btnLicenseInfo = new System.Windows.Forms.Button();
			this.pnlEvaluationOver = new System.Windows.Forms.Panel();
			this.label24 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.lnkLimitations = new System.Windows.Forms.LinkLabel();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.btnPurchaseLicense1 = new System.Windows.Forms.Button();
			this.btnRequestLicense1 = new System.Windows.Forms.Button();
			this.btnReadLicenseInfo1 = new System.Windows.Forms.Button();
			this.pnlActivation = new System.Windows.Forms.Panel();
			this.label10 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.txtKey = new System.Windows.Forms.TextBox();
			this.btnActivateNow = new System.Windows.Forms.Button();
			this.label27 = new System.Windows.Forms.Label();
			this.pnlAlreadyActivated = new System.Windows.Forms.Panel();
			this.label28 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.btnReactivate = new System.Windows.Forms.Button();
			this.rtPersonal = new System.Windows.Forms.RichTextBox();
			this.pnlLimitations = new System.Windows.Forms.Panel();
			this.label33 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label31 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.linkHomepage = new System.Windows.Forms.LinkLabel();
			this.linkPurchase = new System.Windows.Forms.LinkLabel();
			this.linkCorpSupport = new System.Windows.Forms.LinkLabel();
			this.chkDisplayCorpOnStartup = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.tabActivation.SuspendLayout();
			this.tabActiveLicense.SuspendLayout();
			this.tabActivate.SuspendLayout();
			this.tabReadLicense.SuspendLayout();
			this.tabLimitations.SuspendLayout();
			this.pnlActivated.SuspendLayout();
			this.pnlEvaluation.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.pnlEvaluationOver.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.pnlActivation.SuspendLayout();
			this.pnlAlreadyActivated.SuspendLayout();
			this.pnlLimitations.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.label2);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// tabActivation
			// 
			this.tabActivation.Controls.Add(this.tabActiveLicense);
			this.tabActivation.Controls.Add(this.tabActivate);
			this.tabActivation.Controls.Add(this.tabReadLicense);
			this.tabActivation.Controls.Add(this.tabLimitations);
			resources.ApplyResources(this.tabActivation, "tabActivation");
			this.tabActivation.Name = "tabActivation";
			this.tabActivation.SelectedIndexChanged += new System.EventHandler(this.tabActivation_SelectedIndexChanged);
			// 
			// tabActiveLicense
			// 
			this.tabActiveLicense.Controls.Add(this.pnlActivated);
			this.tabActiveLicense.Controls.Add(this.pnlEvaluation);
			this.tabActiveLicense.Controls.Add(this.pnlEvaluationOver);
			resources.ApplyResources(this.tabActiveLicense, "tabActiveLicense");
			this.tabActiveLicense.Name = "tabActiveLicense";
			// 
			// tabActivate
			// 
			this.tabActivate.Controls.Add(this.pnlActivation);
			this.tabActivate.Controls.Add(this.pnlAlreadyActivated);
			resources.ApplyResources(this.tabActivate, "tabActivate");
			this.tabActivate.Name = "tabActivate";
			// 
			// tabReadLicense
			// 
			this.tabReadLicense.Controls.Add(this.rtPersonal);
			resources.ApplyResources(this.tabReadLicense, "tabReadLicense");
			this.tabReadLicense.Name = "tabReadLicense";
			// 
			// tabLimitations
			// 
			this.tabLimitations.Controls.Add(this.pnlLimitations);
			resources.ApplyResources(this.tabLimitations, "tabLimitations");
			this.tabLimitations.Name = "tabLimitations";
			// 
			// pnlActivated
			// 
			this.pnlActivated.Controls.Add(this.label11);
			this.pnlActivated.Controls.Add(this.label17);
			this.pnlActivated.Controls.Add(this.lblCompanyName);
			this.pnlActivated.Controls.Add(this.label19);
			this.pnlActivated.Controls.Add(this.lblContactName);
			this.pnlActivated.Controls.Add(this.label21);
			this.pnlActivated.Controls.Add(this.lblAdminEmail);
			this.pnlActivated.Controls.Add(this.lblAddress);
			this.pnlActivated.Controls.Add(this.txtCompanyDetails);
			this.pnlActivated.Controls.Add(this.lblActivatedOn);
			resources.ApplyResources(this.pnlActivated, "pnlActivated");
			this.pnlActivated.Name = "pnlActivated";
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// label17
			// 
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			// 
			// lblCompanyName
			// 
			resources.ApplyResources(this.lblCompanyName, "lblCompanyName");
			this.lblCompanyName.Name = "lblCompanyName";
			// 
			// label19
			// 
			resources.ApplyResources(this.label19, "label19");
			this.label19.Name = "label19";
			// 
			// lblContactName
			// 
			resources.ApplyResources(this.lblContactName, "lblContactName");
			this.lblContactName.Name = "lblContactName";
			// 
			// label21
			// 
			resources.ApplyResources(this.label21, "label21");
			this.label21.Name = "label21";
			// 
			// lblAdminEmail
			// 
			resources.ApplyResources(this.lblAdminEmail, "lblAdminEmail");
			this.lblAdminEmail.Name = "lblAdminEmail";
			// 
			// lblAddress
			// 
			resources.ApplyResources(this.lblAddress, "lblAddress");
			this.lblAddress.Name = "lblAddress";
			// 
			// txtCompanyDetails
			// 
			resources.ApplyResources(this.txtCompanyDetails, "txtCompanyDetails");
			this.txtCompanyDetails.Name = "txtCompanyDetails";
			this.txtCompanyDetails.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCompanyDetails_KeyPress);
			// 
			// lblActivatedOn
			// 
			resources.ApplyResources(this.lblActivatedOn, "lblActivatedOn");
			this.lblActivatedOn.Name = "lblActivatedOn";
			// 
			// pnlEvaluation
			// 
			this.pnlEvaluation.Controls.Add(this.label12);
			this.pnlEvaluation.Controls.Add(this.label13);
			this.pnlEvaluation.Controls.Add(this.lblDays);
			this.pnlEvaluation.Controls.Add(this.label9);
			this.pnlEvaluation.Controls.Add(this.groupBox1);
			resources.ApplyResources(this.pnlEvaluation, "pnlEvaluation");
			this.pnlEvaluation.Name = "pnlEvaluation";
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// lblDays
			// 
			resources.ApplyResources(this.lblDays, "lblDays");
			this.lblDays.Name = "lblDays";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnPurchaseLicense);
			this.groupBox1.Controls.Add(this.btnRequestLicense);
			this.groupBox1.Controls.Add(this.btnLicenseInfo);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			// 
			// btnPurchaseLicense
			// 
			resources.ApplyResources(this.btnPurchaseLicense, "btnPurchaseLicense");
			this.btnPurchaseLicense.Name = "btnPurchaseLicense";
			this.btnPurchaseLicense.Click += new System.EventHandler(this.btnPurchaseLicense_Click_1);
			// 
			// btnRequestLicense
			// 
			resources.ApplyResources(this.btnRequestLicense, "btnRequestLicense");
			this.btnRequestLicense.Name = "btnRequestLicense";
			this.btnRequestLicense.Click += new System.EventHandler(this.btnPurchaseLicense_Click);
			// 
			// btnLicenseInfo
			// 
			resources.ApplyResources(this.btnLicenseInfo, "btnLicenseInfo");
			this.btnLicenseInfo.Name = "btnLicenseInfo";
			this.btnLicenseInfo.Click += new System.EventHandler(this.button1_Click);
			// 
			// pnlEvaluationOver
			// 
			this.pnlEvaluationOver.Controls.Add(this.label24);
			this.pnlEvaluationOver.Controls.Add(this.label26);
			this.pnlEvaluationOver.Controls.Add(this.lnkLimitations);
			this.pnlEvaluationOver.Controls.Add(this.groupBox3);
			resources.ApplyResources(this.pnlEvaluationOver, "pnlEvaluationOver");
			this.pnlEvaluationOver.Name = "pnlEvaluationOver";
			// 
			// label24
			// 
			resources.ApplyResources(this.label24, "label24");
			this.label24.Name = "label24";
			// 
			// label26
			// 
			resources.ApplyResources(this.label26, "label26");
			this.label26.Name = "label26";
			// 
			// lnkLimitations
			// 
			resources.ApplyResources(this.lnkLimitations, "lnkLimitations");
			this.lnkLimitations.Name = "lnkLimitations";
			this.lnkLimitations.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLimitations_LinkClicked);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.btnPurchaseLicense1);
			this.groupBox3.Controls.Add(this.btnRequestLicense1);
			this.groupBox3.Controls.Add(this.btnReadLicenseInfo1);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			// 
			// btnPurchaseLicense1
			// 
			resources.ApplyResources(this.btnPurchaseLicense1, "btnPurchaseLicense1");
			this.btnPurchaseLicense1.Name = "btnPurchaseLicense1";
			this.btnPurchaseLicense1.Click += new System.EventHandler(this.btnPurchaseLicense1_Click);
			// 
			// btnRequestLicense1
			// 
			resources.ApplyResources(this.btnRequestLicense1, "btnRequestLicense1");
			this.btnRequestLicense1.Name = "btnRequestLicense1";
			this.btnRequestLicense1.Click += new System.EventHandler(this.btnRequestLicense1_Click);
			// 
			// btnReadLicenseInfo1
			// 
			resources.ApplyResources(this.btnReadLicenseInfo1, "btnReadLicenseInfo1");
			this.btnReadLicenseInfo1.Name = "btnReadLicenseInfo1";
			this.btnReadLicenseInfo1.Click += new System.EventHandler(this.btnReadLicenseInfo1_Click);
			// 
			// pnlActivation
			// 
			this.pnlActivation.Controls.Add(this.label10);
			this.pnlActivation.Controls.Add(this.label7);
			this.pnlActivation.Controls.Add(this.label8);
			this.pnlActivation.Controls.Add(this.txtKey);
			this.pnlActivation.Controls.Add(this.btnActivateNow);
			this.pnlActivation.Controls.Add(this.label27);
			resources.ApplyResources(this.pnlActivation, "pnlActivation");
			this.pnlActivation.Name = "pnlActivation";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// txtKey
			// 
			resources.ApplyResources(this.txtKey, "txtKey");
			this.txtKey.Name = "txtKey";
			this.txtKey.TextChanged += new System.EventHandler(this.txtKey_TextChanged);
			this.txtKey.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtKey_KeyPress);
			this.txtKey.Enter += new System.EventHandler(this.txtKey_Enter);
			// 
			// btnActivateNow
			// 
			resources.ApplyResources(this.btnActivateNow, "btnActivateNow");
			this.btnActivateNow.Name = "btnActivateNow";
			this.btnActivateNow.Click += new System.EventHandler(this.btnActivateNow_Click);
			// 
			// label27
			// 
			resources.ApplyResources(this.label27, "label27");
			this.label27.Name = "label27";
			// 
			// pnlAlreadyActivated
			// 
			this.pnlAlreadyActivated.Controls.Add(this.label28);
			this.pnlAlreadyActivated.Controls.Add(this.label32);
			this.pnlAlreadyActivated.Controls.Add(this.btnReactivate);
			resources.ApplyResources(this.pnlAlreadyActivated, "pnlAlreadyActivated");
			this.pnlAlreadyActivated.Name = "pnlAlreadyActivated";
			// 
			// label28
			// 
			resources.ApplyResources(this.label28, "label28");
			this.label28.Name = "label28";
			// 
			// label32
			// 
			resources.ApplyResources(this.label32, "label32");
			this.label32.Name = "label32";
			// 
			// btnReactivate
			// 
			resources.ApplyResources(this.btnReactivate, "btnReactivate");
			this.btnReactivate.Name = "btnReactivate";
			this.btnReactivate.Click += new System.EventHandler(this.btnReactivate_Click);
			// 
			// rtPersonal
			// 
			resources.ApplyResources(this.rtPersonal, "rtPersonal");
			this.rtPersonal.Name = "rtPersonal";
			// 
			// pnlLimitations
			// 
			this.pnlLimitations.Controls.Add(this.label33);
			this.pnlLimitations.Controls.Add(this.groupBox4);
			this.pnlLimitations.Controls.Add(this.label5);
			resources.ApplyResources(this.pnlLimitations, "pnlLimitations");
			this.pnlLimitations.Name = "pnlLimitations";
			// 
			// label33
			// 
			resources.ApplyResources(this.label33, "label33");
			this.label33.Name = "label33";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.label31);
			this.groupBox4.Controls.Add(this.label29);
			this.groupBox4.Controls.Add(this.label22);
			this.groupBox4.Controls.Add(this.label3);
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Name = "groupBox4";
			// 
			// label31
			// 
			resources.ApplyResources(this.label31, "label31");
			this.label31.Name = "label31";
			// 
			// label29
			// 
			resources.ApplyResources(this.label29, "label29");
			this.label29.Name = "label29";
			// 
			// label22
			// 
			resources.ApplyResources(this.label22, "label22");
			this.label22.Name = "label22";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.linkHomepage);
			this.groupBox2.Controls.Add(this.linkPurchase);
			this.groupBox2.Controls.Add(this.linkCorpSupport);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			// 
			// linkHomepage
			// 
			resources.ApplyResources(this.linkHomepage, "linkHomepage");
			this.linkHomepage.Name = "linkHomepage";
			this.linkHomepage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHomepage_LinkClicked);
			// 
			// linkPurchase
			// 
			resources.ApplyResources(this.linkPurchase, "linkPurchase");
			this.linkPurchase.Name = "linkPurchase";
			this.linkPurchase.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPurchase_LinkClicked);
			// 
			// linkCorpSupport
			// 
			resources.ApplyResources(this.linkCorpSupport, "linkCorpSupport");
			this.linkCorpSupport.Name = "linkCorpSupport";
			this.linkCorpSupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCorpSupport_LinkClicked);
			// 
			// chkDisplayCorpOnStartup
			// 
			resources.ApplyResources(this.chkDisplayCorpOnStartup, "chkDisplayCorpOnStartup");
			this.chkDisplayCorpOnStartup.Name = "chkDisplayCorpOnStartup";
			this.chkDisplayCorpOnStartup.CheckedChanged += new System.EventHandler(this.chkDisplayCorpOnStartup_CheckedChanged);
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			// 
			// Corp
			// 
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.tabActivation);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.chkDisplayCorpOnStartup);
			this.Controls.Add(this.btnOK);
			resources.ApplyResources(this, "$this");
			this.AcceptButton = this.btnOK;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Corp";
			this.Leave += new System.EventHandler(this.Corp_Leave);
			this.groupBox2.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.pnlLimitations.ResumeLayout(false);
			this.pnlAlreadyActivated.ResumeLayout(false);
			this.pnlActivation.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.pnlEvaluationOver.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.pnlEvaluation.ResumeLayout(false);
			this.pnlActivated.ResumeLayout(false);
			this.tabLimitations.ResumeLayout(false);
			this.tabReadLicense.ResumeLayout(false);
			this.tabActivate.ResumeLayout(false);
			this.tabActiveLicense.ResumeLayout(false);
			this.tabActivation.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
