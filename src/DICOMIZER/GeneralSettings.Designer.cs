namespace DICOMIZER
{
    partial class GeneralSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralSettings));
            this.btnEcho = new System.Windows.Forms.Button();
            this.imgs = new System.Windows.Forms.ImageList(this.components);
            this.pnlWorklistServer = new System.Windows.Forms.Panel();
            this.pnlMWLSecurity = new System.Windows.Forms.Panel();
            this.cmbMWLVerificationMethod = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.btnClearMWLRemoteCert = new System.Windows.Forms.Button();
            this.btnClearMWLCert = new System.Windows.Forms.Button();
            this.chbVerifyMWLRemoteCert = new System.Windows.Forms.CheckBox();
            this.txtMWLRemoteCertificate = new System.Windows.Forms.TextBox();
            this.btnSelectMWLRemoteCert = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
            this.txtMWClientCertificate = new System.Windows.Forms.TextBox();
            this.bthSelectMWLCert = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.chbForThisAE = new System.Windows.Forms.CheckBox();
            this.chbForToday = new System.Windows.Forms.CheckBox();
            this.gbMWLCertStore = new System.Windows.Forms.GroupBox();
            this.label26 = new System.Windows.Forms.Label();
            this.rbMWLCurrentUser = new System.Windows.Forms.RadioButton();
            this.rbMWLLocalMachine = new System.Windows.Forms.RadioButton();
            this.chbMWUseSecureNetwork = new System.Windows.Forms.CheckBox();
            this.txtWorklistTimeout = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtMWPort = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cbAutomaticMPPS = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtMWHost = new System.Windows.Forms.TextBox();
            this.txtMWTargetAE = new System.Windows.Forms.TextBox();
            this.txtMWLocalAE = new System.Windows.Forms.TextBox();
            this.btnMWEcho = new System.Windows.Forms.Button();
            this.pnlStorageServer = new System.Windows.Forms.Panel();
            this.PortEdit = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cbRetrieveMethod = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.pnlSecurity = new System.Windows.Forms.Panel();
            this.cmbVerificationMethod = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.btnClearRemoteCert = new System.Windows.Forms.Button();
            this.btnClearStorageCert = new System.Windows.Forms.Button();
            this.chbVerifyRemoteCert = new System.Windows.Forms.CheckBox();
            this.txtRemoteCertificate = new System.Windows.Forms.TextBox();
            this.btnSelectRemoteCert = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.txtClientCertificate = new System.Windows.Forms.TextBox();
            this.btnSelectStorageCert = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.HostEdit = new System.Windows.Forms.TextBox();
            this.gbCertStore = new System.Windows.Forms.GroupBox();
            this.label25 = new System.Windows.Forms.Label();
            this.rbCurrentUser = new System.Windows.Forms.RadioButton();
            this.rbLocalMachine = new System.Windows.Forms.RadioButton();
            this.chbUseSecureNetwork = new System.Windows.Forms.CheckBox();
            this.txtStorageTimeout = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtLocalPort = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.LocalAEEdit = new System.Windows.Forms.TextBox();
            this.TargetAEEdit = new System.Windows.Forms.TextBox();
            this.lblStorageServer = new System.Windows.Forms.Label();
            this.cbUseTemplate = new System.Windows.Forms.CheckBox();
            this.lblWorklistServer = new System.Windows.Forms.Label();
            this.lblTemplateCaption = new System.Windows.Forms.Label();
            this.tt = new System.Windows.Forms.ToolTip(this.components);
            this.checkBoxMultiFrame = new System.Windows.Forms.CheckBox();
            this.cbCopyApplication = new System.Windows.Forms.CheckBox();
            this.chbUseUnicode = new System.Windows.Forms.CheckBox();
            this.cbSendToPACS = new System.Windows.Forms.CheckBox();
            this.pnlEditTemplate = new System.Windows.Forms.Panel();
            this.cmbTemplateType = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.btnNewTemplate = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtTemplateFile = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.dicObjectEdit = new DICOMObjectEdit();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.cbUserLevel = new System.Windows.Forms.CheckBox();
            this.lblConvertionSettings = new System.Windows.Forms.Label();
            this.pnlConvertionSettings = new System.Windows.Forms.Panel();
            this.lblLocalArchive = new System.Windows.Forms.Label();
            this.pnlLocalArchive = new System.Windows.Forms.Panel();
            this.cmbDeleteIf = new System.Windows.Forms.ComboBox();
            this.cmbDeleteAfter = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnRebuildFromFiles = new System.Windows.Forms.Button();
            this.btnBrowseLocalArchiveFolder = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtLocalArchiveFolder = new System.Windows.Forms.TextBox();
            this.cbCommit = new System.Windows.Forms.CheckBox();
            this.lblEXAPConfiguration = new System.Windows.Forms.Label();
            this.pnlEXAPConfiguration = new System.Windows.Forms.Panel();
            this.btnBrowsePathToTemplate = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.txtPathToTemplate = new System.Windows.Forms.TextBox();
            this.btnBrowseSharedFolder = new System.Windows.Forms.Button();
            this.btnDefaultEXAP = new System.Windows.Forms.Button();
            this.btnBrowseEAXPApplication = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.txtSharedFolder = new System.Windows.Forms.TextBox();
            this.txtEXAPApplication = new System.Windows.Forms.TextBox();
            this.pnlConfigurationLevel = new System.Windows.Forms.Panel();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.pnlWorklistServer.SuspendLayout();
            this.pnlMWLSecurity.SuspendLayout();
            this.gbMWLCertStore.SuspendLayout();
            this.pnlStorageServer.SuspendLayout();
            this.pnlSecurity.SuspendLayout();
            this.gbCertStore.SuspendLayout();
            this.pnlEditTemplate.SuspendLayout();
            this.pnlConvertionSettings.SuspendLayout();
            this.pnlLocalArchive.SuspendLayout();
            this.pnlEXAPConfiguration.SuspendLayout();
            this.pnlConfigurationLevel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnEcho
            // 
            this.btnEcho.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEcho.BackColor = System.Drawing.Color.White;
            this.btnEcho.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEcho.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEcho.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnEcho.ForeColor = System.Drawing.Color.Black;
            this.btnEcho.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEcho.ImageList = this.imgs;
            this.btnEcho.Location = new System.Drawing.Point(497, 5);
            this.btnEcho.Name = "btnEcho";
            this.btnEcho.Size = new System.Drawing.Size(81, 30);
            this.btnEcho.TabIndex = 45;
            this.btnEcho.Text = "Echo";
            this.btnEcho.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEcho.UseVisualStyleBackColor = false;
            this.btnEcho.Click += new System.EventHandler(this.btnEcho_Click);
            // 
            // imgs
            // 
            this.imgs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgs.ImageStream")));
            this.imgs.TransparentColor = System.Drawing.Color.Transparent;
            this.imgs.Images.SetKeyName(0, "green-28x28.png");
            this.imgs.Images.SetKeyName(1, "red-28x28.png");
            // 
            // pnlWorklistServer
            // 
            this.pnlWorklistServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlWorklistServer.BackColor = System.Drawing.Color.AliceBlue;
            this.pnlWorklistServer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlWorklistServer.Controls.Add(this.pnlMWLSecurity);
            this.pnlWorklistServer.Controls.Add(this.label6);
            this.pnlWorklistServer.Controls.Add(this.chbForThisAE);
            this.pnlWorklistServer.Controls.Add(this.chbForToday);
            this.pnlWorklistServer.Controls.Add(this.gbMWLCertStore);
            this.pnlWorklistServer.Controls.Add(this.chbMWUseSecureNetwork);
            this.pnlWorklistServer.Controls.Add(this.txtWorklistTimeout);
            this.pnlWorklistServer.Controls.Add(this.label15);
            this.pnlWorklistServer.Controls.Add(this.txtMWPort);
            this.pnlWorklistServer.Controls.Add(this.label2);
            this.pnlWorklistServer.Controls.Add(this.label7);
            this.pnlWorklistServer.Controls.Add(this.cbAutomaticMPPS);
            this.pnlWorklistServer.Controls.Add(this.label8);
            this.pnlWorklistServer.Controls.Add(this.label9);
            this.pnlWorklistServer.Controls.Add(this.txtMWHost);
            this.pnlWorklistServer.Controls.Add(this.txtMWTargetAE);
            this.pnlWorklistServer.Controls.Add(this.txtMWLocalAE);
            this.pnlWorklistServer.Location = new System.Drawing.Point(6, 234);
            this.pnlWorklistServer.Name = "pnlWorklistServer";
            this.pnlWorklistServer.Size = new System.Drawing.Size(572, 192);
            this.pnlWorklistServer.TabIndex = 77;
            // 
            // pnlMWLSecurity
            // 
            this.pnlMWLSecurity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMWLSecurity.Controls.Add(this.cmbMWLVerificationMethod);
            this.pnlMWLSecurity.Controls.Add(this.label29);
            this.pnlMWLSecurity.Controls.Add(this.btnClearMWLRemoteCert);
            this.pnlMWLSecurity.Controls.Add(this.btnClearMWLCert);
            this.pnlMWLSecurity.Controls.Add(this.chbVerifyMWLRemoteCert);
            this.pnlMWLSecurity.Controls.Add(this.txtMWLRemoteCertificate);
            this.pnlMWLSecurity.Controls.Add(this.btnSelectMWLRemoteCert);
            this.pnlMWLSecurity.Controls.Add(this.label24);
            this.pnlMWLSecurity.Controls.Add(this.txtMWClientCertificate);
            this.pnlMWLSecurity.Controls.Add(this.bthSelectMWLCert);
            this.pnlMWLSecurity.Controls.Add(this.label22);
            this.pnlMWLSecurity.Enabled = false;
            this.pnlMWLSecurity.Location = new System.Drawing.Point(4, 120);
            this.pnlMWLSecurity.Name = "pnlMWLSecurity";
            this.pnlMWLSecurity.Size = new System.Drawing.Size(564, 70);
            this.pnlMWLSecurity.TabIndex = 184;
            // 
            // cmbMWLVerificationMethod
            // 
            this.cmbMWLVerificationMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMWLVerificationMethod.FormattingEnabled = true;
            this.cmbMWLVerificationMethod.Items.AddRange(new object[] {
            "NONE",
            "TRUST CHAIN",
            "THUMBPRINT"});
            this.cmbMWLVerificationMethod.Location = new System.Drawing.Point(196, 49);
            this.cmbMWLVerificationMethod.Name = "cmbMWLVerificationMethod";
            this.cmbMWLVerificationMethod.Size = new System.Drawing.Size(142, 21);
            this.cmbMWLVerificationMethod.TabIndex = 192;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label29.ForeColor = System.Drawing.Color.Black;
            this.label29.Location = new System.Drawing.Point(3, 51);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(117, 13);
            this.label29.TabIndex = 191;
            this.label29.Text = "Verification method";
            // 
            // btnClearMWLRemoteCert
            // 
            this.btnClearMWLRemoteCert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearMWLRemoteCert.BackColor = System.Drawing.Color.White;
            this.btnClearMWLRemoteCert.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClearMWLRemoteCert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClearMWLRemoteCert.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnClearMWLRemoteCert.ForeColor = System.Drawing.Color.Black;
            this.btnClearMWLRemoteCert.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClearMWLRemoteCert.ImageList = this.imgs;
            this.btnClearMWLRemoteCert.Location = new System.Drawing.Point(504, 26);
            this.btnClearMWLRemoteCert.Name = "btnClearMWLRemoteCert";
            this.btnClearMWLRemoteCert.Size = new System.Drawing.Size(56, 24);
            this.btnClearMWLRemoteCert.TabIndex = 190;
            this.btnClearMWLRemoteCert.Text = "Clear";
            this.btnClearMWLRemoteCert.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnClearMWLRemoteCert.UseVisualStyleBackColor = false;
            this.btnClearMWLRemoteCert.Click += new System.EventHandler(this.btnClearMWLRemoteCert_Click);
            // 
            // btnClearMWLCert
            // 
            this.btnClearMWLCert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearMWLCert.BackColor = System.Drawing.Color.White;
            this.btnClearMWLCert.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClearMWLCert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClearMWLCert.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnClearMWLCert.ForeColor = System.Drawing.Color.Black;
            this.btnClearMWLCert.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClearMWLCert.ImageList = this.imgs;
            this.btnClearMWLCert.Location = new System.Drawing.Point(504, 2);
            this.btnClearMWLCert.Name = "btnClearMWLCert";
            this.btnClearMWLCert.Size = new System.Drawing.Size(56, 24);
            this.btnClearMWLCert.TabIndex = 189;
            this.btnClearMWLCert.Text = "Clear";
            this.btnClearMWLCert.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnClearMWLCert.UseVisualStyleBackColor = false;
            this.btnClearMWLCert.Click += new System.EventHandler(this.btnClearMWLCert_Click);
            // 
            // chbVerifyMWLRemoteCert
            // 
            this.chbVerifyMWLRemoteCert.AutoSize = true;
            this.chbVerifyMWLRemoteCert.BackColor = System.Drawing.Color.AliceBlue;
            this.chbVerifyMWLRemoteCert.Enabled = false;
            this.chbVerifyMWLRemoteCert.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chbVerifyMWLRemoteCert.ForeColor = System.Drawing.Color.Black;
            this.chbVerifyMWLRemoteCert.Location = new System.Drawing.Point(394, 51);
            this.chbVerifyMWLRemoteCert.Name = "chbVerifyMWLRemoteCert";
            this.chbVerifyMWLRemoteCert.Size = new System.Drawing.Size(170, 17);
            this.chbVerifyMWLRemoteCert.TabIndex = 187;
            this.chbVerifyMWLRemoteCert.Text = "Verify Remote Certificate";
            this.tt.SetToolTip(this.chbVerifyMWLRemoteCert, "Verify the remote AE certificate by looking it up in the local user certificates " +
                    "store");
            this.chbVerifyMWLRemoteCert.UseVisualStyleBackColor = false;
            this.chbVerifyMWLRemoteCert.Visible = false;
            // 
            // txtMWLRemoteCertificate
            // 
            this.txtMWLRemoteCertificate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMWLRemoteCertificate.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtMWLRemoteCertificate.Location = new System.Drawing.Point(196, 26);
            this.txtMWLRemoteCertificate.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtMWLRemoteCertificate.Name = "txtMWLRemoteCertificate";
            this.txtMWLRemoteCertificate.ReadOnly = true;
            this.txtMWLRemoteCertificate.Size = new System.Drawing.Size(231, 21);
            this.txtMWLRemoteCertificate.TabIndex = 184;
            this.txtMWLRemoteCertificate.TextChanged += new System.EventHandler(this.txtMWLRemoteCertificate_TextChanged);
            // 
            // btnSelectMWLRemoteCert
            // 
            this.btnSelectMWLRemoteCert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectMWLRemoteCert.BackColor = System.Drawing.Color.White;
            this.btnSelectMWLRemoteCert.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelectMWLRemoteCert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectMWLRemoteCert.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectMWLRemoteCert.ForeColor = System.Drawing.Color.Black;
            this.btnSelectMWLRemoteCert.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSelectMWLRemoteCert.ImageList = this.imgs;
            this.btnSelectMWLRemoteCert.Location = new System.Drawing.Point(430, 26);
            this.btnSelectMWLRemoteCert.Name = "btnSelectMWLRemoteCert";
            this.btnSelectMWLRemoteCert.Size = new System.Drawing.Size(72, 24);
            this.btnSelectMWLRemoteCert.TabIndex = 186;
            this.btnSelectMWLRemoteCert.Text = "Add";
            this.btnSelectMWLRemoteCert.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSelectMWLRemoteCert.UseVisualStyleBackColor = false;
            this.btnSelectMWLRemoteCert.Click += new System.EventHandler(this.btnSelectMWLRemoteCert_Click);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label24.ForeColor = System.Drawing.Color.Black;
            this.label24.Location = new System.Drawing.Point(4, 30);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(192, 13);
            this.label24.TabIndex = 185;
            this.label24.Text = "Remote AE Certificate (optional)";
            // 
            // txtMWClientCertificate
            // 
            this.txtMWClientCertificate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMWClientCertificate.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtMWClientCertificate.Location = new System.Drawing.Point(196, 3);
            this.txtMWClientCertificate.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtMWClientCertificate.Name = "txtMWClientCertificate";
            this.txtMWClientCertificate.ReadOnly = true;
            this.txtMWClientCertificate.Size = new System.Drawing.Size(231, 21);
            this.txtMWClientCertificate.TabIndex = 176;
            this.tt.SetToolTip(this.txtMWClientCertificate, "The certificate that verifies our identity. The remote AE may request for this (mu" +
                    "tual authentication)");
            // 
            // bthSelectMWLCert
            // 
            this.bthSelectMWLCert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bthSelectMWLCert.BackColor = System.Drawing.Color.White;
            this.bthSelectMWLCert.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bthSelectMWLCert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bthSelectMWLCert.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.bthSelectMWLCert.ForeColor = System.Drawing.Color.Black;
            this.bthSelectMWLCert.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bthSelectMWLCert.ImageList = this.imgs;
            this.bthSelectMWLCert.Location = new System.Drawing.Point(430, 2);
            this.bthSelectMWLCert.Name = "bthSelectMWLCert";
            this.bthSelectMWLCert.Size = new System.Drawing.Size(72, 24);
            this.bthSelectMWLCert.TabIndex = 183;
            this.bthSelectMWLCert.Text = "Browse";
            this.bthSelectMWLCert.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bthSelectMWLCert.UseVisualStyleBackColor = false;
            this.bthSelectMWLCert.Click += new System.EventHandler(this.bthSelectMWLCert_Click);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.Location = new System.Drawing.Point(3, 7);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(177, 13);
            this.label22.TabIndex = 178;
            this.label22.Text = "Local AE Certificate (optional)";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(6, 80);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(152, 14);
            this.label6.TabIndex = 60;
            this.label6.Text = "Worklist Query Filter:";
            // 
            // chbForThisAE
            // 
            this.chbForThisAE.AutoSize = true;
            this.chbForThisAE.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chbForThisAE.Location = new System.Drawing.Point(251, 79);
            this.chbForThisAE.Name = "chbForThisAE";
            this.chbForThisAE.Size = new System.Drawing.Size(87, 17);
            this.chbForThisAE.TabIndex = 59;
            this.chbForThisAE.Text = "For this AE";
            this.chbForThisAE.UseVisualStyleBackColor = true;
            // 
            // chbForToday
            // 
            this.chbForToday.AutoSize = true;
            this.chbForToday.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chbForToday.Location = new System.Drawing.Point(164, 79);
            this.chbForToday.Name = "chbForToday";
            this.chbForToday.Size = new System.Drawing.Size(80, 17);
            this.chbForToday.TabIndex = 57;
            this.chbForToday.Text = "For today";
            this.chbForToday.UseVisualStyleBackColor = true;
            // 
            // gbMWLCertStore
            // 
            this.gbMWLCertStore.Controls.Add(this.label26);
            this.gbMWLCertStore.Controls.Add(this.rbMWLCurrentUser);
            this.gbMWLCertStore.Controls.Add(this.rbMWLLocalMachine);
            this.gbMWLCertStore.Enabled = false;
            this.gbMWLCertStore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gbMWLCertStore.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.gbMWLCertStore.ForeColor = System.Drawing.Color.Black;
            this.gbMWLCertStore.Location = new System.Drawing.Point(152, 91);
            this.gbMWLCertStore.Name = "gbMWLCertStore";
            this.gbMWLCertStore.Size = new System.Drawing.Size(382, 32);
            this.gbMWLCertStore.TabIndex = 185;
            this.gbMWLCertStore.TabStop = false;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(7, 13);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(164, 13);
            this.label26.TabIndex = 2;
            this.label26.Text = "Windows Certificates store:";
            // 
            // rbMWLCurrentUser
            // 
            this.rbMWLCurrentUser.AutoSize = true;
            this.rbMWLCurrentUser.BackColor = System.Drawing.Color.Transparent;
            this.rbMWLCurrentUser.ForeColor = System.Drawing.Color.Black;
            this.rbMWLCurrentUser.Location = new System.Drawing.Point(278, 11);
            this.rbMWLCurrentUser.Name = "rbMWLCurrentUser";
            this.rbMWLCurrentUser.Size = new System.Drawing.Size(99, 17);
            this.rbMWLCurrentUser.TabIndex = 1;
            this.rbMWLCurrentUser.Tag = "1";
            this.rbMWLCurrentUser.Text = "Current User";
            this.rbMWLCurrentUser.UseVisualStyleBackColor = false;
            this.rbMWLCurrentUser.Click += new System.EventHandler(this.rbMWLCurrentUser_Click);
            // 
            // rbMWLLocalMachine
            // 
            this.rbMWLLocalMachine.AutoSize = true;
            this.rbMWLLocalMachine.BackColor = System.Drawing.Color.Transparent;
            this.rbMWLLocalMachine.Checked = true;
            this.rbMWLLocalMachine.ForeColor = System.Drawing.Color.Black;
            this.rbMWLLocalMachine.Location = new System.Drawing.Point(173, 11);
            this.rbMWLLocalMachine.Name = "rbMWLLocalMachine";
            this.rbMWLLocalMachine.Size = new System.Drawing.Size(104, 17);
            this.rbMWLLocalMachine.TabIndex = 0;
            this.rbMWLLocalMachine.TabStop = true;
            this.rbMWLLocalMachine.Tag = "2";
            this.rbMWLLocalMachine.Text = "Local Machine";
            this.rbMWLLocalMachine.UseVisualStyleBackColor = false;
            this.rbMWLLocalMachine.Click += new System.EventHandler(this.rbMWLLocalMachine_Click);
            // 
            // chbMWUseSecureNetwork
            // 
            this.chbMWUseSecureNetwork.AutoSize = true;
            this.chbMWUseSecureNetwork.BackColor = System.Drawing.Color.AliceBlue;
            this.chbMWUseSecureNetwork.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chbMWUseSecureNetwork.ForeColor = System.Drawing.Color.Black;
            this.chbMWUseSecureNetwork.Location = new System.Drawing.Point(11, 103);
            this.chbMWUseSecureNetwork.Name = "chbMWUseSecureNetwork";
            this.chbMWUseSecureNetwork.Size = new System.Drawing.Size(116, 17);
            this.chbMWUseSecureNetwork.TabIndex = 177;
            this.chbMWUseSecureNetwork.Text = "Secure network";
            this.chbMWUseSecureNetwork.UseVisualStyleBackColor = false;
            this.chbMWUseSecureNetwork.CheckedChanged += new System.EventHandler(this.chbMWUseSecureNetwork_CheckedChanged);
            // 
            // txtWorklistTimeout
            // 
            this.txtWorklistTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtWorklistTimeout.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtWorklistTimeout.Location = new System.Drawing.Point(526, 30);
            this.txtWorklistTimeout.Name = "txtWorklistTimeout";
            this.txtWorklistTimeout.Size = new System.Drawing.Size(36, 21);
            this.txtWorklistTimeout.TabIndex = 61;
            // 
            // label15
            // 
            this.label15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label15.Location = new System.Drawing.Point(434, 33);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(95, 13);
            this.label15.TabIndex = 62;
            this.label15.Text = "Timeout (sec.):";
            // 
            // txtMWPort
            // 
            this.txtMWPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMWPort.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtMWPort.Location = new System.Drawing.Point(526, 53);
            this.txtMWPort.Name = "txtMWPort";
            this.txtMWPort.Size = new System.Drawing.Size(36, 21);
            this.txtMWPort.TabIndex = 53;
            this.txtMWPort.Text = "104";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(445, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 13);
            this.label2.TabIndex = 54;
            this.label2.Text = "Remote port:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label7.Location = new System.Drawing.Point(6, 56);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(84, 13);
            this.label7.TabIndex = 52;
            this.label7.Text = "Remote host:";
            // 
            // cbAutomaticMPPS
            // 
            this.cbAutomaticMPPS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAutomaticMPPS.AutoSize = true;
            this.cbAutomaticMPPS.BackColor = System.Drawing.Color.AliceBlue;
            this.cbAutomaticMPPS.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbAutomaticMPPS.ForeColor = System.Drawing.Color.Black;
            this.cbAutomaticMPPS.Location = new System.Drawing.Point(437, 8);
            this.cbAutomaticMPPS.Name = "cbAutomaticMPPS";
            this.cbAutomaticMPPS.Size = new System.Drawing.Size(118, 17);
            this.cbAutomaticMPPS.TabIndex = 91;
            this.cbAutomaticMPPS.Text = "Automatic MPPS";
            this.cbAutomaticMPPS.UseVisualStyleBackColor = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label8.Location = new System.Drawing.Point(6, 33);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(75, 13);
            this.label8.TabIndex = 51;
            this.label8.Text = "Remote AE:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label9.Location = new System.Drawing.Point(6, 10);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(60, 13);
            this.label9.TabIndex = 50;
            this.label9.Text = "Local AE:";
            // 
            // txtMWHost
            // 
            this.txtMWHost.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMWHost.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtMWHost.Location = new System.Drawing.Point(92, 53);
            this.txtMWHost.Name = "txtMWHost";
            this.txtMWHost.Size = new System.Drawing.Size(331, 21);
            this.txtMWHost.TabIndex = 49;
            this.txtMWHost.Text = "localhost";
            // 
            // txtMWTargetAE
            // 
            this.txtMWTargetAE.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMWTargetAE.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtMWTargetAE.Location = new System.Drawing.Point(92, 30);
            this.txtMWTargetAE.Name = "txtMWTargetAE";
            this.txtMWTargetAE.Size = new System.Drawing.Size(331, 21);
            this.txtMWTargetAE.TabIndex = 48;
            this.txtMWTargetAE.Text = "DSRSVC";
            // 
            // txtMWLocalAE
            // 
            this.txtMWLocalAE.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMWLocalAE.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtMWLocalAE.Location = new System.Drawing.Point(92, 7);
            this.txtMWLocalAE.Name = "txtMWLocalAE";
            this.txtMWLocalAE.Size = new System.Drawing.Size(331, 21);
            this.txtMWLocalAE.TabIndex = 47;
            this.txtMWLocalAE.Text = "ModalitySCU";
            // 
            // btnMWEcho
            // 
            this.btnMWEcho.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMWEcho.BackColor = System.Drawing.Color.White;
            this.btnMWEcho.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMWEcho.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMWEcho.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnMWEcho.ForeColor = System.Drawing.Color.Black;
            this.btnMWEcho.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnMWEcho.ImageList = this.imgs;
            this.btnMWEcho.Location = new System.Drawing.Point(497, 205);
            this.btnMWEcho.Name = "btnMWEcho";
            this.btnMWEcho.Size = new System.Drawing.Size(81, 30);
            this.btnMWEcho.TabIndex = 55;
            this.btnMWEcho.Text = "Echo";
            this.btnMWEcho.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMWEcho.UseVisualStyleBackColor = false;
            this.btnMWEcho.Click += new System.EventHandler(this.btnMWEcho_Click);
            // 
            // pnlStorageServer
            // 
            this.pnlStorageServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlStorageServer.BackColor = System.Drawing.Color.AliceBlue;
            this.pnlStorageServer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStorageServer.Controls.Add(this.PortEdit);
            this.pnlStorageServer.Controls.Add(this.label10);
            this.pnlStorageServer.Controls.Add(this.cbRetrieveMethod);
            this.pnlStorageServer.Controls.Add(this.label27);
            this.pnlStorageServer.Controls.Add(this.pnlSecurity);
            this.pnlStorageServer.Controls.Add(this.label11);
            this.pnlStorageServer.Controls.Add(this.HostEdit);
            this.pnlStorageServer.Controls.Add(this.gbCertStore);
            this.pnlStorageServer.Controls.Add(this.chbUseSecureNetwork);
            this.pnlStorageServer.Controls.Add(this.txtStorageTimeout);
            this.pnlStorageServer.Controls.Add(this.label5);
            this.pnlStorageServer.Controls.Add(this.txtLocalPort);
            this.pnlStorageServer.Controls.Add(this.label4);
            this.pnlStorageServer.Controls.Add(this.label12);
            this.pnlStorageServer.Controls.Add(this.label13);
            this.pnlStorageServer.Controls.Add(this.LocalAEEdit);
            this.pnlStorageServer.Controls.Add(this.TargetAEEdit);
            this.pnlStorageServer.Location = new System.Drawing.Point(6, 38);
            this.pnlStorageServer.Name = "pnlStorageServer";
            this.pnlStorageServer.Size = new System.Drawing.Size(572, 165);
            this.pnlStorageServer.TabIndex = 78;
            // 
            // PortEdit
            // 
            this.PortEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PortEdit.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.PortEdit.Location = new System.Drawing.Point(339, 51);
            this.PortEdit.Name = "PortEdit";
            this.PortEdit.Size = new System.Drawing.Size(36, 21);
            this.PortEdit.TabIndex = 43;
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label10.Location = new System.Drawing.Point(259, 54);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(83, 13);
            this.label10.TabIndex = 54;
            this.label10.Text = "Remote port:";
            // 
            // cbRetrieveMethod
            // 
            this.cbRetrieveMethod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbRetrieveMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRetrieveMethod.FormattingEnabled = true;
            this.cbRetrieveMethod.Items.AddRange(new object[] {
            "C-MOVE",
            "C-GET"});
            this.cbRetrieveMethod.Location = new System.Drawing.Point(486, 51);
            this.cbRetrieveMethod.Name = "cbRetrieveMethod";
            this.cbRetrieveMethod.Size = new System.Drawing.Size(76, 21);
            this.cbRetrieveMethod.TabIndex = 186;
            // 
            // label27
            // 
            this.label27.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label27.Location = new System.Drawing.Point(383, 54);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(107, 13);
            this.label27.TabIndex = 185;
            this.label27.Text = "Retrieve method:";
            // 
            // pnlSecurity
            // 
            this.pnlSecurity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSecurity.Controls.Add(this.cmbVerificationMethod);
            this.pnlSecurity.Controls.Add(this.label28);
            this.pnlSecurity.Controls.Add(this.btnClearRemoteCert);
            this.pnlSecurity.Controls.Add(this.btnClearStorageCert);
            this.pnlSecurity.Controls.Add(this.chbVerifyRemoteCert);
            this.pnlSecurity.Controls.Add(this.txtRemoteCertificate);
            this.pnlSecurity.Controls.Add(this.btnSelectRemoteCert);
            this.pnlSecurity.Controls.Add(this.label23);
            this.pnlSecurity.Controls.Add(this.txtClientCertificate);
            this.pnlSecurity.Controls.Add(this.btnSelectStorageCert);
            this.pnlSecurity.Controls.Add(this.label21);
            this.pnlSecurity.Enabled = false;
            this.pnlSecurity.Location = new System.Drawing.Point(3, 95);
            this.pnlSecurity.Name = "pnlSecurity";
            this.pnlSecurity.Size = new System.Drawing.Size(563, 68);
            this.pnlSecurity.TabIndex = 183;
            // 
            // cmbVerificationMethod
            // 
            this.cmbVerificationMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVerificationMethod.FormattingEnabled = true;
            this.cmbVerificationMethod.Items.AddRange(new object[] {
            "NONE",
            "TRUST CHAIN",
            "THUMBPRINT"});
            this.cmbVerificationMethod.Location = new System.Drawing.Point(197, 48);
            this.cmbVerificationMethod.Name = "cmbVerificationMethod";
            this.cmbVerificationMethod.Size = new System.Drawing.Size(142, 21);
            this.cmbVerificationMethod.TabIndex = 190;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label28.ForeColor = System.Drawing.Color.Black;
            this.label28.Location = new System.Drawing.Point(4, 50);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(117, 13);
            this.label28.TabIndex = 189;
            this.label28.Text = "Verification method";
            // 
            // btnClearRemoteCert
            // 
            this.btnClearRemoteCert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearRemoteCert.BackColor = System.Drawing.Color.White;
            this.btnClearRemoteCert.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClearRemoteCert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClearRemoteCert.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnClearRemoteCert.ForeColor = System.Drawing.Color.Black;
            this.btnClearRemoteCert.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClearRemoteCert.ImageList = this.imgs;
            this.btnClearRemoteCert.Location = new System.Drawing.Point(505, 25);
            this.btnClearRemoteCert.Name = "btnClearRemoteCert";
            this.btnClearRemoteCert.Size = new System.Drawing.Size(56, 24);
            this.btnClearRemoteCert.TabIndex = 188;
            this.btnClearRemoteCert.Text = "Clear";
            this.btnClearRemoteCert.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnClearRemoteCert.UseVisualStyleBackColor = false;
            this.btnClearRemoteCert.Click += new System.EventHandler(this.btnClearRemoteCert_Click);
            // 
            // btnClearStorageCert
            // 
            this.btnClearStorageCert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearStorageCert.BackColor = System.Drawing.Color.White;
            this.btnClearStorageCert.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClearStorageCert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClearStorageCert.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnClearStorageCert.ForeColor = System.Drawing.Color.Black;
            this.btnClearStorageCert.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClearStorageCert.ImageList = this.imgs;
            this.btnClearStorageCert.Location = new System.Drawing.Point(505, 1);
            this.btnClearStorageCert.Name = "btnClearStorageCert";
            this.btnClearStorageCert.Size = new System.Drawing.Size(56, 24);
            this.btnClearStorageCert.TabIndex = 187;
            this.btnClearStorageCert.Text = "Clear";
            this.btnClearStorageCert.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnClearStorageCert.UseVisualStyleBackColor = false;
            this.btnClearStorageCert.Click += new System.EventHandler(this.btnClearStorageCert_Click);
            // 
            // chbVerifyRemoteCert
            // 
            this.chbVerifyRemoteCert.AutoSize = true;
            this.chbVerifyRemoteCert.BackColor = System.Drawing.Color.AliceBlue;
            this.chbVerifyRemoteCert.Enabled = false;
            this.chbVerifyRemoteCert.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chbVerifyRemoteCert.ForeColor = System.Drawing.Color.Black;
            this.chbVerifyRemoteCert.Location = new System.Drawing.Point(391, 49);
            this.chbVerifyRemoteCert.Name = "chbVerifyRemoteCert";
            this.chbVerifyRemoteCert.Size = new System.Drawing.Size(170, 17);
            this.chbVerifyRemoteCert.TabIndex = 186;
            this.chbVerifyRemoteCert.Text = "Verify Remote Certificate";
            this.tt.SetToolTip(this.chbVerifyRemoteCert, "Verify the remote AE certificate by looking it up in the local user certificates " +
                    "store");
            this.chbVerifyRemoteCert.UseVisualStyleBackColor = false;
            this.chbVerifyRemoteCert.Visible = false;
            // 
            // txtRemoteCertificate
            // 
            this.txtRemoteCertificate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRemoteCertificate.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtRemoteCertificate.Location = new System.Drawing.Point(197, 25);
            this.txtRemoteCertificate.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtRemoteCertificate.Name = "txtRemoteCertificate";
            this.txtRemoteCertificate.ReadOnly = true;
            this.txtRemoteCertificate.Size = new System.Drawing.Size(231, 21);
            this.txtRemoteCertificate.TabIndex = 183;
            this.txtRemoteCertificate.TextChanged += new System.EventHandler(this.txtRemoteCertificate_TextChanged);
            // 
            // btnSelectRemoteCert
            // 
            this.btnSelectRemoteCert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectRemoteCert.BackColor = System.Drawing.Color.White;
            this.btnSelectRemoteCert.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelectRemoteCert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectRemoteCert.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectRemoteCert.ForeColor = System.Drawing.Color.Black;
            this.btnSelectRemoteCert.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSelectRemoteCert.ImageList = this.imgs;
            this.btnSelectRemoteCert.Location = new System.Drawing.Point(431, 25);
            this.btnSelectRemoteCert.Name = "btnSelectRemoteCert";
            this.btnSelectRemoteCert.Size = new System.Drawing.Size(72, 24);
            this.btnSelectRemoteCert.TabIndex = 185;
            this.btnSelectRemoteCert.Text = "Add";
            this.btnSelectRemoteCert.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSelectRemoteCert.UseVisualStyleBackColor = false;
            this.btnSelectRemoteCert.Click += new System.EventHandler(this.btnSelectRemoteCert_Click);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label23.ForeColor = System.Drawing.Color.Black;
            this.label23.Location = new System.Drawing.Point(5, 29);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(192, 13);
            this.label23.TabIndex = 184;
            this.label23.Text = "Remote AE Certificate (optional)";
            // 
            // txtClientCertificate
            // 
            this.txtClientCertificate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtClientCertificate.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtClientCertificate.Location = new System.Drawing.Point(197, 2);
            this.txtClientCertificate.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtClientCertificate.Name = "txtClientCertificate";
            this.txtClientCertificate.ReadOnly = true;
            this.txtClientCertificate.Size = new System.Drawing.Size(231, 21);
            this.txtClientCertificate.TabIndex = 179;
            this.tt.SetToolTip(this.txtClientCertificate, "The certificate that verifies our identity. The remote AE may request for this (mu" +
                    "tual authentication)");
            // 
            // btnSelectStorageCert
            // 
            this.btnSelectStorageCert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectStorageCert.BackColor = System.Drawing.Color.White;
            this.btnSelectStorageCert.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelectStorageCert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectStorageCert.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectStorageCert.ForeColor = System.Drawing.Color.Black;
            this.btnSelectStorageCert.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSelectStorageCert.ImageList = this.imgs;
            this.btnSelectStorageCert.Location = new System.Drawing.Point(431, 1);
            this.btnSelectStorageCert.Name = "btnSelectStorageCert";
            this.btnSelectStorageCert.Size = new System.Drawing.Size(72, 24);
            this.btnSelectStorageCert.TabIndex = 182;
            this.btnSelectStorageCert.Text = "Browse";
            this.btnSelectStorageCert.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSelectStorageCert.UseVisualStyleBackColor = false;
            this.btnSelectStorageCert.Click += new System.EventHandler(this.btnSelectStorageCert_Click);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.Location = new System.Drawing.Point(5, 6);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(177, 13);
            this.label21.TabIndex = 181;
            this.label21.Text = "Local AE Certificate (optional)";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label11.Location = new System.Drawing.Point(7, 56);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(84, 13);
            this.label11.TabIndex = 52;
            this.label11.Text = "Remote host:";
            // 
            // HostEdit
            // 
            this.HostEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.HostEdit.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.HostEdit.Location = new System.Drawing.Point(92, 51);
            this.HostEdit.Name = "HostEdit";
            this.HostEdit.Size = new System.Drawing.Size(162, 21);
            this.HostEdit.TabIndex = 39;
            // 
            // gbCertStore
            // 
            this.gbCertStore.Controls.Add(this.label25);
            this.gbCertStore.Controls.Add(this.rbCurrentUser);
            this.gbCertStore.Controls.Add(this.rbLocalMachine);
            this.gbCertStore.Enabled = false;
            this.gbCertStore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gbCertStore.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.gbCertStore.ForeColor = System.Drawing.Color.Black;
            this.gbCertStore.Location = new System.Drawing.Point(152, 64);
            this.gbCertStore.Name = "gbCertStore";
            this.gbCertStore.Size = new System.Drawing.Size(382, 32);
            this.gbCertStore.TabIndex = 184;
            this.gbCertStore.TabStop = false;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(7, 13);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(164, 13);
            this.label25.TabIndex = 2;
            this.label25.Text = "Windows Certificates store:";
            // 
            // rbCurrentUser
            // 
            this.rbCurrentUser.AutoSize = true;
            this.rbCurrentUser.BackColor = System.Drawing.Color.Transparent;
            this.rbCurrentUser.ForeColor = System.Drawing.Color.Black;
            this.rbCurrentUser.Location = new System.Drawing.Point(278, 11);
            this.rbCurrentUser.Name = "rbCurrentUser";
            this.rbCurrentUser.Size = new System.Drawing.Size(99, 17);
            this.rbCurrentUser.TabIndex = 1;
            this.rbCurrentUser.Tag = "1";
            this.rbCurrentUser.Text = "Current User";
            this.rbCurrentUser.UseVisualStyleBackColor = false;
            this.rbCurrentUser.Click += new System.EventHandler(this.rbCurrentUser_Click);
            // 
            // rbLocalMachine
            // 
            this.rbLocalMachine.AutoSize = true;
            this.rbLocalMachine.BackColor = System.Drawing.Color.Transparent;
            this.rbLocalMachine.Checked = true;
            this.rbLocalMachine.ForeColor = System.Drawing.Color.Black;
            this.rbLocalMachine.Location = new System.Drawing.Point(173, 11);
            this.rbLocalMachine.Name = "rbLocalMachine";
            this.rbLocalMachine.Size = new System.Drawing.Size(104, 17);
            this.rbLocalMachine.TabIndex = 0;
            this.rbLocalMachine.TabStop = true;
            this.rbLocalMachine.Tag = "2";
            this.rbLocalMachine.Text = "Local Machine";
            this.rbLocalMachine.UseVisualStyleBackColor = false;
            this.rbLocalMachine.Click += new System.EventHandler(this.rbLocalMachine_Click);
            // 
            // chbUseSecureNetwork
            // 
            this.chbUseSecureNetwork.AutoSize = true;
            this.chbUseSecureNetwork.BackColor = System.Drawing.Color.AliceBlue;
            this.chbUseSecureNetwork.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chbUseSecureNetwork.ForeColor = System.Drawing.Color.Black;
            this.chbUseSecureNetwork.Location = new System.Drawing.Point(11, 76);
            this.chbUseSecureNetwork.Name = "chbUseSecureNetwork";
            this.chbUseSecureNetwork.Size = new System.Drawing.Size(116, 17);
            this.chbUseSecureNetwork.TabIndex = 180;
            this.chbUseSecureNetwork.Text = "Secure network";
            this.chbUseSecureNetwork.UseVisualStyleBackColor = false;
            this.chbUseSecureNetwork.CheckedChanged += new System.EventHandler(this.chbUseSecureNetwork_CheckedChanged);
            // 
            // txtStorageTimeout
            // 
            this.txtStorageTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStorageTimeout.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtStorageTimeout.Location = new System.Drawing.Point(486, 29);
            this.txtStorageTimeout.Name = "txtStorageTimeout";
            this.txtStorageTimeout.Size = new System.Drawing.Size(75, 21);
            this.txtStorageTimeout.TabIndex = 57;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.Location = new System.Drawing.Point(395, 35);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(95, 13);
            this.label5.TabIndex = 58;
            this.label5.Text = "Timeout (sec.):";
            // 
            // txtLocalPort
            // 
            this.txtLocalPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLocalPort.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtLocalPort.Location = new System.Drawing.Point(486, 7);
            this.txtLocalPort.Name = "txtLocalPort";
            this.txtLocalPort.Size = new System.Drawing.Size(75, 21);
            this.txtLocalPort.TabIndex = 55;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.Location = new System.Drawing.Point(422, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(68, 13);
            this.label4.TabIndex = 56;
            this.label4.Text = "Local port:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label12.Location = new System.Drawing.Point(7, 33);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(75, 13);
            this.label12.TabIndex = 51;
            this.label12.Text = "Remote AE:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label13.Location = new System.Drawing.Point(7, 10);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(60, 13);
            this.label13.TabIndex = 50;
            this.label13.Text = "Local AE:";
            // 
            // LocalAEEdit
            // 
            this.LocalAEEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LocalAEEdit.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.LocalAEEdit.Location = new System.Drawing.Point(92, 7);
            this.LocalAEEdit.Name = "LocalAEEdit";
            this.LocalAEEdit.Size = new System.Drawing.Size(283, 21);
            this.LocalAEEdit.TabIndex = 37;
            // 
            // TargetAEEdit
            // 
            this.TargetAEEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TargetAEEdit.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TargetAEEdit.Location = new System.Drawing.Point(92, 29);
            this.TargetAEEdit.Name = "TargetAEEdit";
            this.TargetAEEdit.Size = new System.Drawing.Size(283, 21);
            this.TargetAEEdit.TabIndex = 38;
            // 
            // lblStorageServer
            // 
            this.lblStorageServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStorageServer.BackColor = System.Drawing.Color.Cornsilk;
            this.lblStorageServer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStorageServer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblStorageServer.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblStorageServer.ForeColor = System.Drawing.Color.Black;
            this.lblStorageServer.Image = global::DICOMIZER.Properties.Resources.Collapse;
            this.lblStorageServer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblStorageServer.Location = new System.Drawing.Point(6, 5);
            this.lblStorageServer.Name = "lblStorageServer";
            this.lblStorageServer.Size = new System.Drawing.Size(572, 30);
            this.lblStorageServer.TabIndex = 79;
            this.lblStorageServer.Text = "    Storage Server Configuration";
            this.lblStorageServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblStorageServer.Click += new System.EventHandler(this.lblStorageServer_Click);
            // 
            // cbUseTemplate
            // 
            this.cbUseTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbUseTemplate.AutoSize = true;
            this.cbUseTemplate.BackColor = System.Drawing.Color.Cornsilk;
            this.cbUseTemplate.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbUseTemplate.ForeColor = System.Drawing.Color.Black;
            this.cbUseTemplate.Location = new System.Drawing.Point(459, 852);
            this.cbUseTemplate.Name = "cbUseTemplate";
            this.cbUseTemplate.Size = new System.Drawing.Size(114, 20);
            this.cbUseTemplate.TabIndex = 84;
            this.cbUseTemplate.Text = "Use template";
            this.cbUseTemplate.UseVisualStyleBackColor = false;
            // 
            // lblWorklistServer
            // 
            this.lblWorklistServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWorklistServer.BackColor = System.Drawing.Color.Cornsilk;
            this.lblWorklistServer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblWorklistServer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblWorklistServer.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblWorklistServer.ForeColor = System.Drawing.Color.Black;
            this.lblWorklistServer.Image = global::DICOMIZER.Properties.Resources.Collapse;
            this.lblWorklistServer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblWorklistServer.Location = new System.Drawing.Point(6, 205);
            this.lblWorklistServer.Name = "lblWorklistServer";
            this.lblWorklistServer.Size = new System.Drawing.Size(572, 30);
            this.lblWorklistServer.TabIndex = 87;
            this.lblWorklistServer.Text = "    Worklist Server Configuration";
            this.lblWorklistServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblWorklistServer.Click += new System.EventHandler(this.lblWorklistServer_Click);
            // 
            // lblTemplateCaption
            // 
            this.lblTemplateCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTemplateCaption.BackColor = System.Drawing.Color.Cornsilk;
            this.lblTemplateCaption.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTemplateCaption.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTemplateCaption.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTemplateCaption.ForeColor = System.Drawing.Color.Black;
            this.lblTemplateCaption.Image = global::DICOMIZER.Properties.Resources.Expand;
            this.lblTemplateCaption.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTemplateCaption.Location = new System.Drawing.Point(6, 846);
            this.lblTemplateCaption.Name = "lblTemplateCaption";
            this.lblTemplateCaption.Size = new System.Drawing.Size(572, 30);
            this.lblTemplateCaption.TabIndex = 88;
            this.lblTemplateCaption.Text = "    DICOM Template";
            this.lblTemplateCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTemplateCaption.Click += new System.EventHandler(this.lblTemplateCaption_Click);
            // 
            // tt
            // 
            this.tt.AutoPopDelay = 20000;
            this.tt.InitialDelay = 500;
            this.tt.ReshowDelay = 100;
            // 
            // checkBoxMultiFrame
            // 
            this.checkBoxMultiFrame.AutoSize = true;
            this.checkBoxMultiFrame.BackColor = System.Drawing.Color.AliceBlue;
            this.checkBoxMultiFrame.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBoxMultiFrame.ForeColor = System.Drawing.Color.Black;
            this.checkBoxMultiFrame.Location = new System.Drawing.Point(21, 14);
            this.checkBoxMultiFrame.Name = "checkBoxMultiFrame";
            this.checkBoxMultiFrame.Size = new System.Drawing.Size(184, 17);
            this.checkBoxMultiFrame.TabIndex = 57;
            this.checkBoxMultiFrame.Text = "Create one Multi-Frame File";
            this.tt.SetToolTip(this.checkBoxMultiFrame, "If checked - one multi-frame DICOM file will be created from selected image files" +
                    ".  NOTE: all image files must be of same dimensions");
            this.checkBoxMultiFrame.UseVisualStyleBackColor = false;
            // 
            // cbCopyApplication
            // 
            this.cbCopyApplication.BackColor = System.Drawing.Color.AliceBlue;
            this.cbCopyApplication.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbCopyApplication.ForeColor = System.Drawing.Color.Black;
            this.cbCopyApplication.Location = new System.Drawing.Point(290, 98);
            this.cbCopyApplication.Name = "cbCopyApplication";
            this.cbCopyApplication.Size = new System.Drawing.Size(265, 20);
            this.cbCopyApplication.TabIndex = 70;
            this.cbCopyApplication.Text = "Include DICOM Viewer to DICOMDIR";
            this.tt.SetToolTip(this.cbCopyApplication, "If checked - copy DICOM Viewer Standalone Application so the DICOM files can be v" +
                    "iewed automatically by clicking DICOMViewer.exe");
            this.cbCopyApplication.UseVisualStyleBackColor = false;
            // 
            // chbUseUnicode
            // 
            this.chbUseUnicode.AutoSize = true;
            this.chbUseUnicode.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chbUseUnicode.ForeColor = System.Drawing.Color.Black;
            this.chbUseUnicode.Location = new System.Drawing.Point(221, 14);
            this.chbUseUnicode.Name = "chbUseUnicode";
            this.chbUseUnicode.Size = new System.Drawing.Size(174, 17);
            this.chbUseUnicode.TabIndex = 58;
            this.chbUseUnicode.Text = "Use unicode character set";
            this.tt.SetToolTip(this.chbUseUnicode, "If checked - Specific Character Set \"ISO_IR 192\" will be inserted into each conv" +
                    "erted DICOM file\r\nIf not checked - \"ISO_IR 100\"\r\n");
            this.chbUseUnicode.UseVisualStyleBackColor = true;
            // 
            // cbSendToPACS
            // 
            this.cbSendToPACS.BackColor = System.Drawing.Color.AliceBlue;
            this.cbSendToPACS.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbSendToPACS.ForeColor = System.Drawing.Color.Black;
            this.cbSendToPACS.Location = new System.Drawing.Point(11, 8);
            this.cbSendToPACS.Name = "cbSendToPACS";
            this.cbSendToPACS.Size = new System.Drawing.Size(355, 20);
            this.cbSendToPACS.TabIndex = 57;
            this.cbSendToPACS.Text = "Automatically send new studies to remote image archive";
            this.cbSendToPACS.UseVisualStyleBackColor = false;
            // 
            // pnlEditTemplate
            // 
            this.pnlEditTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlEditTemplate.BackColor = System.Drawing.Color.AliceBlue;
            this.pnlEditTemplate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlEditTemplate.Controls.Add(this.cmbTemplateType);
            this.pnlEditTemplate.Controls.Add(this.label17);
            this.pnlEditTemplate.Controls.Add(this.btnNewTemplate);
            this.pnlEditTemplate.Controls.Add(this.btnBrowse);
            this.pnlEditTemplate.Controls.Add(this.txtTemplateFile);
            this.pnlEditTemplate.Controls.Add(this.label14);
            this.pnlEditTemplate.Controls.Add(this.dicObjectEdit);
            this.pnlEditTemplate.Location = new System.Drawing.Point(6, 879);
            this.pnlEditTemplate.Name = "pnlEditTemplate";
            this.pnlEditTemplate.Size = new System.Drawing.Size(571, 186);
            this.pnlEditTemplate.TabIndex = 90;
            // 
            // cmbTemplateType
            // 
            this.cmbTemplateType.BackColor = System.Drawing.Color.White;
            this.cmbTemplateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemplateType.ForeColor = System.Drawing.Color.Black;
            this.cmbTemplateType.FormattingEnabled = true;
            this.cmbTemplateType.Items.AddRange(new object[] {
            "Common",
            "Image",
            "PDF",
            "Video",
            "Structure report"});
            this.cmbTemplateType.Location = new System.Drawing.Point(48, 9);
            this.cmbTemplateType.Name = "cmbTemplateType";
            this.cmbTemplateType.Size = new System.Drawing.Size(105, 21);
            this.cmbTemplateType.TabIndex = 93;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(7, 13);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(39, 13);
            this.label17.TabIndex = 94;
            this.label17.Text = "Type:";
            // 
            // btnNewTemplate
            // 
            this.btnNewTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNewTemplate.BackColor = System.Drawing.Color.SlateGray;
            this.btnNewTemplate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNewTemplate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNewTemplate.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnNewTemplate.ForeColor = System.Drawing.Color.White;
            this.btnNewTemplate.Location = new System.Drawing.Point(487, 4);
            this.btnNewTemplate.Name = "btnNewTemplate";
            this.btnNewTemplate.Size = new System.Drawing.Size(79, 30);
            this.btnNewTemplate.TabIndex = 17;
            this.btnNewTemplate.Text = "New";
            this.btnNewTemplate.UseVisualStyleBackColor = false;
            this.btnNewTemplate.Click += new System.EventHandler(this.btnNewTemplate_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.BackColor = System.Drawing.Color.SlateGray;
            this.btnBrowse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrowse.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnBrowse.ForeColor = System.Drawing.Color.White;
            this.btnBrowse.Location = new System.Drawing.Point(406, 4);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(79, 30);
            this.btnBrowse.TabIndex = 15;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtTemplateFile
            // 
            this.txtTemplateFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTemplateFile.Enabled = false;
            this.txtTemplateFile.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtTemplateFile.Location = new System.Drawing.Point(159, 9);
            this.txtTemplateFile.Name = "txtTemplateFile";
            this.txtTemplateFile.Size = new System.Drawing.Size(241, 21);
            this.txtTemplateFile.TabIndex = 13;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label14.Location = new System.Drawing.Point(7, 37);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(477, 13);
            this.label14.TabIndex = 12;
            this.label14.Text = "Fill here any additional tags to put in the created objects (overrides anything el" +
                "se)";
            // 
            // dicObjectEdit
            // 
            this.dicObjectEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dicObjectEdit.BackColor = System.Drawing.Color.AliceBlue;
            this.dicObjectEdit.Location = new System.Drawing.Point(0, 47);
            this.dicObjectEdit.MinimumSize = new System.Drawing.Size(0, 170);
            this.dicObjectEdit.Name = "dicObjectEdit";
            this.dicObjectEdit.Size = new System.Drawing.Size(569, 207);
            this.dicObjectEdit.TabIndex = 16;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.FileName = "template.dcm";
            // 
            // cbUserLevel
            // 
            this.cbUserLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbUserLevel.AutoSize = true;
            this.cbUserLevel.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::DICOMIZER.Properties.Settings.Default, "UserLevelConfig", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbUserLevel.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbUserLevel.Location = new System.Drawing.Point(8, 3);
            this.cbUserLevel.Name = "cbUserLevel";
            this.cbUserLevel.Size = new System.Drawing.Size(219, 18);
            this.cbUserLevel.TabIndex = 92;
            this.cbUserLevel.Text = "Define configuration per user";
            this.cbUserLevel.UseVisualStyleBackColor = true;
            // 
            // lblConvertionSettings
            // 
            this.lblConvertionSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblConvertionSettings.BackColor = System.Drawing.Color.Cornsilk;
            this.lblConvertionSettings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblConvertionSettings.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblConvertionSettings.ForeColor = System.Drawing.Color.Black;
            this.lblConvertionSettings.Image = global::DICOMIZER.Properties.Resources.Expand;
            this.lblConvertionSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblConvertionSettings.Location = new System.Drawing.Point(6, 769);
            this.lblConvertionSettings.Name = "lblConvertionSettings";
            this.lblConvertionSettings.Size = new System.Drawing.Size(572, 30);
            this.lblConvertionSettings.TabIndex = 94;
            this.lblConvertionSettings.Text = "    Convertion Settings";
            this.lblConvertionSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblConvertionSettings.Click += new System.EventHandler(this.lblConvertionSettings_Click);
            // 
            // pnlConvertionSettings
            // 
            this.pnlConvertionSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlConvertionSettings.BackColor = System.Drawing.Color.AliceBlue;
            this.pnlConvertionSettings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlConvertionSettings.Controls.Add(this.chbUseUnicode);
            this.pnlConvertionSettings.Controls.Add(this.checkBoxMultiFrame);
            this.pnlConvertionSettings.Location = new System.Drawing.Point(6, 798);
            this.pnlConvertionSettings.Name = "pnlConvertionSettings";
            this.pnlConvertionSettings.Size = new System.Drawing.Size(572, 45);
            this.pnlConvertionSettings.TabIndex = 93;
            // 
            // lblLocalArchive
            // 
            this.lblLocalArchive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLocalArchive.BackColor = System.Drawing.Color.Cornsilk;
            this.lblLocalArchive.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLocalArchive.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblLocalArchive.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblLocalArchive.ForeColor = System.Drawing.Color.Black;
            this.lblLocalArchive.Image = global::DICOMIZER.Properties.Resources.Expand;
            this.lblLocalArchive.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLocalArchive.Location = new System.Drawing.Point(5, 429);
            this.lblLocalArchive.Name = "lblLocalArchive";
            this.lblLocalArchive.Size = new System.Drawing.Size(572, 30);
            this.lblLocalArchive.TabIndex = 96;
            this.lblLocalArchive.Text = "    Local Archive Configuration";
            this.lblLocalArchive.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLocalArchive.Click += new System.EventHandler(this.lblLocalArchive_Click);
            // 
            // pnlLocalArchive
            // 
            this.pnlLocalArchive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLocalArchive.BackColor = System.Drawing.Color.AliceBlue;
            this.pnlLocalArchive.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLocalArchive.Controls.Add(this.cbCopyApplication);
            this.pnlLocalArchive.Controls.Add(this.cmbDeleteIf);
            this.pnlLocalArchive.Controls.Add(this.cmbDeleteAfter);
            this.pnlLocalArchive.Controls.Add(this.label16);
            this.pnlLocalArchive.Controls.Add(this.label3);
            this.pnlLocalArchive.Controls.Add(this.cbSendToPACS);
            this.pnlLocalArchive.Controls.Add(this.btnRebuildFromFiles);
            this.pnlLocalArchive.Controls.Add(this.btnBrowseLocalArchiveFolder);
            this.pnlLocalArchive.Controls.Add(this.label1);
            this.pnlLocalArchive.Controls.Add(this.txtLocalArchiveFolder);
            this.pnlLocalArchive.Controls.Add(this.cbCommit);
            this.pnlLocalArchive.Location = new System.Drawing.Point(5, 462);
            this.pnlLocalArchive.Name = "pnlLocalArchive";
            this.pnlLocalArchive.Size = new System.Drawing.Size(572, 157);
            this.pnlLocalArchive.TabIndex = 95;
            // 
            // cmbDeleteIf
            // 
            this.cmbDeleteIf.FormattingEnabled = true;
            this.cmbDeleteIf.Items.AddRange(new object[] {
            "Committed Successfully",
            "Stored Successfully",
            "Always"});
            this.cmbDeleteIf.Location = new System.Drawing.Point(290, 74);
            this.cmbDeleteIf.Name = "cmbDeleteIf";
            this.cmbDeleteIf.Size = new System.Drawing.Size(160, 21);
            this.cmbDeleteIf.TabIndex = 69;
            // 
            // cmbDeleteAfter
            // 
            this.cmbDeleteAfter.FormattingEnabled = true;
            this.cmbDeleteAfter.Items.AddRange(new object[] {
            "Never",
            "One Day",
            "One Week",
            "One Month"});
            this.cmbDeleteAfter.Location = new System.Drawing.Point(290, 50);
            this.cmbDeleteAfter.Name = "cmbDeleteAfter";
            this.cmbDeleteAfter.Size = new System.Drawing.Size(160, 21);
            this.cmbDeleteAfter.TabIndex = 68;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label16.Location = new System.Drawing.Point(9, 77);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(278, 13);
            this.label16.TabIndex = 67;
            this.label16.Text = "Automatically delete local copy of study only if:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.Location = new System.Drawing.Point(9, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(272, 13);
            this.label3.TabIndex = 66;
            this.label3.Text = "Automatically Delete local copy of study after:";
            // 
            // btnRebuildFromFiles
            // 
            this.btnRebuildFromFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRebuildFromFiles.BackColor = System.Drawing.Color.White;
            this.btnRebuildFromFiles.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRebuildFromFiles.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRebuildFromFiles.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnRebuildFromFiles.ForeColor = System.Drawing.Color.Black;
            this.btnRebuildFromFiles.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRebuildFromFiles.ImageList = this.imgs;
            this.btnRebuildFromFiles.Location = new System.Drawing.Point(452, 121);
            this.btnRebuildFromFiles.Name = "btnRebuildFromFiles";
            this.btnRebuildFromFiles.Size = new System.Drawing.Size(117, 24);
            this.btnRebuildFromFiles.TabIndex = 65;
            this.btnRebuildFromFiles.Text = "Rebuild from files";
            this.btnRebuildFromFiles.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRebuildFromFiles.UseVisualStyleBackColor = false;
            this.btnRebuildFromFiles.Click += new System.EventHandler(this.btnRebuildFromFiles_Click);
            // 
            // btnBrowseLocalArchiveFolder
            // 
            this.btnBrowseLocalArchiveFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseLocalArchiveFolder.BackColor = System.Drawing.Color.White;
            this.btnBrowseLocalArchiveFolder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBrowseLocalArchiveFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrowseLocalArchiveFolder.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnBrowseLocalArchiveFolder.ForeColor = System.Drawing.Color.Black;
            this.btnBrowseLocalArchiveFolder.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBrowseLocalArchiveFolder.ImageList = this.imgs;
            this.btnBrowseLocalArchiveFolder.Location = new System.Drawing.Point(417, 121);
            this.btnBrowseLocalArchiveFolder.Name = "btnBrowseLocalArchiveFolder";
            this.btnBrowseLocalArchiveFolder.Size = new System.Drawing.Size(33, 24);
            this.btnBrowseLocalArchiveFolder.TabIndex = 64;
            this.btnBrowseLocalArchiveFolder.Text = "...";
            this.btnBrowseLocalArchiveFolder.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnBrowseLocalArchiveFolder.UseVisualStyleBackColor = false;
            this.btnBrowseLocalArchiveFolder.Click += new System.EventHandler(this.btnBrowseLocalArchiveFolder_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(9, 106);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(145, 13);
            this.label1.TabIndex = 63;
            this.label1.Text = "Local Archive Folder:";
            // 
            // txtLocalArchiveFolder
            // 
            this.txtLocalArchiveFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLocalArchiveFolder.BackColor = System.Drawing.Color.White;
            this.txtLocalArchiveFolder.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtLocalArchiveFolder.Location = new System.Drawing.Point(9, 124);
            this.txtLocalArchiveFolder.Name = "txtLocalArchiveFolder";
            this.txtLocalArchiveFolder.ReadOnly = true;
            this.txtLocalArchiveFolder.Size = new System.Drawing.Size(406, 21);
            this.txtLocalArchiveFolder.TabIndex = 62;
            // 
            // cbCommit
            // 
            this.cbCommit.AutoSize = true;
            this.cbCommit.BackColor = System.Drawing.Color.AliceBlue;
            this.cbCommit.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbCommit.ForeColor = System.Drawing.Color.Black;
            this.cbCommit.Location = new System.Drawing.Point(11, 29);
            this.cbCommit.Name = "cbCommit";
            this.cbCommit.Size = new System.Drawing.Size(371, 17);
            this.cbCommit.TabIndex = 57;
            this.cbCommit.Text = "Automatically send storage commit requests for new studies";
            this.cbCommit.UseVisualStyleBackColor = false;
            // 
            // lblEXAPConfiguration
            // 
            this.lblEXAPConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEXAPConfiguration.BackColor = System.Drawing.Color.Cornsilk;
            this.lblEXAPConfiguration.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblEXAPConfiguration.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblEXAPConfiguration.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblEXAPConfiguration.ForeColor = System.Drawing.Color.Black;
            this.lblEXAPConfiguration.Image = global::DICOMIZER.Properties.Resources.Expand;
            this.lblEXAPConfiguration.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblEXAPConfiguration.Location = new System.Drawing.Point(5, 623);
            this.lblEXAPConfiguration.Name = "lblEXAPConfiguration";
            this.lblEXAPConfiguration.Size = new System.Drawing.Size(572, 30);
            this.lblEXAPConfiguration.TabIndex = 98;
            this.lblEXAPConfiguration.Text = "    EXAP Configuration";
            this.lblEXAPConfiguration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblEXAPConfiguration.Click += new System.EventHandler(this.lblEXAPConfiguration_Click);
            // 
            // pnlEXAPConfiguration
            // 
            this.pnlEXAPConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlEXAPConfiguration.BackColor = System.Drawing.Color.AliceBlue;
            this.pnlEXAPConfiguration.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlEXAPConfiguration.Controls.Add(this.btnBrowsePathToTemplate);
            this.pnlEXAPConfiguration.Controls.Add(this.label18);
            this.pnlEXAPConfiguration.Controls.Add(this.txtPathToTemplate);
            this.pnlEXAPConfiguration.Controls.Add(this.btnBrowseSharedFolder);
            this.pnlEXAPConfiguration.Controls.Add(this.btnDefaultEXAP);
            this.pnlEXAPConfiguration.Controls.Add(this.btnBrowseEAXPApplication);
            this.pnlEXAPConfiguration.Controls.Add(this.label19);
            this.pnlEXAPConfiguration.Controls.Add(this.label20);
            this.pnlEXAPConfiguration.Controls.Add(this.txtSharedFolder);
            this.pnlEXAPConfiguration.Controls.Add(this.txtEXAPApplication);
            this.pnlEXAPConfiguration.Location = new System.Drawing.Point(5, 656);
            this.pnlEXAPConfiguration.Name = "pnlEXAPConfiguration";
            this.pnlEXAPConfiguration.Size = new System.Drawing.Size(572, 110);
            this.pnlEXAPConfiguration.TabIndex = 97;
            // 
            // btnBrowsePathToTemplate
            // 
            this.btnBrowsePathToTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowsePathToTemplate.BackColor = System.Drawing.Color.White;
            this.btnBrowsePathToTemplate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBrowsePathToTemplate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrowsePathToTemplate.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnBrowsePathToTemplate.ForeColor = System.Drawing.Color.Black;
            this.btnBrowsePathToTemplate.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBrowsePathToTemplate.ImageList = this.imgs;
            this.btnBrowsePathToTemplate.Location = new System.Drawing.Point(534, 55);
            this.btnBrowsePathToTemplate.Name = "btnBrowsePathToTemplate";
            this.btnBrowsePathToTemplate.Size = new System.Drawing.Size(33, 24);
            this.btnBrowsePathToTemplate.TabIndex = 6;
            this.btnBrowsePathToTemplate.Text = "...";
            this.btnBrowsePathToTemplate.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnBrowsePathToTemplate.UseVisualStyleBackColor = false;
            this.btnBrowsePathToTemplate.Click += new System.EventHandler(this.btnBrowsePathToTemplate_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label18.Location = new System.Drawing.Point(5, 60);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(106, 13);
            this.label18.TabIndex = 101;
            this.label18.Text = "Path to template:";
            // 
            // txtPathToTemplate
            // 
            this.txtPathToTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPathToTemplate.BackColor = System.Drawing.Color.White;
            this.txtPathToTemplate.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtPathToTemplate.Location = new System.Drawing.Point(114, 57);
            this.txtPathToTemplate.Name = "txtPathToTemplate";
            this.txtPathToTemplate.ReadOnly = true;
            this.txtPathToTemplate.Size = new System.Drawing.Size(416, 21);
            this.txtPathToTemplate.TabIndex = 5;
            // 
            // btnBrowseSharedFolder
            // 
            this.btnBrowseSharedFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseSharedFolder.BackColor = System.Drawing.Color.White;
            this.btnBrowseSharedFolder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBrowseSharedFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrowseSharedFolder.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnBrowseSharedFolder.ForeColor = System.Drawing.Color.Black;
            this.btnBrowseSharedFolder.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBrowseSharedFolder.ImageList = this.imgs;
            this.btnBrowseSharedFolder.Location = new System.Drawing.Point(534, 30);
            this.btnBrowseSharedFolder.Name = "btnBrowseSharedFolder";
            this.btnBrowseSharedFolder.Size = new System.Drawing.Size(33, 24);
            this.btnBrowseSharedFolder.TabIndex = 4;
            this.btnBrowseSharedFolder.Text = "...";
            this.btnBrowseSharedFolder.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnBrowseSharedFolder.UseVisualStyleBackColor = false;
            this.btnBrowseSharedFolder.Click += new System.EventHandler(this.btnBrowseSharedFolder_Click);
            // 
            // btnDefaultEXAP
            // 
            this.btnDefaultEXAP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDefaultEXAP.BackColor = System.Drawing.Color.White;
            this.btnDefaultEXAP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDefaultEXAP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDefaultEXAP.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDefaultEXAP.ForeColor = System.Drawing.Color.Black;
            this.btnDefaultEXAP.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDefaultEXAP.ImageList = this.imgs;
            this.btnDefaultEXAP.Location = new System.Drawing.Point(114, 81);
            this.btnDefaultEXAP.Name = "btnDefaultEXAP";
            this.btnDefaultEXAP.Size = new System.Drawing.Size(101, 25);
            this.btnDefaultEXAP.TabIndex = 7;
            this.btnDefaultEXAP.Text = "Use example";
            this.btnDefaultEXAP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDefaultEXAP.UseVisualStyleBackColor = false;
            this.btnDefaultEXAP.Click += new System.EventHandler(this.btnDefaultEXAP_Click);
            // 
            // btnBrowseEAXPApplication
            // 
            this.btnBrowseEAXPApplication.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseEAXPApplication.BackColor = System.Drawing.Color.White;
            this.btnBrowseEAXPApplication.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBrowseEAXPApplication.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrowseEAXPApplication.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnBrowseEAXPApplication.ForeColor = System.Drawing.Color.Black;
            this.btnBrowseEAXPApplication.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBrowseEAXPApplication.ImageList = this.imgs;
            this.btnBrowseEAXPApplication.Location = new System.Drawing.Point(534, 5);
            this.btnBrowseEAXPApplication.Name = "btnBrowseEAXPApplication";
            this.btnBrowseEAXPApplication.Size = new System.Drawing.Size(33, 24);
            this.btnBrowseEAXPApplication.TabIndex = 2;
            this.btnBrowseEAXPApplication.Text = "...";
            this.btnBrowseEAXPApplication.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnBrowseEAXPApplication.UseVisualStyleBackColor = false;
            this.btnBrowseEAXPApplication.Click += new System.EventHandler(this.btnBrowseEAXPApplication_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label19.Location = new System.Drawing.Point(6, 35);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(92, 13);
            this.label19.TabIndex = 51;
            this.label19.Text = "Shared Folder:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label20.Location = new System.Drawing.Point(6, 10);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(108, 13);
            this.label20.TabIndex = 50;
            this.label20.Text = "EXAP Application:";
            // 
            // txtSharedFolder
            // 
            this.txtSharedFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSharedFolder.BackColor = System.Drawing.Color.White;
            this.txtSharedFolder.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtSharedFolder.Location = new System.Drawing.Point(114, 32);
            this.txtSharedFolder.Name = "txtSharedFolder";
            this.txtSharedFolder.ReadOnly = true;
            this.txtSharedFolder.Size = new System.Drawing.Size(416, 21);
            this.txtSharedFolder.TabIndex = 3;
            // 
            // txtEXAPApplication
            // 
            this.txtEXAPApplication.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEXAPApplication.BackColor = System.Drawing.Color.White;
            this.txtEXAPApplication.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtEXAPApplication.Location = new System.Drawing.Point(114, 7);
            this.txtEXAPApplication.Name = "txtEXAPApplication";
            this.txtEXAPApplication.ReadOnly = true;
            this.txtEXAPApplication.Size = new System.Drawing.Size(416, 21);
            this.txtEXAPApplication.TabIndex = 1;
            // 
            // pnlConfigurationLevel
            // 
            this.pnlConfigurationLevel.Controls.Add(this.cbUserLevel);
            this.pnlConfigurationLevel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlConfigurationLevel.Location = new System.Drawing.Point(0, 1068);
            this.pnlConfigurationLevel.Name = "pnlConfigurationLevel";
            this.pnlConfigurationLevel.Size = new System.Drawing.Size(583, 24);
            this.pnlConfigurationLevel.TabIndex = 100;
            // 
            // GeneralSettings
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(203)))), ((int)(((byte)(220)))));
            this.ClientSize = new System.Drawing.Size(583, 1092);
            this.Controls.Add(this.pnlConfigurationLevel);
            this.Controls.Add(this.lblEXAPConfiguration);
            this.Controls.Add(this.pnlEXAPConfiguration);
            this.Controls.Add(this.lblLocalArchive);
            this.Controls.Add(this.pnlLocalArchive);
            this.Controls.Add(this.lblConvertionSettings);
            this.Controls.Add(this.pnlConvertionSettings);
            this.Controls.Add(this.pnlEditTemplate);
            this.Controls.Add(this.cbUseTemplate);
            this.Controls.Add(this.btnMWEcho);
            this.Controls.Add(this.lblTemplateCaption);
            this.Controls.Add(this.lblWorklistServer);
            this.Controls.Add(this.btnEcho);
            this.Controls.Add(this.lblStorageServer);
            this.Controls.Add(this.pnlStorageServer);
            this.Controls.Add(this.pnlWorklistServer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GeneralSettings";
            this.ShowInTaskbar = false;
            this.Text = "MODALIZER";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GeneralSettings_FormClosed);
            this.Shown += new System.EventHandler(this.GeneralSettings_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.GeneralSettings_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.GeneralSettings_DragEnter);
            this.Resize += new System.EventHandler(this.GeneralSettings_Resize);
            this.pnlWorklistServer.ResumeLayout(false);
            this.pnlWorklistServer.PerformLayout();
            this.pnlMWLSecurity.ResumeLayout(false);
            this.pnlMWLSecurity.PerformLayout();
            this.gbMWLCertStore.ResumeLayout(false);
            this.gbMWLCertStore.PerformLayout();
            this.pnlStorageServer.ResumeLayout(false);
            this.pnlStorageServer.PerformLayout();
            this.pnlSecurity.ResumeLayout(false);
            this.pnlSecurity.PerformLayout();
            this.gbCertStore.ResumeLayout(false);
            this.gbCertStore.PerformLayout();
            this.pnlEditTemplate.ResumeLayout(false);
            this.pnlEditTemplate.PerformLayout();
            this.pnlConvertionSettings.ResumeLayout(false);
            this.pnlConvertionSettings.PerformLayout();
            this.pnlLocalArchive.ResumeLayout(false);
            this.pnlLocalArchive.PerformLayout();
            this.pnlEXAPConfiguration.ResumeLayout(false);
            this.pnlEXAPConfiguration.PerformLayout();
            this.pnlConfigurationLevel.ResumeLayout(false);
            this.pnlConfigurationLevel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnEcho;
        private System.Windows.Forms.TextBox PortEdit;
        private System.Windows.Forms.TextBox HostEdit;
        private System.Windows.Forms.TextBox TargetAEEdit;
        private System.Windows.Forms.TextBox LocalAEEdit;

        private System.Windows.Forms.Panel pnlWorklistServer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtMWPort;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtMWHost;
        private System.Windows.Forms.TextBox txtMWTargetAE;
        private System.Windows.Forms.TextBox txtMWLocalAE;
        private System.Windows.Forms.Panel pnlStorageServer;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblStorageServer;
        private System.Windows.Forms.Button btnMWEcho;
        private System.Windows.Forms.CheckBox chbForToday;
        private System.Windows.Forms.CheckBox chbForThisAE;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ImageList imgs;
        private System.Windows.Forms.CheckBox cbUseTemplate;
        private System.Windows.Forms.Label lblWorklistServer;
        private System.Windows.Forms.Label lblTemplateCaption;
        private System.Windows.Forms.ToolTip tt;
        private System.Windows.Forms.Panel pnlEditTemplate;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox txtTemplateFile;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DICOMObjectEdit dicObjectEdit;
        private System.Windows.Forms.TextBox txtLocalPort;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtStorageTimeout;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtWorklistTimeout;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button btnNewTemplate;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.CheckBox cbAutomaticMPPS;
        private System.Windows.Forms.CheckBox cbUserLevel;
        private System.Windows.Forms.Label lblConvertionSettings;
        private System.Windows.Forms.Panel pnlConvertionSettings;
        private System.Windows.Forms.CheckBox checkBoxMultiFrame;
        private System.Windows.Forms.CheckBox cbSendToPACS;
        private System.Windows.Forms.Label lblLocalArchive;
        private System.Windows.Forms.Panel pnlLocalArchive;
        private System.Windows.Forms.CheckBox cbCommit;
        private System.Windows.Forms.Label lblEXAPConfiguration;
        private System.Windows.Forms.Panel pnlEXAPConfiguration;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtSharedFolder;
        private System.Windows.Forms.TextBox txtEXAPApplication;
        private System.Windows.Forms.Button btnBrowseSharedFolder;
        private System.Windows.Forms.Button btnBrowseEAXPApplication;
        private System.Windows.Forms.Button btnRebuildFromFiles;
        private System.Windows.Forms.Button btnBrowseLocalArchiveFolder;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtLocalArchiveFolder;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbDeleteIf;
        private System.Windows.Forms.ComboBox cmbDeleteAfter;
        private System.Windows.Forms.Button btnDefaultEXAP;
        private System.Windows.Forms.Panel pnlConfigurationLevel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.CheckBox cbCopyApplication;
        private System.Windows.Forms.Button btnBrowsePathToTemplate;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtPathToTemplate;
        private System.Windows.Forms.OpenFileDialog openFileDialog2;
        private System.Windows.Forms.ComboBox cmbTemplateType;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button btnSelectStorageCert;
        private System.Windows.Forms.TextBox txtClientCertificate;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.CheckBox chbUseSecureNetwork;
        private System.Windows.Forms.Button bthSelectMWLCert;
        private System.Windows.Forms.TextBox txtMWClientCertificate;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.CheckBox chbMWUseSecureNetwork;
        private System.Windows.Forms.Panel pnlSecurity;
        private System.Windows.Forms.Panel pnlMWLSecurity;
        private System.Windows.Forms.TextBox txtMWLRemoteCertificate;
        private System.Windows.Forms.Button btnSelectMWLRemoteCert;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtRemoteCertificate;
        private System.Windows.Forms.Button btnSelectRemoteCert;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.CheckBox chbVerifyMWLRemoteCert;
        private System.Windows.Forms.CheckBox chbVerifyRemoteCert;
        private System.Windows.Forms.Button btnClearMWLRemoteCert;
        private System.Windows.Forms.Button btnClearMWLCert;
        private System.Windows.Forms.Button btnClearRemoteCert;
        private System.Windows.Forms.Button btnClearStorageCert;
        private System.Windows.Forms.CheckBox chbUseUnicode;
        private System.Windows.Forms.GroupBox gbCertStore;
        private System.Windows.Forms.RadioButton rbCurrentUser;
        private System.Windows.Forms.RadioButton rbLocalMachine;
        private System.Windows.Forms.GroupBox gbMWLCertStore;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.RadioButton rbMWLCurrentUser;
        private System.Windows.Forms.RadioButton rbMWLLocalMachine;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox cbRetrieveMethod;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.ComboBox cmbVerificationMethod;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.ComboBox cmbMWLVerificationMethod;
        private System.Windows.Forms.Label label29;
    }
}
