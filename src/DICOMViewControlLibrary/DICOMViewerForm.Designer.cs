namespace DICOMViewControlLibrary
{
    partial class DICOMViewerForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabFiles = new System.Windows.Forms.TabPage();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.lvFiles = new System.Windows.Forms.ListView();
            this.chFile = new System.Windows.Forms.ColumnHeader();
            this.chPatientName = new System.Windows.Forms.ColumnHeader();
            this.chPatientID = new System.Windows.Forms.ColumnHeader();
            this.chStudyDate = new System.Windows.Forms.ColumnHeader();
            this.chStudyDescription = new System.Windows.Forms.ColumnHeader();
            this.chModality = new System.Windows.Forms.ColumnHeader();
            this.chSeries = new System.Windows.Forms.ColumnHeader();
            this.chInstance = new System.Windows.Forms.ColumnHeader();
            this.chStatus = new System.Windows.Forms.ColumnHeader();
            this.picImage = new System.Windows.Forms.PictureBox();
            this.tabHistory = new System.Windows.Forms.TabPage();
            this.tvHistory = new System.Windows.Forms.TreeView();
            this.pnlHistoryTop = new System.Windows.Forms.Panel();
            this.lblPeriod = new System.Windows.Forms.Label();
            this.cbPeriod = new System.Windows.Forms.ComboBox();
            this.btnOpenSet = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.tabFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            this.tabHistory.SuspendLayout();
            this.pnlHistoryTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabFiles);
            this.tabControl.Controls.Add(this.tabHistory);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(1000, 650);
            this.tabControl.TabIndex = 0;
            // 
            // tabFiles
            // 
            this.tabFiles.Controls.Add(this.splitContainer);
            this.tabFiles.Location = new System.Drawing.Point(4, 22);
            this.tabFiles.Name = "tabFiles";
            this.tabFiles.Size = new System.Drawing.Size(992, 624);
            this.tabFiles.TabIndex = 0;
            this.tabFiles.Text = "Files";
            this.tabFiles.UseVisualStyleBackColor = true;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.lvFiles);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.picImage);
            this.splitContainer.Size = new System.Drawing.Size(992, 624);
            this.splitContainer.SplitterDistance = 200;
            this.splitContainer.TabIndex = 0;
            // 
            // lvFiles
            // 
            this.lvFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chFile,
            this.chPatientName,
            this.chPatientID,
            this.chStudyDate,
            this.chStudyDescription,
            this.chModality,
            this.chSeries,
            this.chInstance,
            this.chStatus});
            this.lvFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvFiles.FullRowSelect = true;
            this.lvFiles.HideSelection = false;
            this.lvFiles.Location = new System.Drawing.Point(0, 0);
            this.lvFiles.MultiSelect = false;
            this.lvFiles.Name = "lvFiles";
            this.lvFiles.ShowItemToolTips = true;
            this.lvFiles.Size = new System.Drawing.Size(992, 200);
            this.lvFiles.TabIndex = 0;
            this.lvFiles.UseCompatibleStateImageBehavior = false;
            this.lvFiles.View = System.Windows.Forms.View.Details;
            this.lvFiles.SelectedIndexChanged += new System.EventHandler(this.lvFiles_SelectedIndexChanged);
            // 
            // chFile
            // 
            this.chFile.Text = "File";
            this.chFile.Width = 180;
            // 
            // chPatientName
            // 
            this.chPatientName.Text = "Patient Name";
            this.chPatientName.Width = 150;
            // 
            // chPatientID
            // 
            this.chPatientID.Text = "Patient ID";
            this.chPatientID.Width = 90;
            // 
            // chStudyDate
            // 
            this.chStudyDate.Text = "Study Date";
            this.chStudyDate.Width = 80;
            // 
            // chStudyDescription
            // 
            this.chStudyDescription.Text = "Study Description";
            this.chStudyDescription.Width = 160;
            // 
            // chModality
            // 
            this.chModality.Text = "Modality";
            this.chModality.Width = 65;
            // 
            // chSeries
            // 
            this.chSeries.Text = "Series";
            this.chSeries.Width = 55;
            // 
            // chInstance
            // 
            this.chInstance.Text = "Instance";
            this.chInstance.Width = 65;
            // 
            // chStatus
            // 
            this.chStatus.Text = "Status";
            this.chStatus.Width = 90;
            // 
            // picImage
            // 
            this.picImage.BackColor = System.Drawing.Color.Black;
            this.picImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picImage.Location = new System.Drawing.Point(0, 0);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(992, 420);
            this.picImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picImage.TabIndex = 0;
            this.picImage.TabStop = false;
            // 
            // tabHistory
            // 
            this.tabHistory.Controls.Add(this.tvHistory);
            this.tabHistory.Controls.Add(this.pnlHistoryTop);
            this.tabHistory.Location = new System.Drawing.Point(4, 22);
            this.tabHistory.Name = "tabHistory";
            this.tabHistory.Size = new System.Drawing.Size(992, 624);
            this.tabHistory.TabIndex = 1;
            this.tabHistory.Text = "History";
            this.tabHistory.UseVisualStyleBackColor = true;
            // 
            // tvHistory
            // 
            this.tvHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvHistory.HideSelection = false;
            this.tvHistory.Location = new System.Drawing.Point(0, 36);
            this.tvHistory.Name = "tvHistory";
            this.tvHistory.Size = new System.Drawing.Size(992, 588);
            this.tvHistory.TabIndex = 1;
            this.tvHistory.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvHistory_NodeMouseDoubleClick);
            // 
            // pnlHistoryTop
            // 
            this.pnlHistoryTop.Controls.Add(this.lblPeriod);
            this.pnlHistoryTop.Controls.Add(this.cbPeriod);
            this.pnlHistoryTop.Controls.Add(this.btnOpenSet);
            this.pnlHistoryTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHistoryTop.Location = new System.Drawing.Point(0, 0);
            this.pnlHistoryTop.Name = "pnlHistoryTop";
            this.pnlHistoryTop.Size = new System.Drawing.Size(992, 36);
            this.pnlHistoryTop.TabIndex = 0;
            // 
            // lblPeriod
            // 
            this.lblPeriod.AutoSize = true;
            this.lblPeriod.Location = new System.Drawing.Point(8, 11);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Size = new System.Drawing.Size(40, 13);
            this.lblPeriod.TabIndex = 0;
            this.lblPeriod.Text = "Opened:";
            // 
            // cbPeriod
            // 
            this.cbPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPeriod.Items.AddRange(new object[] {
            "Today",
            "Last week",
            "Last month",
            "Older"});
            this.cbPeriod.Location = new System.Drawing.Point(64, 7);
            this.cbPeriod.Name = "cbPeriod";
            this.cbPeriod.Size = new System.Drawing.Size(140, 21);
            this.cbPeriod.TabIndex = 1;
            this.cbPeriod.SelectedIndexChanged += new System.EventHandler(this.cbPeriod_SelectedIndexChanged);
            // 
            // btnOpenSet
            // 
            this.btnOpenSet.Location = new System.Drawing.Point(216, 6);
            this.btnOpenSet.Name = "btnOpenSet";
            this.btnOpenSet.Size = new System.Drawing.Size(90, 23);
            this.btnOpenSet.TabIndex = 2;
            this.btnOpenSet.Text = "Open";
            this.btnOpenSet.UseVisualStyleBackColor = true;
            this.btnOpenSet.Click += new System.EventHandler(this.btnOpenSet_Click);
            // 
            // DICOMViewerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 650);
            this.Controls.Add(this.tabControl);
            this.Name = "DICOMViewerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DICOM Viewer";
            this.tabControl.ResumeLayout(false);
            this.tabFiles.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.tabHistory.ResumeLayout(false);
            this.pnlHistoryTop.ResumeLayout(false);
            this.pnlHistoryTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabFiles;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.ListView lvFiles;
        private System.Windows.Forms.ColumnHeader chFile;
        private System.Windows.Forms.ColumnHeader chPatientName;
        private System.Windows.Forms.ColumnHeader chPatientID;
        private System.Windows.Forms.ColumnHeader chStudyDate;
        private System.Windows.Forms.ColumnHeader chStudyDescription;
        private System.Windows.Forms.ColumnHeader chModality;
        private System.Windows.Forms.ColumnHeader chSeries;
        private System.Windows.Forms.ColumnHeader chInstance;
        private System.Windows.Forms.ColumnHeader chStatus;
        private System.Windows.Forms.PictureBox picImage;
        private System.Windows.Forms.TabPage tabHistory;
        private System.Windows.Forms.TreeView tvHistory;
        private System.Windows.Forms.Panel pnlHistoryTop;
        private System.Windows.Forms.Label lblPeriod;
        private System.Windows.Forms.ComboBox cbPeriod;
        private System.Windows.Forms.Button btnOpenSet;
    }
}
