/*
 * Shows a modality worklist inside a wizard and turns the chosen entry into the current scheduled
 * procedure. On load, and on each Search click, a query object is built from the filter controls
 * and config, then run on a background task. Each record it reports is marshalled to the UI
 * thread, appended to RecordsList and rebound to the grid. Grid rows map to RecordsList by
 * position, and SelectedQueryResult relies on that. Next copies the selected entry into a
 * ProcedureInfo and hands it to the parent, and the context menu copies, prints or opens the
 * selected entry's text in Notepad.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Diagnostics;

using rzdcxLib;
using DICOMCommon;

using DICOMIZER.Properties;

#endregion

namespace DICOMIZER
{
    /// <summary>
    /// Acts as one wizard step: the parent calls Back, Next and GetMainCaption, and the form calls
    /// back into the parent for template checks, navigation and file drops.
    /// </summary>
    public class ModalityWorkListForm : Form, IWizardForm
    {
        /// <summary>
        /// Whether the filter panel is shown full height; toggled only by clicking its caption.
        /// </summary>
        private bool _AdvancedExpanded;
        private readonly BindingSource bsRP = new BindingSource();
        /// <summary>
        /// When null the form runs standalone: Back closes it, and Next and drag-drop do nothing
        /// beyond building the procedure.
        /// </summary>
        private StartForm _parForm = null; // parent 
        private IContainer components = null;

        private System.Windows.Forms.DataGridView dgvRP;
        private Button btnRunQuery;
        private Label label1;
        private ToolTip tt;
        private Panel pnlAdvanced;
        private Panel pnlMain;
        private Panel pnlAdvOptions;
        private ComboBox comboBoxModality;
        private Label label7;
        private CheckBox checkDateFrom;
        private CheckBox checkDateTo;
        private DateTimePicker dateEndDate;
        private DateTimePicker dateStartDate;
        private Label label10;
        private Label label6;
        private Label label2;
        private TextBox StationNameEdit;
        private Label lblAdvancedCaption;
        private TextBox ReqProcIDEdit;
        private Label label9;
        private TextBox AccNoEdit;
        private Label label8;
        private TextBox PatIDEdit;
        private Label label5;
        private TextBox PatNameEdit;
        private Label label4;
        private Label label3;
        private Button btnClearQuery;
        private ContextMenuStrip contextMenuClipboard;
        private ToolStripMenuItem copyPatientInfoToCliboardToolStripMenuItem;
        private ToolStripMenuItem printPatientInfoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem copyFullInfoToClipboardToolStripMenuItem;
        private ToolStripMenuItem printFullInfoToolStripMenuItem;

        /// <summary>
        /// The grid's data source while results arrive. It is filled only on the UI thread, through
        /// DoUiStuff, so it is never touched by two threads at once.
        /// </summary>
        private List<MWQueryEntry> RecordsList;
        /// <summary>
        /// Set from the Cancel flag that came with the latest record.
        /// </summary>
        private bool _QueryCanceled = false;
        /// <summary>
        /// The most recent query; when a new one starts, the old one's result handler is detached
        /// and its ended callback no longer clears _queryTask.
        /// </summary>
        private MWQuery _MWQuery;
        private Task _queryTask;
        /// <summary>
        /// Entry picked by the last Next call that found a selection.
        /// </summary>
        private MWQueryEntry QE;
        PrintDocument printDoc;
        /// <summary>
        /// Lines of the text being printed, set by PrintInfo before Print and read by
        /// printDoc_PrintPage.
        /// </summary>
        string[] _Info;
        PrintDialog printDialog;
        Font printFont;
        private ToolStripMenuItem toNotepadToolStripMenuItem;
        private ToolStripMenuItem fullInfoToNotepadToolStripMenuItem;
        private DataGridViewTextBoxColumn clmName;
        private DataGridViewTextBoxColumn clmFirtsName;
        private DataGridViewTextBoxColumn clmID;
        private DataGridViewTextBoxColumn clmBirth;
        private DataGridViewTextBoxColumn clmSex;
        private DataGridViewTextBoxColumn clmAccessionNum;
        private DataGridViewTextBoxColumn clmRequestedProcedureDescription;
        private DataGridViewTextBoxColumn clmProcedureStartDate;
        private DataGridViewTextBoxColumn clmProcedureStartTime;
        private DataGridViewTextBoxColumn clmScheduledProcedureStepDescription;
        private DataGridViewTextBoxColumn clmModality;
        private DataGridViewTextBoxColumn clmStationName;
        private DataGridViewTextBoxColumn clmReferringPhysiciansName;

        public ModalityWorkListForm(StartForm parForm)
        {
            _parForm = parForm;

            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            InitializeComponent();
            _AdvancedExpanded = false;
            // 40 is the bottom of the caption label (9 + 31), so only the caption shows until it
            // is clicked.
            pnlAdvanced.Height = 40;
            RecordsList = new List<MWQueryEntry>();
            printFont = new Font("Arial", 10);
        }


        /// <summary>
        /// With a parent, the parent's ClearContainer(false) handles navigation; without one, the
        /// form simply closes.
        /// </summary>
        public void Back()
        {
            if (_parForm != null)
            {
                _parForm.ClearContainer(false);
            }
            else
            {
                this.Close();
            }
        }

        public void Next()
        {
            // If the parent reports a template problem, nothing is built and the wizard stays on
            // this screen. Without a parent there is no template to check.
            if (_parForm != null && !_parForm.CheckTemplate()) // do not open next form if template problem exists
            {
                return;
            }

            // Null when no row is selected, and then Next does nothing more.
            QE = SelectedQueryResult();
            if (QE != null)
            {
                var pi = new ProcedureInfo();
                pi.PatientInfo.Patient_ID = QE.PatientID;
                pi.PatientInfo.Patient_Name = QE.PatientName;
                // Birth date, study date and study time come from the Original* properties, not
                // from the properties the grid columns show.
                pi.PatientInfo.PatientBirthDate = QE.OriginalPatientBirthDate;
                pi.PatientInfo.PatientSex = QE.PatientSex;
                pi.AccNo = QE.AccessionNumber;
                pi.StudyInstanceUID = QE.StudyUID;
                // An entry without a study UID gets a new one from the DICOM library, so the
                // procedure always has one.
                if (pi.StudyInstanceUID == null || pi.StudyInstanceUID == "")
                {
                    pi.StudyInstanceUID = new DCXUIDClass().CreateUID(UID_TYPE.UID_TYPE_STUDY);
                }
                pi.StudyDate = QE.OriginalProcedureStartDate;
                pi.StudyTime = QE.OriginalProcedureStartTime;
                pi.Modality = QE.Modality;
                pi.RequestedProcedureID = QE.RequestedProcedureID;
                pi.RequestedProcedureDescription = QE.RequestedProcedureDescription;
                pi.ScheduledProcedureStepID = QE.ScheduledProcedureStepID;
                pi.ScheduledProcedureStepDescription = QE.ScheduledProcedureStepDescription;
                pi.StationName = QE.StationName;
                pi.ReferringPhysiciansName = QE.ReferringPhysiciansName;

                // The procedure is stored globally for the following wizard steps. It gets the
                // MPPS flag, the same worklist host, port and AE titles as GetConnectionInfo
                // reads, the program's DICOM security settings and the Unicode flag.
                GlobalObjects.CurrentProcedure = new ScheduledProcedure(pi, Program.config.GetBooleanValue("AutomaticMPPS"),
                    GetConnectionInfo(), Program._DicomSecurity, Program.config.GetBooleanValue("UseUnicode"));

                    if (_parForm != null)
                    {
                        _parForm.OpenConvertForm();
                    }
            }
       }

         /// <summary>
         /// ShowCancel is always set to true for this step.
         /// </summary>
         public string GetMainCaption(ref bool ShowCancel)
         {
            ShowCancel = true;
            return "Modality Worklist";
         }

         /// <summary>
         /// Reads the worklist peer from config: called AE, calling AE, host, port and timeout.
         /// </summary>
         private NetConnectionInfo GetConnectionInfo()
         {
            var c = new NetConnectionInfo();
            c.CalledETitle = Program.config.GetStringValue("MWTargetAEEdit");
            c.CallingAETitle = Program.config.GetStringValue("MWLocalAEEdit");
            c.Host = Program.config.GetStringValue("MWHostEdit");
            c.Port = Program.config.GetUshortValue("MWPortEdit");
            c.Timeout = Program.config.GetIntegerValue("MWTimeout");
            return c;
         }
        private void CopyInfoToClipboard(bool FullInfo)
        {
            StringBuilder sb = GetInfoText(FullInfo, false);
            if (sb != null)
                Clipboard.SetText(sb.ToString());
        }

        /// <summary>
        /// Does nothing when no row is selected. Otherwise the text is split into lines for
        /// printDoc_PrintPage, and printing only happens after the user confirms the print dialog.
        /// </summary>
        private void PrintInfo(bool FullInfo)
        {
            StringBuilder sb = GetInfoText(FullInfo, true);
            if (sb != null)
            {
                _Info = sb.ToString().Split('\n');
                if (printDialog.ShowDialog() == DialogResult.OK)
                    printDoc.Print();
            }

        }

        /// <summary>
        /// Returns null when no row is selected. Basic info has 6 fields; FullInfo adds 9, for 15.
        /// ForPrint puts a blank line between fields, so basic print text is 6 + 5 = 11 lines and
        /// full print text 15 + 14 = 29 lines.
        /// </summary>
        private StringBuilder GetInfoText(bool FullInfo, bool ForPrint)
        {

            MWQueryEntry qe = SelectedQueryResult();
            if (qe != null)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("Patient Name: " + qe.PatientName);
                if (ForPrint)
                    sb.AppendLine("");
                sb.AppendLine("Patient ID: " + qe.PatientID);
                if (ForPrint)
                    sb.AppendLine("");
                sb.AppendLine("Patient Sex: " + qe.PatientSex);
                if (ForPrint)
                    sb.AppendLine("");
                sb.AppendLine("Patient Birth Date: " + qe.PatientBirthDate);
                if (ForPrint)
                    sb.AppendLine("");
                sb.AppendLine("Accession Number: " + qe.AccessionNumber);
                if (ForPrint)
                    sb.AppendLine("");
                sb.AppendLine("Referring Physician Name: " + qe.ReferringPhysiciansName);
                if (FullInfo)
                {
                    if (ForPrint)
                        sb.AppendLine("");
                    sb.AppendLine("Station Name: " + qe.StationName);
                    if (ForPrint)
                        sb.AppendLine("");
                    sb.AppendLine("Study Instance UID: " + qe.StudyUID);
                    if (ForPrint)
                        sb.AppendLine("");
                    sb.AppendLine("Modality: " + qe.Modality);
                    if (ForPrint)
                        sb.AppendLine("");
                    sb.AppendLine("Procedure Start Date: " + qe.ProcedureStartDate);
                    if (ForPrint)
                        sb.AppendLine("");
                    sb.AppendLine("Procedure Start Time: " + qe.ProcedureStartTime);
                    if (ForPrint)
                        sb.AppendLine("");
                    sb.AppendLine("Requested Procedure ID: " + qe.RequestedProcedureID);
                    if (ForPrint)
                        sb.AppendLine("");
                    sb.AppendLine("Requested Procedure Description: " + qe.RequestedProcedureDescription);
                    if (ForPrint)
                        sb.AppendLine("");
                    sb.AppendLine("Scheduled Procedure Step ID: " + qe.ScheduledProcedureStepID);
                    if (ForPrint)
                        sb.AppendLine("");
                    sb.AppendLine("Scheduled Procedure Step Description: " + qe.ScheduledProcedureStepDescription);
                }


                return sb;
            }
            else return null;
        }

        /// <summary>
        /// Returns the entry at the first selected row's index in the bound list, or null when the
        /// grid is unbound or nothing is selected. MultiSelect is off, so there is at most one
        /// selected row.
        /// </summary>
        private MWQueryEntry SelectedQueryResult()
        {
            MWQueryEntry qRez = null;
            if (dgvRP.DataSource != null && dgvRP.SelectedRows != null && dgvRP.SelectedRows.Count > 0)
            {
                int SelectedRowNumber = dgvRP.SelectedRows[0].Index;

                // Valid only while the grid shows RecordsList unsorted, which dgvRP_ColumnAdded
                // ensures.
                qRez = (dgvRP.DataSource as List<MWQueryEntry>)[SelectedRowNumber];
                return qRez;
            }
            else return qRez;
        }

        /// <summary>
        /// Without AdvancedFilter every filter stays empty except the station name, which is always
        /// taken from its box. The config flags for today only and this AE only are passed in both
        /// cases.
        /// </summary>
        private MWQuery BuildMWQuery(bool AdvancedFilter)
        {
            string DateRange = "";
            string PPStartTime = ""; 
            string Modality = "";
            string PatientID = "";
            string PatientName = "";
            string AccessionNumber = "";
            string RPID = "";
            if (AdvancedFilter)
            {
               // Both From and To check states go in with their dates, so an unchecked side leaves
               // that end of the range open as BuildDateTimeRange decides.
               DateRange = DCXFunctions.BuildDateTimeRange(false, System.DateTime.Now, checkDateFrom.Checked, dateStartDate.Value, checkDateTo.Checked, dateEndDate.Value, true);
               Modality = comboBoxModality.Text;
               PatientID = PatIDEdit.Text.Trim();
               PatientName = PatNameEdit.Text.Trim();
               AccessionNumber = AccNoEdit.Text.Trim();
               RPID = ReqProcIDEdit.Text.Trim();
            }

            return new MWQuery(StationNameEdit.Text, DateRange, PPStartTime, AdvancedFilter,
                Program.config.GetStringValue("TargetAEEdit"), Modality,
                Program.config.GetBooleanValue("MWForToday"), Program.config.GetBooleanValue("MWForThisAE"),
                Program.config.GetStringValue("MWLocalAEEdit"), PatientID, PatientName, AccessionNumber, RPID, Program.config.GetBooleanValue("UseUnicode"));
        }

        /// <summary>
        ///  runs a query in Background thread, and notifies the UI when a record is added to the list.
        /// </summary>
        private void StartMWQuery(bool AdvancedFilter)
        {
            // The grid is unbound before the list is cleared, so it never shows a list that is
            // changing under it.
            dgvRP.DataSource = null;
            RecordsList.Clear();
            _QueryCanceled = false;
            // A query that still runs is detached, so its later records do not reach the new list.
            if (_MWQuery != null)
                _MWQuery.MWQueryResultUpdatingHookHandler -= query_QueryResultUpdatingHandler;
            _MWQuery = BuildMWQuery(AdvancedFilter);
            _MWQuery.MWQueryResultUpdatingHookHandler += query_QueryResultUpdatingHandler;

            // The method returns at once; results come in through query_QueryResultUpdatingHandler
            // on the task's thread.
            _queryTask = Task.Factory.StartNew(() => RunQuery(_MWQuery));
        }


        /// <summary>
        /// Runs on the background task. Run blocks until the query ends, then OnQueryEnded reports
        /// back. The log path is relative, so it resolves against the current directory.
        /// </summary>
        private void RunQuery(MWQuery query)
        {
            OnQueryStarted();
            query.Run(Program.config.GetIntegerValue("MWTimeout"),Program.config.GetStringValue("MWLocalAEEdit"), Program.config.GetStringValue("MWTargetAEEdit"),
            Program.config.GetStringValue("MWHostEdit"), Program.config.GetUshortValue("MWPortEdit"), @"LastWorklistQuery1.log", Program.config.GetBooleanValue("MWUseTLS"), Program._DicomSecurity);
            OnQueryEnded(query);
        }

        private void OnQueryStarted()
        {
        }

        private void OnQueryEnded(MWQuery query)
        {
            DoUiStuff(() =>
            {
                if (query.WasCanceled())
                    MessageBox.Show("Query Canceled");
                // Clearing the task reference marks that no query is running any more; a query
                // that a newer one replaced leaves it to that one.
                if (query == _MWQuery)
                    _queryTask = null;
            });
        }

        /// <summary>
        /// Runs the action on the UI thread, through Invoke when called from another thread. Any
        /// exception, including one from Invoke after the form is gone, is discarded so it never
        /// reaches the worker thread.
        /// </summary>
        private void DoUiStuff(System.Action action)
        {
            try
            {
                if (InvokeRequired)
                    Invoke(new MethodInvoker(action));
                else
                    action();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A null record signals a server error and carries its message; any other record is a new
        /// result.
        /// </summary>
        private void query_QueryResultUpdatingHandler(MWQueryEntry newRec, bool Cancel, string ErrMess)
        {
            // called background thread
            DoUiStuff(() =>
            {
                if (newRec != null)
                {
                    RecordsList.Add(newRec);
                    _QueryCanceled = Cancel;
                    // List<T> raises no change events, so setting DataSource to null and back is
                    // what makes the grid pick up the new row count.
                    dgvRP.DataSource = null;
                    // Keeps the grid to the designer's columns instead of one per MWQueryEntry
                    // property.
                    dgvRP.AutoGenerateColumns = false;

                    dgvRP.DataSource = RecordsList;
                }
                else
                {
                    MessageBox.Show("Server error!!!\r\n" + ErrMess);
                }
            });
        }

        private void printDoc_PrintPage(Object sender, PrintPageEventArgs e)
        {
            float yPos = 0f;
            int count = 0;

            float leftMargin = e.MarginBounds.Left;
            float topMargin = e.MarginBounds.Top;
            string line = null;

            float linesPerPage = e.MarginBounds.Height / printFont.GetHeight(e.Graphics);
            while (count < _Info.Length && count < linesPerPage)
            {
                line = _Info[count];
                yPos = topMargin + (count * printFont.GetHeight(e.Graphics));
                e.Graphics.DrawString(line, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                count++;
            }

        }

        /// <summary>
        /// Writes the basic info to a fixed file in the user's documents folder, overwriting any
        /// earlier one, and opens it in Notepad.
        /// </summary>
        private void toNotepadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "MODALIZERPLUSpatientinfoclipboard.txt");
            File.WriteAllText(fileName, GetInfoText(false, false).ToString());
            Process.Start("Notepad.exe", fileName);
        }

        /// <summary>
        /// Same as the basic version, but with full info and a separate file name.
        /// </summary>
        private void fullInfoToNotepadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "MODALIZERPLUSfullinfoclipboard.txt");
            File.WriteAllText(fileName, GetInfoText(true, false).ToString());
            Process.Start("Notepad.exe", fileName);
        }

        /// <summary>
        /// The end date picker is usable only while its box is checked.
        /// </summary>
        private void checkDateTo_CheckedChanged(object sender, EventArgs e)
        {
            if (checkDateTo.Checked)
            {
                dateEndDate.Enabled = true;
            }
            else
                dateEndDate.Enabled = false;
        }

        /// <summary>
        /// The start date picker is usable only while its box is checked.
        /// </summary>
        private void checkDateFrom_CheckedChanged(object sender, EventArgs e)
        {
            if (checkDateFrom.Checked)
            {
                dateStartDate.Enabled = true;
            }
            else
                dateStartDate.Enabled = false;
        }
        
        /// <summary>
        /// Double-clicking the grid does the same as the wizard's Next.
        /// </summary>
        private void dgvRP_DoubleClick(object sender, EventArgs e)
        {
            Next();
        }

        /// <summary>
        /// Search always uses the advanced filter values, even while the panel is collapsed.
        /// </summary>
        private void btnRunQuery_Click(object sender, EventArgs e)
        {
                StartMWQuery(true);
                if (dgvRP.Rows.Count > 0)
                {
                    dgvRP.ClearSelection();
                    dgvRP.CurrentCell = null;
                }
        }

        private void lblAdvancedCaption_Click(object sender, EventArgs e)
        {
            _AdvancedExpanded = !_AdvancedExpanded;
            if (_AdvancedExpanded)
            {
                lblAdvancedCaption.Image = Resources.Collapse;
                // Down to the options panel's bottom (39 + 210 = 249 in designer units; more where
                // the form is scaled to a larger font, as under Mono).
                pnlAdvanced.Height = pnlAdvOptions.Bottom + 1;
            }
            else
            {
                lblAdvancedCaption.Image = Resources.Expand;
                pnlAdvanced.Height = 40;
            }
        }

        /// <summary>
        /// The first query runs with no filters as soon as the form loads.
        /// </summary>
        private void ModalityWorkListForm_Load(object sender, EventArgs e)
        {
            StartMWQuery(false);
        }

        /// <summary>
        /// Binding selects the first row by default. Clearing it means Next picks nothing until the
        /// user chooses a row.
        /// </summary>
        private void ModalityWorkListForm_Shown(object sender, EventArgs e)
        {
            if (dgvRP.Rows.Count > 0)
            {
                dgvRP.ClearSelection();
                dgvRP.CurrentCell = null;
            }
        }

        private void dgvRP_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            // Columns are never sortable, so a row's index always matches its position in
            // RecordsList. SelectedQueryResult depends on this.
            e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// Only file drops are accepted, and as a copy.
        /// </summary>
        private void ModalityWorkListForm_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Dropped file paths go to the parent; without a parent the drop is ignored.
        /// </summary>
        private void ModalityWorkListForm_DragDrop(object sender, DragEventArgs e)
        {
            if (_parForm != null)
            {
                _parForm.HandleDragDrop((Array)e.Data.GetData(DataFormats.FileDrop));
            }
        }

        /// <summary>
        /// Resets the filters but does not run a query. Unchecking the date boxes disables both
        /// pickers through their CheckedChanged handlers.
        /// </summary>
        private void btnClearQuery_Click(object sender, EventArgs e)
        {
            PatNameEdit.Text = "";
            PatIDEdit.Text = "";
            AccNoEdit.Text = "";
            ReqProcIDEdit.Text = "";
            StationNameEdit.Text = "";
            comboBoxModality.SelectedIndex = -1;
            // A typed modality stays in the box under Mono when no item was selected.
            comboBoxModality.Text = "";
            checkDateFrom.Checked = false;
            checkDateTo.Checked = false;
            dateStartDate.Value = System.DateTime.Now;
            dateEndDate.Value = System.DateTime.Now;
        }

        private void copyPatientInfoToCliboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopyInfoToClipboard(false);
        }

        private void copyFullInfoToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopyInfoToClipboard(true);
        }

        private void printPatientInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintInfo(false);
        }

        private void printFullInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintInfo(true);
        }

        /// <summary>
        /// A right-click first selects the row under the pointer, so the menu items act on it. The
        /// header row and column have index -1 and are ignored. e.X and e.Y are relative to the
        /// cell, so the cell rectangle's origin is added to place the menu in grid coordinates.
        /// </summary>
        private void dgvRP_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                dgvRP.Rows[e.RowIndex].Selected = true;
                Rectangle cellDisplayRectangle = dgvRP.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                contextMenuClipboard.Show((Control)sender, cellDisplayRectangle.Left + e.X, cellDisplayRectangle.Top + e.Y);
            }
        }

        private void dgvRP_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+C copies the full info, and the key is marked handled so the keystroke goes no
            // further.
            if (e.Control && e.KeyCode == Keys.C)
            {
                CopyInfoToClipboard(true);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns the tooltip and the context menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The grid is read-only, single-select and full-row-select, and each
        /// column binds to an MWQueryEntry property through DataPropertyName. pnlMain is added
        /// before pnlAdvanced, so the top-docked filter panel is laid out first and the main panel
        /// fills what is left. Layout is suspended until all properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            this.dgvRP = new DataGridView();
            this.btnRunQuery = new Button();
            this.label1 = new Label();
            this.tt = new ToolTip(this.components);
            this.pnlAdvanced = new Panel();
            this.lblAdvancedCaption = new Label();
            this.pnlAdvOptions = new Panel();
            this.AccNoEdit = new TextBox();
            this.ReqProcIDEdit = new TextBox();
            this.PatIDEdit = new TextBox();
            this.PatNameEdit = new TextBox();
            this.StationNameEdit = new TextBox();
            this.comboBoxModality = new ComboBox();
            this.label9 = new Label();
            this.label8 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.btnClearQuery = new Button();
            this.label7 = new Label();
            this.checkDateFrom = new CheckBox();
            this.checkDateTo = new CheckBox();
            this.dateEndDate = new DateTimePicker();
            this.dateStartDate = new DateTimePicker();
            this.label10 = new Label();
            this.label6 = new Label();
            this.label2 = new Label();
            this.pnlMain = new Panel();
            this.contextMenuClipboard = new ContextMenuStrip(this.components);
            this.copyPatientInfoToCliboardToolStripMenuItem = new ToolStripMenuItem();
            this.printPatientInfoToolStripMenuItem = new ToolStripMenuItem();
            this.toNotepadToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.copyFullInfoToClipboardToolStripMenuItem = new ToolStripMenuItem();
            this.printFullInfoToolStripMenuItem = new ToolStripMenuItem();
            this.fullInfoToNotepadToolStripMenuItem = new ToolStripMenuItem();
            this.printDoc = new PrintDocument();
            this.printDialog = new PrintDialog();
            this.clmName = new DataGridViewTextBoxColumn();
            this.clmFirtsName = new DataGridViewTextBoxColumn();
            this.clmID = new DataGridViewTextBoxColumn();
            this.clmBirth = new DataGridViewTextBoxColumn();
            this.clmSex = new DataGridViewTextBoxColumn();
            this.clmAccessionNum = new DataGridViewTextBoxColumn();
            this.clmRequestedProcedureDescription = new DataGridViewTextBoxColumn();
            this.clmProcedureStartDate = new DataGridViewTextBoxColumn();
            this.clmProcedureStartTime = new DataGridViewTextBoxColumn();
            this.clmScheduledProcedureStepDescription = new DataGridViewTextBoxColumn();
            this.clmModality = new DataGridViewTextBoxColumn();
            this.clmStationName = new DataGridViewTextBoxColumn();
            this.clmReferringPhysiciansName = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.dgvRP)).BeginInit();
            this.pnlAdvanced.SuspendLayout();
            this.pnlAdvOptions.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.contextMenuClipboard.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvRP
            // 
            this.dgvRP.AllowUserToAddRows = false;
            this.dgvRP.AllowUserToDeleteRows = false;
            this.dgvRP.AllowUserToResizeRows = false;
            alternatingStyle.BackColor = Color.WhiteSmoke;
            alternatingStyle.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            alternatingStyle.ForeColor = Color.Black;
            alternatingStyle.SelectionBackColor = Color.FromArgb(255, 204, 102);
            alternatingStyle.SelectionForeColor = Color.Black;
            this.dgvRP.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.dgvRP.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvRP.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvRP.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvRP.BackgroundColor = Color.White;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dgvRP.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvRP.ColumnHeadersHeight = 50;
            this.dgvRP.Columns.AddRange(new DataGridViewColumn[] {
                this.clmName,
                this.clmFirtsName,
                this.clmID,
                this.clmBirth,
                this.clmSex,
                this.clmAccessionNum,
                this.clmRequestedProcedureDescription,
                this.clmProcedureStartDate,
                this.clmProcedureStartTime,
                this.clmScheduledProcedureStepDescription,
                this.clmModality,
                this.clmStationName,
                this.clmReferringPhysiciansName});
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = Color.White;
            cellStyle.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            cellStyle.ForeColor = Color.Black;
            cellStyle.SelectionBackColor = Color.FromArgb(255, 204, 102);
            cellStyle.SelectionForeColor = Color.Black;
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.dgvRP.DefaultCellStyle = cellStyle;
            this.dgvRP.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dgvRP.Location = new Point(12, 37);
            this.dgvRP.MultiSelect = false;
            this.dgvRP.Name = "dgvRP";
            this.dgvRP.ReadOnly = true;
            this.dgvRP.RowHeadersVisible = false;
            this.dgvRP.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvRP.Size = new Size(709, 189);
            this.dgvRP.TabIndex = 79;
            this.dgvRP.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dgvRP_CellMouseClick);
            this.dgvRP.ColumnAdded += new DataGridViewColumnEventHandler(this.dgvRP_ColumnAdded);
            this.dgvRP.DoubleClick += new EventHandler(this.dgvRP_DoubleClick);
            this.dgvRP.KeyDown += new KeyEventHandler(this.dgvRP_KeyDown);
            // 
            // btnRunQuery
            // 
            this.btnRunQuery.BackColor = Color.SlateGray;
            this.btnRunQuery.Cursor = Cursors.Hand;
            this.btnRunQuery.FlatStyle = FlatStyle.Flat;
            this.btnRunQuery.Font = new Font("Verdana", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.btnRunQuery.ForeColor = Color.White;
            this.btnRunQuery.Location = new Point(406, 183);
            this.btnRunQuery.Name = "btnRunQuery";
            this.btnRunQuery.Size = new Size(120, 27);
            this.btnRunQuery.TabIndex = 12;
            this.btnRunQuery.Text = "Search";
            this.btnRunQuery.UseVisualStyleBackColor = false;
            this.btnRunQuery.Click += new EventHandler(this.btnRunQuery_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.FromArgb(189, 203, 220);
            this.label1.Font = new Font("Verdana", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(9, 13);
            this.label1.Name = "label1";
            this.label1.Size = new Size(531, 14);
            this.label1.TabIndex = 91;
            this.label1.Text = "Patients list (double-click on the row or select row in the grid and click \"Next\")";
            // 
            // tt
            // 
            this.tt.AutoPopDelay = 20000;
            this.tt.InitialDelay = 500;
            this.tt.ReshowDelay = 100;
            // 
            // pnlAdvanced
            // 
            this.pnlAdvanced.BackColor = Color.FromArgb(189, 203, 220);
            this.pnlAdvanced.Controls.Add(this.lblAdvancedCaption);
            this.pnlAdvanced.Controls.Add(this.pnlAdvOptions);
            this.pnlAdvanced.Dock = DockStyle.Top;
            this.pnlAdvanced.Location = new Point(0, 0);
            this.pnlAdvanced.Name = "pnlAdvanced";
            this.pnlAdvanced.Size = new Size(733, 250);
            this.pnlAdvanced.TabIndex = 92;
            // 
            // lblAdvancedCaption
            // 
            this.lblAdvancedCaption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblAdvancedCaption.BackColor = Color.White;
            this.lblAdvancedCaption.BorderStyle = BorderStyle.FixedSingle;
            this.lblAdvancedCaption.Cursor = Cursors.Hand;
            this.lblAdvancedCaption.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.lblAdvancedCaption.ForeColor = Color.Black;
            this.lblAdvancedCaption.Image = Resources.Expand;
            this.lblAdvancedCaption.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblAdvancedCaption.Location = new Point(12, 9);
            this.lblAdvancedCaption.Name = "lblAdvancedCaption";
            this.lblAdvancedCaption.Size = new Size(709, 31);
            this.lblAdvancedCaption.TabIndex = 92;
            this.lblAdvancedCaption.Text = "    Advanced Filter";
            this.lblAdvancedCaption.TextAlign = ContentAlignment.MiddleLeft;
            this.lblAdvancedCaption.Click += new EventHandler(this.lblAdvancedCaption_Click);
            // 
            // pnlAdvOptions
            // 
            this.pnlAdvOptions.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlAdvOptions.BackColor = Color.FromArgb(189, 203, 220);
            this.pnlAdvOptions.Controls.Add(this.AccNoEdit);
            this.pnlAdvOptions.Controls.Add(this.ReqProcIDEdit);
            this.pnlAdvOptions.Controls.Add(this.PatIDEdit);
            this.pnlAdvOptions.Controls.Add(this.PatNameEdit);
            this.pnlAdvOptions.Controls.Add(this.StationNameEdit);
            this.pnlAdvOptions.Controls.Add(this.comboBoxModality);
            this.pnlAdvOptions.Controls.Add(this.label9);
            this.pnlAdvOptions.Controls.Add(this.label8);
            this.pnlAdvOptions.Controls.Add(this.label5);
            this.pnlAdvOptions.Controls.Add(this.label4);
            this.pnlAdvOptions.Controls.Add(this.label3);
            this.pnlAdvOptions.Controls.Add(this.btnClearQuery);
            this.pnlAdvOptions.Controls.Add(this.btnRunQuery);
            this.pnlAdvOptions.Controls.Add(this.label7);
            this.pnlAdvOptions.Controls.Add(this.checkDateFrom);
            this.pnlAdvOptions.Controls.Add(this.checkDateTo);
            this.pnlAdvOptions.Controls.Add(this.dateEndDate);
            this.pnlAdvOptions.Controls.Add(this.dateStartDate);
            this.pnlAdvOptions.Controls.Add(this.label10);
            this.pnlAdvOptions.Controls.Add(this.label6);
            this.pnlAdvOptions.Controls.Add(this.label2);
            this.pnlAdvOptions.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.pnlAdvOptions.Location = new Point(12, 39);
            this.pnlAdvOptions.Name = "pnlAdvOptions";
            this.pnlAdvOptions.Size = new Size(709, 210);
            this.pnlAdvOptions.TabIndex = 91;
            // 
            // AccNoEdit
            // 
            this.AccNoEdit.Location = new Point(181, 54);
            this.AccNoEdit.Name = "AccNoEdit";
            this.AccNoEdit.Size = new Size(345, 22);
            this.AccNoEdit.TabIndex = 3;
            // 
            // ReqProcIDEdit
            // 
            this.ReqProcIDEdit.Location = new Point(181, 79);
            this.ReqProcIDEdit.Name = "ReqProcIDEdit";
            this.ReqProcIDEdit.Size = new Size(345, 22);
            this.ReqProcIDEdit.TabIndex = 4;
            // 
            // PatIDEdit
            // 
            this.PatIDEdit.Location = new Point(181, 29);
            this.PatIDEdit.Name = "PatIDEdit";
            this.PatIDEdit.Size = new Size(345, 22);
            this.PatIDEdit.TabIndex = 2;
            // 
            // PatNameEdit
            // 
            this.PatNameEdit.Location = new Point(181, 4);
            this.PatNameEdit.Name = "PatNameEdit";
            this.PatNameEdit.Size = new Size(345, 22);
            this.PatNameEdit.TabIndex = 1;
            // 
            // StationNameEdit
            // 
            this.StationNameEdit.Location = new Point(181, 104);
            this.StationNameEdit.Name = "StationNameEdit";
            this.StationNameEdit.Size = new Size(345, 22);
            this.StationNameEdit.TabIndex = 5;
            // 
            // comboBoxModality
            // 
            this.comboBoxModality.FormattingEnabled = true;
            this.comboBoxModality.Items.AddRange(new object[] {
                "CR",
                "US",
                "MR",
                "CT",
                "XA"});
            this.comboBoxModality.Location = new Point(181, 129);
            this.comboBoxModality.Name = "comboBoxModality";
            this.comboBoxModality.Size = new Size(345, 22);
            this.comboBoxModality.TabIndex = 6;
            // 
            // label9
            // 
            this.label9.BackColor = Color.FromArgb(189, 203, 220);
            this.label9.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = Color.Black;
            this.label9.Location = new Point(4, 82);
            this.label9.Name = "label9";
            this.label9.Size = new Size(176, 17);
            this.label9.TabIndex = 100;
            this.label9.Text = "Requested Procedure ID:";
            // 
            // label8
            // 
            this.label8.BackColor = Color.FromArgb(189, 203, 220);
            this.label8.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = Color.Black;
            this.label8.Location = new Point(4, 57);
            this.label8.Name = "label8";
            this.label8.Size = new Size(176, 17);
            this.label8.TabIndex = 98;
            this.label8.Text = "Accession #:";
            // 
            // label5
            // 
            this.label5.BackColor = Color.FromArgb(189, 203, 220);
            this.label5.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = Color.Black;
            this.label5.Location = new Point(4, 32);
            this.label5.Name = "label5";
            this.label5.Size = new Size(176, 17);
            this.label5.TabIndex = 96;
            this.label5.Text = "Patient ID:";
            // 
            // label4
            // 
            this.label4.BackColor = Color.FromArgb(189, 203, 220);
            this.label4.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(4, 7);
            this.label4.Name = "label4";
            this.label4.Size = new Size(176, 17);
            this.label4.TabIndex = 94;
            this.label4.Text = "Patient Name:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.FromArgb(189, 203, 220);
            this.label3.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(4, 158);
            this.label3.Name = "label3";
            this.label3.Size = new Size(208, 14);
            this.label3.TabIndex = 92;
            this.label3.Text = "Sheduled Procedure Start Date:";
            // 
            // btnClearQuery
            // 
            this.btnClearQuery.BackColor = Color.SlateGray;
            this.btnClearQuery.Cursor = Cursors.Hand;
            this.btnClearQuery.FlatStyle = FlatStyle.Flat;
            this.btnClearQuery.Font = new Font("Verdana", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.btnClearQuery.ForeColor = Color.White;
            this.btnClearQuery.Location = new Point(274, 183);
            this.btnClearQuery.Name = "btnClearQuery";
            this.btnClearQuery.Size = new Size(120, 27);
            this.btnClearQuery.TabIndex = 11;
            this.btnClearQuery.Text = "Clear";
            this.btnClearQuery.UseVisualStyleBackColor = false;
            this.btnClearQuery.Click += new EventHandler(this.btnClearQuery_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = Color.FromArgb(189, 203, 220);
            this.label7.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.label7.ForeColor = Color.Black;
            this.label7.Location = new Point(4, 133);
            this.label7.Name = "label7";
            this.label7.Size = new Size(64, 14);
            this.label7.TabIndex = 77;
            this.label7.Text = "Modality:";
            // 
            // checkDateFrom
            // 
            this.checkDateFrom.AutoSize = true;
            this.checkDateFrom.Location = new Point(216, 158);
            this.checkDateFrom.Name = "checkDateFrom";
            this.checkDateFrom.Size = new Size(15, 14);
            this.checkDateFrom.TabIndex = 7;
            this.checkDateFrom.UseVisualStyleBackColor = true;
            this.checkDateFrom.CheckedChanged += new EventHandler(this.checkDateFrom_CheckedChanged);
            // 
            // checkDateTo
            // 
            this.checkDateTo.AutoSize = true;
            this.checkDateTo.Location = new Point(383, 158);
            this.checkDateTo.Name = "checkDateTo";
            this.checkDateTo.Size = new Size(15, 14);
            this.checkDateTo.TabIndex = 9;
            this.checkDateTo.UseVisualStyleBackColor = true;
            this.checkDateTo.CheckedChanged += new EventHandler(this.checkDateTo_CheckedChanged);
            // 
            // dateEndDate
            // 
            this.dateEndDate.Enabled = false;
            this.dateEndDate.Format = DateTimePickerFormat.Short;
            this.dateEndDate.Location = new Point(424, 154);
            this.dateEndDate.Name = "dateEndDate";
            this.dateEndDate.Size = new Size(102, 22);
            this.dateEndDate.TabIndex = 10;
            // 
            // dateStartDate
            // 
            this.dateStartDate.Enabled = false;
            this.dateStartDate.Format = DateTimePickerFormat.Short;
            this.dateStartDate.Location = new Point(274, 154);
            this.dateStartDate.Name = "dateStartDate";
            this.dateStartDate.Size = new Size(101, 22);
            this.dateStartDate.TabIndex = 8;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = Color.FromArgb(189, 203, 220);
            this.label10.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = Color.Black;
            this.label10.Location = new Point(397, 158);
            this.label10.Name = "label10";
            this.label10.Size = new Size(26, 14);
            this.label10.TabIndex = 59;
            this.label10.Text = "To:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = Color.FromArgb(189, 203, 220);
            this.label6.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = Color.Black;
            this.label6.Location = new Point(231, 158);
            this.label6.Name = "label6";
            this.label6.Size = new Size(43, 14);
            this.label6.TabIndex = 59;
            this.label6.Text = "From:";
            // 
            // label2
            // 
            this.label2.BackColor = Color.FromArgb(189, 203, 220);
            this.label2.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(4, 107);
            this.label2.Name = "label2";
            this.label2.Size = new Size(176, 17);
            this.label2.TabIndex = 57;
            this.label2.Text = "Scheduled Station AE Title:";
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = Color.FromArgb(189, 203, 220);
            this.pnlMain.Controls.Add(this.dgvRP);
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new Point(0, 250);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new Size(733, 236);
            this.pnlMain.TabIndex = 93;
            // 
            // contextMenuClipboard
            // 
            this.contextMenuClipboard.Items.AddRange(new ToolStripItem[] {
                this.copyPatientInfoToCliboardToolStripMenuItem,
                this.printPatientInfoToolStripMenuItem,
                this.toNotepadToolStripMenuItem,
                this.toolStripSeparator1,
                this.copyFullInfoToClipboardToolStripMenuItem,
                this.printFullInfoToolStripMenuItem,
                this.fullInfoToNotepadToolStripMenuItem});
            this.contextMenuClipboard.Name = "contextMenuClipboard";
            this.contextMenuClipboard.ShowItemToolTips = false;
            this.contextMenuClipboard.Size = new Size(285, 154);
            // 
            // copyPatientInfoToCliboardToolStripMenuItem
            // 
            this.copyPatientInfoToCliboardToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.copyPatientInfoToCliboardToolStripMenuItem.Name = "copyPatientInfoToCliboardToolStripMenuItem";
            this.copyPatientInfoToCliboardToolStripMenuItem.Size = new Size(284, 24);
            this.copyPatientInfoToCliboardToolStripMenuItem.Text = "Copy Patient Info to Cliboard";
            this.copyPatientInfoToCliboardToolStripMenuItem.Click += new EventHandler(this.copyPatientInfoToCliboardToolStripMenuItem_Click);
            // 
            // printPatientInfoToolStripMenuItem
            // 
            this.printPatientInfoToolStripMenuItem.Name = "printPatientInfoToolStripMenuItem";
            this.printPatientInfoToolStripMenuItem.Size = new Size(284, 24);
            this.printPatientInfoToolStripMenuItem.Text = "Print Patient Info";
            this.printPatientInfoToolStripMenuItem.Click += new EventHandler(this.printPatientInfoToolStripMenuItem_Click);
            // 
            // toNotepadToolStripMenuItem
            // 
            this.toNotepadToolStripMenuItem.Name = "toNotepadToolStripMenuItem";
            this.toNotepadToolStripMenuItem.Size = new Size(284, 24);
            this.toNotepadToolStripMenuItem.Text = "Patient Info to Notepad";
            this.toNotepadToolStripMenuItem.Click += new EventHandler(this.toNotepadToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(281, 6);
            // 
            // copyFullInfoToClipboardToolStripMenuItem
            // 
            this.copyFullInfoToClipboardToolStripMenuItem.Name = "copyFullInfoToClipboardToolStripMenuItem";
            this.copyFullInfoToClipboardToolStripMenuItem.Size = new Size(284, 24);
            this.copyFullInfoToClipboardToolStripMenuItem.Text = "Copy Full Info to Clipboard";
            this.copyFullInfoToClipboardToolStripMenuItem.Click += new EventHandler(this.copyFullInfoToClipboardToolStripMenuItem_Click);
            // 
            // printFullInfoToolStripMenuItem
            // 
            this.printFullInfoToolStripMenuItem.Name = "printFullInfoToolStripMenuItem";
            this.printFullInfoToolStripMenuItem.Size = new Size(284, 24);
            this.printFullInfoToolStripMenuItem.Text = "Print Full Info";
            this.printFullInfoToolStripMenuItem.Click += new EventHandler(this.printFullInfoToolStripMenuItem_Click);
            // 
            // fullInfoToNotepadToolStripMenuItem
            // 
            this.fullInfoToNotepadToolStripMenuItem.Name = "fullInfoToNotepadToolStripMenuItem";
            this.fullInfoToNotepadToolStripMenuItem.Size = new Size(284, 24);
            this.fullInfoToNotepadToolStripMenuItem.Text = "Full Info to Notepad";
            this.fullInfoToNotepadToolStripMenuItem.Click += new EventHandler(this.fullInfoToNotepadToolStripMenuItem_Click);
            // 
            // printDoc
            // 
            this.printDoc.PrintPage += new PrintPageEventHandler(this.printDoc_PrintPage);
            // 
            // printDialog
            // 
            this.printDialog.UseEXDialog = true;
            // 
            // clmName
            // 
            this.clmName.DataPropertyName = "LastName";
            this.clmName.HeaderText = "Last Name";
            this.clmName.Name = "clmName";
            this.clmName.ReadOnly = true;
            // 
            // clmFirtsName
            // 
            this.clmFirtsName.DataPropertyName = "FirstName";
            this.clmFirtsName.HeaderText = "First Name";
            this.clmFirtsName.Name = "clmFirtsName";
            this.clmFirtsName.ReadOnly = true;
            // 
            // clmID
            // 
            this.clmID.DataPropertyName = "PatientID";
            this.clmID.HeaderText = "Patient ID";
            this.clmID.Name = "clmID";
            this.clmID.ReadOnly = true;
            // 
            // clmBirth
            // 
            this.clmBirth.DataPropertyName = "PatientBirthDate";
            this.clmBirth.HeaderText = "Birth Date";
            this.clmBirth.Name = "clmBirth";
            this.clmBirth.ReadOnly = true;
            // 
            // clmSex
            // 
            this.clmSex.DataPropertyName = "PatientSex";
            this.clmSex.HeaderText = "Sex";
            this.clmSex.Name = "clmSex";
            this.clmSex.ReadOnly = true;
            // 
            // clmAccessionNum
            // 
            this.clmAccessionNum.DataPropertyName = "AccessionNumber";
            this.clmAccessionNum.HeaderText = "Accession#";
            this.clmAccessionNum.Name = "clmAccessionNum";
            this.clmAccessionNum.ReadOnly = true;
            // 
            // clmRequestedProcedureDescription
            // 
            this.clmRequestedProcedureDescription.DataPropertyName = "RequestedProcedureDescription";
            this.clmRequestedProcedureDescription.HeaderText = "Requested Procedure Description";
            this.clmRequestedProcedureDescription.Name = "clmRequestedProcedureDescription";
            this.clmRequestedProcedureDescription.ReadOnly = true;
            // 
            // clmProcedureStartDate
            // 
            this.clmProcedureStartDate.DataPropertyName = "ProcedureStartDate";
            this.clmProcedureStartDate.HeaderText = "Shed. Procedure Start Date";
            this.clmProcedureStartDate.Name = "clmProcedureStartDate";
            this.clmProcedureStartDate.ReadOnly = true;
            // 
            // clmProcedureStartTime
            // 
            this.clmProcedureStartTime.DataPropertyName = "ProcedureStartTime";
            this.clmProcedureStartTime.HeaderText = "Shed. Procedure Start Time";
            this.clmProcedureStartTime.Name = "clmProcedureStartTime";
            this.clmProcedureStartTime.ReadOnly = true;
            // 
            // clmScheduledProcedureStepDescription
            // 
            this.clmScheduledProcedureStepDescription.DataPropertyName = "ScheduledProcedureStepDescription";
            this.clmScheduledProcedureStepDescription.HeaderText = "Sched. Pr. Step Description";
            this.clmScheduledProcedureStepDescription.Name = "clmScheduledProcedureStepDescription";
            this.clmScheduledProcedureStepDescription.ReadOnly = true;
            // 
            // clmModality
            // 
            this.clmModality.DataPropertyName = "Modality";
            this.clmModality.HeaderText = "Modality";
            this.clmModality.Name = "clmModality";
            this.clmModality.ReadOnly = true;
            // 
            // clmStationName
            // 
            this.clmStationName.DataPropertyName = "StationName";
            this.clmStationName.HeaderText = "Station Name";
            this.clmStationName.Name = "clmStationName";
            this.clmStationName.ReadOnly = true;
            // 
            // clmReferringPhysiciansName
            // 
            this.clmReferringPhysiciansName.DataPropertyName = "ReferringPhysiciansName";
            this.clmReferringPhysiciansName.HeaderText = "Refer.Physician";
            this.clmReferringPhysiciansName.Name = "clmReferringPhysiciansName";
            this.clmReferringPhysiciansName.ReadOnly = true;
            // 
            // ModalityWorkListForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(189, 203, 220);
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(733, 486);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlAdvanced);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ModalityWorkListForm";
            this.ShowInTaskbar = false;
            this.Text = "ModalityWorkListForm";
            this.Load += new EventHandler(this.ModalityWorkListForm_Load);
            this.Shown += new EventHandler(this.ModalityWorkListForm_Shown);
            this.DragDrop += new DragEventHandler(this.ModalityWorkListForm_DragDrop);
            this.DragEnter += new DragEventHandler(this.ModalityWorkListForm_DragEnter);
            ((ISupportInitialize)(this.dgvRP)).EndInit();
            this.pnlAdvanced.ResumeLayout(false);
            this.pnlAdvOptions.ResumeLayout(false);
            this.pnlAdvOptions.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.contextMenuClipboard.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
