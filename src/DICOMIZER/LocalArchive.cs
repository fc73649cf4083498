/*
 * Shows the local archive's studies in a paged, read-only grid and lets the user filter them by
 * patient name, patient ID, accession number and study dates. Loading starts in LocalArchive_Shown
 * and follows one path: ReloadAllStudies hands a filter, or null, to the data handler, then
 * SetPaging sizes pages from the grid height, then ShowCurrentPage binds the handler's
 * CurrentPageStudies to the grid. The page buttons move the handler's page and rebind. Selection,
 * delete, export and open all read rows back from the bound list, so a grid row index always
 * refers to the current page. Viewing, exporting, clearing and drag-drop are passed on to the
 * parent StartForm, and deletes go through DAL.
 */
namespace DICOMIZER
{
    using DICOMCommon;
    using System;
    using System.Windows.Forms;

    public class LocalArchive : Form, IWizardForm
    {
        /// <summary>
        /// Paging and filter state lives here and is read back through TotalPageCount,
        /// CurrentPageNumber and CurrentPageStudies, so every grid refresh goes through this
        /// handler.
        /// </summary>
        private LocalArchiveDataHandler _LocalArchiveDataHandler = null!;
        private DataGridView dgv = null!;
        private ToolTip tt = null!;
        private System.ComponentModel.IContainer components = null!;
        private Button btnRefresh = null!;
        private Button btnClearAll = null!;
        private Button btnDelete;
        private Button btnExportFiles;
        private Button btnNextPage;
        private Button btnPrevPage;
        private Label lblPages;
        private Panel pnlAdvanced;
        private Panel pnlSrchParams;
        private TextBox txtPatientID;
        private TextBox txtPatientName;
        private Label label7;
        private CheckBox checkDateExact;
        private CheckBox checkDateFrom;
        private CheckBox checkDateTo;
        private DateTimePicker dateEndDate;
        private DateTimePicker dateExact;
        private DateTimePicker dateStartDate;
        private Label label11;
        private Label label10;
        private Label label6;
        private Label label2;
        private DataGridViewTextBoxColumn clmName;
        private DataGridViewTextBoxColumn clmID;
        private DataGridViewTextBoxColumn clmSex;
        private DataGridViewTextBoxColumn clmBirth;
        private DataGridViewTextBoxColumn clmAccessionNumber;
        private DataGridViewTextBoxColumn clmAccessionNum;
        private DataGridViewTextBoxColumn clmStudyDescription;
        private DataGridViewTextBoxColumn clmSerNo;
        private DataGridViewTextBoxColumn clmImagesNo;
        private DataGridViewTextBoxColumn clmStatus;
        private DataGridViewTextBoxColumn clmInstitutionName;
        private DataGridViewTextBoxColumn clmModalitiesInStudy;
        private DataGridViewTextBoxColumn clmBodyPartExamined;
        /// <summary>
        /// Every call to the parent is guarded, so without a parent, Next, Back, export and
        /// drag-drop do nothing.
        /// </summary>
        private StartForm? _parForm = null;
        private DAL _DataLayer = new DAL();
        private Button btnQuery;
        private Button btnClearFilter;
        private TextBox txtAccessionNumber;
        private Label label1;

        public LocalArchive(string SrcFolder, StartForm parForm)
        {
            // User-paint and double-buffer styles are set before the controls are built, to cut
            // flicker when the grid is rebound.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            InitializeComponent();
            _parForm = parForm;
            // The handler gets DAL.GetAllStudies as its data source; this form first loads data in
            // LocalArchive_Shown.
            _LocalArchiveDataHandler = new LocalArchiveDataHandler(_DataLayer.GetAllStudies);
        }

        public void Next()
        {
            if (_parForm != null)
            {
                var selectedItem = GetSelectedItem();
                if (selectedItem != null)
                {
                    // The study folder is the archive root joined with the study UID, e.g. root
                    // C:\Arch and UID 1.2.3 give C:\Arch\1.2.3. Nothing opens if no row is
                    // selected.
                    _parForm.OpenView(new string[] { $"{Program.GetLocalArchivePath()}\\{selectedItem.Study_Instance_UID}" }, true, false, null);
                }
            }
        }

        public void Back()
        {
            if (_parForm != null)
            {
                _parForm.ClearContainer(false);
            }
        }

        public string GetMainCaption(ref bool ShowCancel)
        {
            // The caller reads ShowCancel back through the ref parameter; this page always asks
            // for Cancel to be shown.
            ShowCancel = true;
            return "Local Archive";
        }

        private void DICOMDIR_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted; any other data gets the no-drop cursor.
            if (e.Data!.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        private void DICOMDIR_DragDrop(object sender, DragEventArgs e)
        {
            if (_parForm != null)
            {
                // The dropped path array goes to the parent unchanged; this form does no import
                // itself.
                _parForm.HandleDragDrop((Array)e.Data!.GetData(DataFormats.FileDrop)!);
            }
        }
        /// <summary>
        /// Returns null for an unfiltered load. The date picker values are always copied, and the
        /// three check flags decide which of them apply.
        /// </summary>
        private ArchiveFilter? BuildFilter(bool ApplyFilter)
        {
            if (ApplyFilter)
            {
                return new ArchiveFilter
                {
                    Patient_Name = txtPatientName.Text,
                    Patient_ID = txtPatientID.Text,
                    AccessionNumber = txtAccessionNumber.Text,
                    checkDateExact = checkDateExact.Checked,
                    dateExact = dateExact.Value,
                    checkDateFrom = checkDateFrom.Checked,
                    dateStartDate = dateStartDate.Value,
                    checkDateTo = checkDateTo.Checked,
                    dateEndDate = dateEndDate.Value
                };
            }
            else
                return null;
        }

        /// <summary>
        /// Only unchecks the date boxes and leaves the picker values in place, so the next filter
        /// reuses them once rechecked.
        /// </summary>
        private void ClearFilterControls()
        {
            txtPatientID.Text = "";
            txtPatientName.Text = "";
            txtAccessionNumber.Text = "";
            checkDateExact.Checked = false;
            checkDateFrom.Checked = false;
            checkDateTo.Checked = false;
        }
        private void ReloadAllStudies(bool ApplyFilter)
        {
            // Reload first: the page count in SetPaging depends on how many results the new filter
            // gives.
            _LocalArchiveDataHandler.ReloadAllStudies(this.BuildFilter(ApplyFilter));
            // Criteria are cleared only on unfiltered loads, so after Apply filter the typed
            // values stay visible.
            if (!ApplyFilter)
              ClearFilterControls();
            SetPaging();
            this.Refresh();
        }

        private void SetPaging()
        {
            // Page size comes from the grid's current height, so it only changes on the next
            // reload.
            _LocalArchiveDataHandler.SetPaging(dgv.Height);
            // With one page or none, the page buttons and label are hidden.
            bool show = _LocalArchiveDataHandler.TotalPageCount > 1;
            btnPrevPage.Visible = show;
            btnNextPage.Visible = show;
            lblPages.Visible = show;
            ShowCurrentPage();
        }

        private void ShowCurrentPage()
        {
            _LocalArchiveDataHandler.LoadCurrentPage();
            // Unbinding first and turning off auto-generation means only the designer columns
            // show, bound by DataPropertyName.
            dgv.DataSource = null;
            dgv.AutoGenerateColumns = false;
            dgv.DataSource = _LocalArchiveDataHandler.CurrentPageStudies;
            lblPages.Text = $"Page {_LocalArchiveDataHandler.CurrentPageNumber} of {_LocalArchiveDataHandler.TotalPageCount}";
            // For example, on page 1 of 3 only >> is enabled; on page 3 of 3 only << is.
            btnPrevPage.Enabled = (_LocalArchiveDataHandler.CurrentPageNumber > 1);
            btnNextPage.Enabled = (_LocalArchiveDataHandler.CurrentPageNumber < _LocalArchiveDataHandler.TotalPageCount);
        }

        private void dgv_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index below zero is a header click and is ignored.
            if (e.RowIndex >= 0)
            {
                if (dgv.Columns[e.ColumnIndex].Name == "clmDelete")
                {
                    if (MessageBox.Show("All files will be deleted.\r\nAre you sure?", "Delete study",
                        MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        this.DeleteStudy(e.RowIndex);
                    }
                }
            }
        }

        private void dgv_DoubleClick(object sender, EventArgs e)
        {
        }

        private void DeleteStudy(int Idx)
        {
            ArchiveItem? item = null;
            if (dgv.DataSource != null)
            {
                // Idx is relative to the current page, because the bound list holds only that
                // page.
                item = (dgv.DataSource as System.ComponentModel.BindingList<ArchiveItem>)![Idx];
            }
            if (item != null)
            {
                _DataLayer.DeleteStudy(item);
                // The reload is unfiltered, so deleting also clears the filter boxes and rebuilds
                // the paging.
                this.ReloadAllStudies(false);
            }
            Logger.Information($"Study {item!.Study_Instance_UID} deleted from local archive", EventIDs.StudyDeleted);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            this.ReloadAllStudies(false);
        }

        private void btnClearAll_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("All data will be deleted. Are you sure?", "CClear all",
                MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                _DataLayer.ClearAll();
                // The grid is emptied by unbinding rather than by a reload.
                dgv.DataSource = null;
            }
        }

        private ArchiveItem? GetSelectedItem()
        {
            ArchiveItem? result = null;
            // MultiSelect is off and FullRowSelect is on, so only the first selected row matters.
            if (dgv.DataSource != null && dgv.SelectedRows != null && dgv.SelectedRows.Count > 0)
            {
                var rowIdx = dgv.SelectedRows[0].Index;
                result = (dgv.DataSource as System.ComponentModel.BindingList<ArchiveItem>)![rowIdx];
            }
            return result;
        }

        private void btnExportFiles_Click(object sender, EventArgs e)
        {
            var item = GetSelectedItem();
            if (item != null && _parForm != null)
            {
                _parForm.OpenExport(item);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            var item = GetSelectedItem();
            if (item != null)
            {
                if (MessageBox.Show("All files will be deleted.\r\nAre you sure?", "Delete study",
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    _DataLayer.DeleteStudy(item);
                    // Reload comes before logging; it resets the filter, as in DeleteStudy.
                    this.ReloadAllStudies(false);
                    Logger.Information($"Study {item.Study_Instance_UID} deleted from local archive", EventIDs.StudyDeleted);
                }
            }
        }

        private void LocalArchive_Resize(object sender, EventArgs e)
        {
        }

        private void LocalArchive_Shown(object sender, EventArgs e)
        {
            // The first load waits until the form is shown, so SetPaging uses the laid-out grid
            // height.
            ReloadAllStudies(false);
        }

        private void btnPrevPage_Click(object sender, EventArgs e)
        {
            // The handler moves the page, and ShowCurrentPage then rebinds and updates the button
            // states.
            _LocalArchiveDataHandler.PreviousPage();
            this.ShowCurrentPage();
        }

        private void btnNextPage_Click(object sender, EventArgs e)
        {
            _LocalArchiveDataHandler.NextPage();
            this.ShowCurrentPage();
        }


        private void btnQuery_Click(object sender, EventArgs e)
        {
            this.ReloadAllStudies(true);
        }

        private void btnClearFilter_Click(object sender, EventArgs e)
        {
            // Clearing the filter is an unfiltered reload, which also empties the criteria
            // controls.
            ReloadAllStudies(false);
        }

        private void dgv_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Next reads the selected row; FullRowSelect means the row clicked is already
            // selected.
            if (e.RowIndex >= 0)
              Next();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Columns bind to ArchiveItem properties through DataPropertyName; note that
        /// clmAccessionNum shows Study_Date, and clmAccessionNumber shows the accession number.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle alternatingCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            this.dgv = new DataGridView();
            this.clmName = new DataGridViewTextBoxColumn();
            this.clmID = new DataGridViewTextBoxColumn();
            this.clmSex = new DataGridViewTextBoxColumn();
            this.clmBirth = new DataGridViewTextBoxColumn();
            this.clmAccessionNumber = new DataGridViewTextBoxColumn();
            this.clmAccessionNum = new DataGridViewTextBoxColumn();
            this.clmStudyDescription = new DataGridViewTextBoxColumn();
            this.clmSerNo = new DataGridViewTextBoxColumn();
            this.clmImagesNo = new DataGridViewTextBoxColumn();
            this.clmStatus = new DataGridViewTextBoxColumn();
            this.clmInstitutionName = new DataGridViewTextBoxColumn();
            this.clmModalitiesInStudy = new DataGridViewTextBoxColumn();
            this.clmBodyPartExamined = new DataGridViewTextBoxColumn();
            this.tt = new ToolTip(this.components);
            this.btnDelete = new Button();
            this.btnExportFiles = new Button();
            this.btnRefresh = new Button();
            this.btnClearAll = new Button();
            this.btnNextPage = new Button();
            this.btnPrevPage = new Button();
            this.lblPages = new Label();
            this.pnlAdvanced = new Panel();
            this.pnlSrchParams = new Panel();
            this.txtAccessionNumber = new TextBox();
            this.label1 = new Label();
            this.btnClearFilter = new Button();
            this.txtPatientID = new TextBox();
            this.btnQuery = new Button();
            this.txtPatientName = new TextBox();
            this.label7 = new Label();
            this.checkDateExact = new CheckBox();
            this.checkDateFrom = new CheckBox();
            this.checkDateTo = new CheckBox();
            this.dateEndDate = new DateTimePicker();
            this.dateExact = new DateTimePicker();
            this.dateStartDate = new DateTimePicker();
            this.label11 = new Label();
            this.label10 = new Label();
            this.label6 = new Label();
            this.label2 = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.pnlAdvanced.SuspendLayout();
            this.pnlSrchParams.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            alternatingCellStyle.BackColor = System.Drawing.Color.WhiteSmoke;
            alternatingCellStyle.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            alternatingCellStyle.ForeColor = System.Drawing.Color.Black;
            alternatingCellStyle.SelectionBackColor = System.Drawing.Color.LightGray;
            alternatingCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dgv.AlternatingRowsDefaultCellStyle = alternatingCellStyle;
            this.dgv.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv.BackgroundColor = System.Drawing.Color.White;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
            headerCellStyle.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = DataGridViewTriState.True;
            this.dgv.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dgv.ColumnHeadersHeight = 40;
            this.dgv.Columns.AddRange(new DataGridViewColumn[] {
                this.clmName,
                this.clmID,
                this.clmSex,
                this.clmBirth,
                this.clmAccessionNumber,
                this.clmAccessionNum,
                this.clmStudyDescription,
                this.clmSerNo,
                this.clmImagesNo,
                this.clmStatus,
                this.clmInstitutionName,
                this.clmModalitiesInStudy,
                this.clmBodyPartExamined});
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.Color.White;
            defaultCellStyle.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            defaultCellStyle.ForeColor = System.Drawing.Color.Black;
            defaultCellStyle.SelectionBackColor = System.Drawing.Color.Gainsboro;
            defaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.dgv.DefaultCellStyle = defaultCellStyle;
            this.dgv.Location = new System.Drawing.Point(6, 134);
            this.dgv.MultiSelect = false;
            this.dgv.Name = "dgv";
            this.dgv.ReadOnly = true;
            this.dgv.RowHeadersVisible = false;
            this.dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgv.Size = new System.Drawing.Size(907, 312);
            this.dgv.TabIndex = 17;
            this.dgv.CellContentClick += new DataGridViewCellEventHandler(this.dgv_CellContentClick);
            this.dgv.CellContentDoubleClick += new DataGridViewCellEventHandler(this.dgv_CellContentDoubleClick);
            // 
            // clmName
            // 
            this.clmName.DataPropertyName = "Patient_Name";
            this.clmName.FillWeight = 164.0163F;
            this.clmName.HeaderText = "Patient Name";
            this.clmName.Name = "clmName";
            this.clmName.ReadOnly = true;
            this.clmName.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // clmID
            // 
            this.clmID.DataPropertyName = "Patient_ID";
            this.clmID.FillWeight = 98.00349F;
            this.clmID.HeaderText = "Patient ID";
            this.clmID.Name = "clmID";
            this.clmID.ReadOnly = true;
            this.clmID.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // clmSex
            // 
            this.clmSex.DataPropertyName = "Patient_Sex";
            this.clmSex.FillWeight = 60.9137F;
            this.clmSex.HeaderText = "Sex";
            this.clmSex.Name = "clmSex";
            this.clmSex.ReadOnly = true;
            this.clmSex.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // clmBirth
            // 
            this.clmBirth.DataPropertyName = "Patient_Birth_Date";
            this.clmBirth.FillWeight = 91.89185F;
            this.clmBirth.HeaderText = "Birth Date";
            this.clmBirth.Name = "clmBirth";
            this.clmBirth.ReadOnly = true;
            this.clmBirth.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // clmAccessionNumber
            // 
            this.clmAccessionNumber.DataPropertyName = "AccessionNumber";
            this.clmAccessionNumber.HeaderText = "Accession Number";
            this.clmAccessionNumber.Name = "clmAccessionNumber";
            this.clmAccessionNumber.ReadOnly = true;
            this.clmAccessionNumber.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // clmAccessionNum
            // 
            this.clmAccessionNum.DataPropertyName = "Study_Date";
            this.clmAccessionNum.FillWeight = 92.77989F;
            this.clmAccessionNum.HeaderText = "Study Date";
            this.clmAccessionNum.Name = "clmAccessionNum";
            this.clmAccessionNum.ReadOnly = true;
            this.clmAccessionNum.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // clmStudyDescription
            // 
            this.clmStudyDescription.DataPropertyName = "Study_Description";
            this.clmStudyDescription.HeaderText = "Study Description";
            this.clmStudyDescription.Name = "clmStudyDescription";
            this.clmStudyDescription.ReadOnly = true;
            this.clmStudyDescription.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // clmSerNo
            // 
            this.clmSerNo.DataPropertyName = "Series_Num";
            this.clmSerNo.HeaderText = "No of Series";
            this.clmSerNo.Name = "clmSerNo";
            this.clmSerNo.ReadOnly = true;
            // 
            // clmImagesNo
            // 
            this.clmImagesNo.DataPropertyName = "Images_Num";
            this.clmImagesNo.HeaderText = "No of Images";
            this.clmImagesNo.Name = "clmImagesNo";
            this.clmImagesNo.ReadOnly = true;
            this.clmImagesNo.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // clmStatus
            // 
            this.clmStatus.DataPropertyName = "Status";
            this.clmStatus.FillWeight = 92.39464F;
            this.clmStatus.HeaderText = "Status";
            this.clmStatus.Name = "clmStatus";
            this.clmStatus.ReadOnly = true;
            this.clmStatus.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // clmInstitutionName
            // 
            this.clmInstitutionName.DataPropertyName = "Institution_Name";
            this.clmInstitutionName.HeaderText = "Institution Name";
            this.clmInstitutionName.Name = "clmInstitutionName";
            this.clmInstitutionName.ReadOnly = true;
            this.clmInstitutionName.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // clmModalitiesInStudy
            // 
            this.clmModalitiesInStudy.DataPropertyName = "Modalities_In_Study";
            this.clmModalitiesInStudy.HeaderText = "Modalities In Study";
            this.clmModalitiesInStudy.Name = "clmModalitiesInStudy";
            this.clmModalitiesInStudy.ReadOnly = true;
            this.clmModalitiesInStudy.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // clmBodyPartExamined
            // 
            this.clmBodyPartExamined.DataPropertyName = "Body_Part_Examined";
            this.clmBodyPartExamined.HeaderText = "Body Parts Examined";
            this.clmBodyPartExamined.Name = "clmBodyPartExamined";
            this.clmBodyPartExamined.ReadOnly = true;
            this.clmBodyPartExamined.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // tt
            // 
            this.tt.AutoPopDelay = 20000;
            this.tt.InitialDelay = 500;
            this.tt.ReshowDelay = 100;
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnDelete.BackColor = System.Drawing.Color.SlateGray;
            this.btnDelete.Cursor = Cursors.Hand;
            this.btnDelete.FlatStyle = FlatStyle.Flat;
            this.btnDelete.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDelete.ForeColor = System.Drawing.Color.White;
            this.btnDelete.Location = new System.Drawing.Point(103, 454);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(85, 33);
            this.btnDelete.TabIndex = 64;
            this.btnDelete.Text = "Delete";
            this.tt.SetToolTip(this.btnDelete, "Delete selected study from DB and disk");
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnExportFiles
            // 
            this.btnExportFiles.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnExportFiles.BackColor = System.Drawing.Color.SlateGray;
            this.btnExportFiles.Cursor = Cursors.Hand;
            this.btnExportFiles.FlatStyle = FlatStyle.Flat;
            this.btnExportFiles.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnExportFiles.ForeColor = System.Drawing.Color.White;
            this.btnExportFiles.Location = new System.Drawing.Point(11, 454);
            this.btnExportFiles.Name = "btnExportFiles";
            this.btnExportFiles.Size = new System.Drawing.Size(86, 33);
            this.btnExportFiles.TabIndex = 65;
            this.btnExportFiles.Text = "Export";
            this.tt.SetToolTip(this.btnExportFiles, "Export selected study to CD or send it to PACS");
            this.btnExportFiles.UseVisualStyleBackColor = false;
            this.btnExportFiles.Click += new EventHandler(this.btnExportFiles_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnRefresh.Cursor = Cursors.Hand;
            this.btnRefresh.Location = new System.Drawing.Point(9, 452);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(85, 26);
            this.btnRefresh.TabIndex = 18;
            this.btnRefresh.Text = "Refresh status";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Visible = false;
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            // 
            // btnClearAll
            // 
            this.btnClearAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClearAll.Cursor = Cursors.Hand;
            this.btnClearAll.Location = new System.Drawing.Point(98, 453);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Size = new System.Drawing.Size(85, 26);
            this.btnClearAll.TabIndex = 19;
            this.btnClearAll.Text = "Clear all";
            this.btnClearAll.UseVisualStyleBackColor = true;
            this.btnClearAll.Visible = false;
            this.btnClearAll.Click += new EventHandler(this.btnClearAll_Click);
            // 
            // btnNextPage
            // 
            this.btnNextPage.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnNextPage.BackColor = System.Drawing.Color.SlateGray;
            this.btnNextPage.Cursor = Cursors.Hand;
            this.btnNextPage.FlatStyle = FlatStyle.Flat;
            this.btnNextPage.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnNextPage.ForeColor = System.Drawing.Color.White;
            this.btnNextPage.Location = new System.Drawing.Point(828, 454);
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(85, 33);
            this.btnNextPage.TabIndex = 66;
            this.btnNextPage.Text = ">>";
            this.btnNextPage.UseVisualStyleBackColor = false;
            this.btnNextPage.Click += new EventHandler(this.btnNextPage_Click);
            // 
            // btnPrevPage
            // 
            this.btnPrevPage.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnPrevPage.BackColor = System.Drawing.Color.SlateGray;
            this.btnPrevPage.Cursor = Cursors.Hand;
            this.btnPrevPage.FlatStyle = FlatStyle.Flat;
            this.btnPrevPage.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnPrevPage.ForeColor = System.Drawing.Color.White;
            this.btnPrevPage.Location = new System.Drawing.Point(586, 454);
            this.btnPrevPage.Name = "btnPrevPage";
            this.btnPrevPage.Size = new System.Drawing.Size(86, 33);
            this.btnPrevPage.TabIndex = 67;
            this.btnPrevPage.Text = "<<";
            this.btnPrevPage.UseVisualStyleBackColor = false;
            this.btnPrevPage.Click += new EventHandler(this.btnPrevPage_Click);
            // 
            // lblPages
            // 
            this.lblPages.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.lblPages.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPages.Location = new System.Drawing.Point(681, 454);
            this.lblPages.Name = "lblPages";
            this.lblPages.Size = new System.Drawing.Size(141, 33);
            this.lblPages.TabIndex = 68;
            this.lblPages.Text = "Page 1000 of 1000";
            this.lblPages.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlAdvanced
            // 
            this.pnlAdvanced.BackColor = System.Drawing.Color.FromArgb(189, 203, 220);
            this.pnlAdvanced.Controls.Add(this.pnlSrchParams);
            this.pnlAdvanced.Dock = DockStyle.Top;
            this.pnlAdvanced.Location = new System.Drawing.Point(0, 0);
            this.pnlAdvanced.Name = "pnlAdvanced";
            this.pnlAdvanced.Size = new System.Drawing.Size(919, 128);
            this.pnlAdvanced.TabIndex = 95;
            // 
            // pnlSrchParams
            // 
            this.pnlSrchParams.BackColor = System.Drawing.Color.FromArgb(189, 203, 220);
            this.pnlSrchParams.Controls.Add(this.txtAccessionNumber);
            this.pnlSrchParams.Controls.Add(this.label1);
            this.pnlSrchParams.Controls.Add(this.btnClearFilter);
            this.pnlSrchParams.Controls.Add(this.txtPatientID);
            this.pnlSrchParams.Controls.Add(this.btnQuery);
            this.pnlSrchParams.Controls.Add(this.txtPatientName);
            this.pnlSrchParams.Controls.Add(this.label7);
            this.pnlSrchParams.Controls.Add(this.checkDateExact);
            this.pnlSrchParams.Controls.Add(this.checkDateFrom);
            this.pnlSrchParams.Controls.Add(this.checkDateTo);
            this.pnlSrchParams.Controls.Add(this.dateEndDate);
            this.pnlSrchParams.Controls.Add(this.dateExact);
            this.pnlSrchParams.Controls.Add(this.dateStartDate);
            this.pnlSrchParams.Controls.Add(this.label11);
            this.pnlSrchParams.Controls.Add(this.label10);
            this.pnlSrchParams.Controls.Add(this.label6);
            this.pnlSrchParams.Controls.Add(this.label2);
            this.pnlSrchParams.Dock = DockStyle.Fill;
            this.pnlSrchParams.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.pnlSrchParams.Location = new System.Drawing.Point(0, 0);
            this.pnlSrchParams.Name = "pnlSrchParams";
            this.pnlSrchParams.Size = new System.Drawing.Size(919, 128);
            this.pnlSrchParams.TabIndex = 92;
            // 
            // txtAccessionNumber
            // 
            this.txtAccessionNumber.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAccessionNumber.Location = new System.Drawing.Point(124, 38);
            this.txtAccessionNumber.Name = "txtAccessionNumber";
            this.txtAccessionNumber.Size = new System.Drawing.Size(213, 22);
            this.txtAccessionNumber.TabIndex = 94;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(189, 203, 220);
            this.label1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(39, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 14);
            this.label1.TabIndex = 93;
            this.label1.Text = "Accession #:";
            // 
            // btnClearFilter
            // 
            this.btnClearFilter.BackColor = System.Drawing.Color.SlateGray;
            this.btnClearFilter.Cursor = Cursors.Hand;
            this.btnClearFilter.FlatStyle = FlatStyle.Flat;
            this.btnClearFilter.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnClearFilter.ForeColor = System.Drawing.Color.White;
            this.btnClearFilter.Location = new System.Drawing.Point(124, 96);
            this.btnClearFilter.Name = "btnClearFilter";
            this.btnClearFilter.Size = new System.Drawing.Size(223, 27);
            this.btnClearFilter.TabIndex = 92;
            this.btnClearFilter.Text = "Clear filter";
            this.btnClearFilter.UseVisualStyleBackColor = false;
            this.btnClearFilter.Click += new EventHandler(this.btnClearFilter_Click);
            // 
            // txtPatientID
            // 
            this.txtPatientID.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPatientID.Location = new System.Drawing.Point(417, 10);
            this.txtPatientID.Name = "txtPatientID";
            this.txtPatientID.Size = new System.Drawing.Size(157, 22);
            this.txtPatientID.TabIndex = 91;
            // 
            // btnQuery
            // 
            this.btnQuery.BackColor = System.Drawing.Color.SlateGray;
            this.btnQuery.Cursor = Cursors.Hand;
            this.btnQuery.FlatStyle = FlatStyle.Flat;
            this.btnQuery.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnQuery.ForeColor = System.Drawing.Color.White;
            this.btnQuery.Location = new System.Drawing.Point(353, 96);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(223, 27);
            this.btnQuery.TabIndex = 90;
            this.btnQuery.Text = "Apply filter";
            this.btnQuery.UseVisualStyleBackColor = false;
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            // 
            // txtPatientName
            // 
            this.txtPatientName.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPatientName.Location = new System.Drawing.Point(124, 8);
            this.txtPatientName.Name = "txtPatientName";
            this.txtPatientName.Size = new System.Drawing.Size(213, 22);
            this.txtPatientName.TabIndex = 56;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.FromArgb(189, 203, 220);
            this.label7.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(343, 13);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(75, 14);
            this.label7.TabIndex = 77;
            this.label7.Text = "Patient ID:";
            // 
            // checkDateExact
            // 
            this.checkDateExact.AutoSize = true;
            this.checkDateExact.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkDateExact.Location = new System.Drawing.Point(227, 72);
            this.checkDateExact.Name = "checkDateExact";
            this.checkDateExact.Size = new System.Drawing.Size(15, 14);
            this.checkDateExact.TabIndex = 69;
            this.checkDateExact.UseVisualStyleBackColor = true;
            // 
            // checkDateFrom
            // 
            this.checkDateFrom.AutoSize = true;
            this.checkDateFrom.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkDateFrom.Location = new System.Drawing.Point(400, 72);
            this.checkDateFrom.Name = "checkDateFrom";
            this.checkDateFrom.Size = new System.Drawing.Size(15, 14);
            this.checkDateFrom.TabIndex = 69;
            this.checkDateFrom.UseVisualStyleBackColor = true;
            // 
            // checkDateTo
            // 
            this.checkDateTo.AutoSize = true;
            this.checkDateTo.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkDateTo.Location = new System.Drawing.Point(563, 72);
            this.checkDateTo.Name = "checkDateTo";
            this.checkDateTo.Size = new System.Drawing.Size(15, 14);
            this.checkDateTo.TabIndex = 68;
            this.checkDateTo.UseVisualStyleBackColor = true;
            // 
            // dateEndDate
            // 
            this.dateEndDate.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateEndDate.Format = DateTimePickerFormat.Short;
            this.dateEndDate.Location = new System.Drawing.Point(460, 68);
            this.dateEndDate.Name = "dateEndDate";
            this.dateEndDate.Size = new System.Drawing.Size(100, 22);
            this.dateEndDate.TabIndex = 67;
            // 
            // dateExact
            // 
            this.dateExact.CustomFormat = "dd/MM/yyyy hh:mm:ss";
            this.dateExact.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateExact.Format = DateTimePickerFormat.Short;
            this.dateExact.Location = new System.Drawing.Point(125, 68);
            this.dateExact.Name = "dateExact";
            this.dateExact.Size = new System.Drawing.Size(100, 22);
            this.dateExact.TabIndex = 67;
            // 
            // dateStartDate
            // 
            this.dateStartDate.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateStartDate.Format = DateTimePickerFormat.Short;
            this.dateStartDate.Location = new System.Drawing.Point(298, 68);
            this.dateStartDate.Name = "dateStartDate";
            this.dateStartDate.Size = new System.Drawing.Size(100, 22);
            this.dateStartDate.TabIndex = 67;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.FromArgb(189, 203, 220);
            this.label11.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(8, 72);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(118, 14);
            this.label11.TabIndex = 59;
            this.label11.Text = "Exact study date:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.FromArgb(189, 203, 220);
            this.label10.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(433, 72);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(26, 14);
            this.label10.TabIndex = 59;
            this.label10.Text = "To:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.FromArgb(189, 203, 220);
            this.label6.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(256, 72);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(43, 14);
            this.label6.TabIndex = 59;
            this.label6.Text = "From:";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(189, 203, 220);
            this.label2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(28, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 18);
            this.label2.TabIndex = 57;
            this.label2.Text = "Patient name:";
            // 
            // LocalArchive
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(189, 203, 220);
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(919, 494);
            this.Controls.Add(this.pnlAdvanced);
            this.Controls.Add(this.lblPages);
            this.Controls.Add(this.btnNextPage);
            this.Controls.Add(this.btnPrevPage);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnExportFiles);
            this.Controls.Add(this.btnClearAll);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.dgv);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "LocalArchive";
            this.ShowInTaskbar = false;
            this.Text = "Local Archive";
            this.Shown += new EventHandler(this.LocalArchive_Shown);
            this.DragDrop += new DragEventHandler(this.DICOMDIR_DragDrop);
            this.DragEnter += new DragEventHandler(this.DICOMDIR_DragEnter);
            this.Resize += new EventHandler(this.LocalArchive_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.pnlAdvanced.ResumeLayout(false);
            this.pnlSrchParams.ResumeLayout(false);
            this.pnlSrchParams.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
