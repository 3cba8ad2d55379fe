/*
 * Main window that collects two source folders and a destination folder, then runs
 * MergerEngine.MergeHistoryFiles on a BackgroundWorker with the chosen options. Before each run it
 * resets the global tracer, applies the level picked in the combo box and subscribes to the new
 * handler. Trace lines then stream into the log box and are marshalled onto the UI thread.
 * IsProcessing disables the inputs while the worker runs and is cleared by the completion handler,
 * which reports success or the error. Afterwards the log box can be saved as plain text.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Torteria.MsnHistoryMerger.HistoryMerging;
using Torteria.MsnHistoryMerger.Tracing;

namespace Torteria.MsnHistoryMerger.WinForms
{
    public class frmMainForm : Form
    {
        private TextBox txtOrigin1;
        private Button btnBrowseOrigin1;
        private Label lblOrigin1;
        private Label lblMerged;
        private Button btnBrowseMerged;
        private TextBox txtMerged;
        private Label lblOrigin2;
        private Button btnBrowseOrigin2;
        private TextBox txtOrigin2;
        private FolderBrowserDialog dlgFolderBrowser;
        private Button btnMerge;
        private RichTextBox rtbTracer;
        private RichTextBox rtbAbout;
        private ToolTip prvToolTips;
        private CheckBox chxAddSingleFiles;
        private Label lblTraceLevel;
        private ComboBox cbxTraceLevel;
        private CheckBox chxDeleteMergingOnStart;
        private BackgroundWorker wrkFilesMerging;
        private CheckBox chbAddXslFile;
        private Button btnSaveLog;
        private SaveFileDialog dlgSaveFile;

        /// <summary>
        /// Backing field of IsProcessing; only the property setter should change it, so that the
        /// control states stay in step with it.
        /// </summary>
        private bool _isProcessing = false;
        private System.ComponentModel.IContainer components = null;

        public frmMainForm()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            FillTraceLevels();
            // Replaces the text set in InitializeComponent with the nearest existing ancestor of
            // the guessed history folder, or an empty string.
            txtOrigin1.Text = GetDefaultMsnHistoryFolder();
        }

        #region Indexer / Properties / Events

        public bool IsProcessing
        {
            get { return _isProcessing; }
            private set
            {
                // Only a real change touches the controls, so assigning the same value again does
                // nothing.
                if (_isProcessing != value)
                {
                    _isProcessing = value;
                    this.HandleGuiLocks(_isProcessing);
                }
            }
        }

        #endregion

        #region GUI Event Handlers

        private void btnBrowseOrigin1_Click(object sender, EventArgs e)
        {
            ShowFoldersBrowser(this.txtOrigin1);
        }

        private void btnBrowseOrigin2_Click(object sender, EventArgs e)
        {
            ShowFoldersBrowser(this.txtOrigin2);
        }

        private void btnBrowseMerged_Click(object sender, EventArgs e)
        {
            ShowFoldersBrowser(this.txtMerged);
        }

        private void rtbAbout_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                // Opens the clicked link with its default handler; a failure is shown in a message
                // box instead of propagating.
                Process.Start(e.LinkText);
            }
            catch (Exception ex)
            {
                ShowError("Failed to load link: " + e.LinkText, ex);
            }
        }

        private void btnMerge_Click(object sender, EventArgs e)
        {
            // A run already in progress is left alone; BackgroundWorker.RunWorkerAsync would throw
            // while the worker is busy.
            if (IsProcessing)
                return;

            // The confirmation only appears when purging is requested and the folder exists. The
            // purge itself is left to MergeHistoryFiles, which receives the checkbox state.
            if (chxDeleteMergingOnStart.Checked && Directory.Exists(txtMerged.Text))
            {
                string message = String.Format("About to delete all content from the merging folder:\r\n{0}\r\n\r\nPress OK to continue with the purging operation, or Cancel to cancel", txtMerged.Text);
                if (MessageBox.Show(message, "Purging merge folder", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    return;
                }
            }

            try
            {
                // Order matters: Reset drops the old handler so FilterLevel can be set without
                // throwing, and the next TraceHandler access builds a fresh handler at that level,
                // to which this form subscribes.
                GlobalTracer.Reset();
                // The combo box holds TraceLevel names, so parsing the selected text gives back
                // the enum value.
                GlobalTracer.FilterLevel = (TraceLevel)System.Enum.Parse(typeof(TraceLevel), (string)cbxTraceLevel.SelectedItem);
                GlobalTracer.TraceHandler.MessageSent += this.TraceHandler_MessageSent;
                rtbTracer.Clear();

                wrkFilesMerging.RunWorkerAsync();
                // Set only after RunWorkerAsync succeeds, so an exception while starting leaves
                // the controls unlocked.
                this.IsProcessing = true;
            }
            catch (Exception ex)
            {
                ShowError("Failed to initate the merging process", ex);
            }
        }

        private void btnSaveLog_Click(object sender, EventArgs e)
        {
            dlgSaveFile.InitialDirectory = txtMerged.Text;
            if (dlgSaveFile.ShowDialog() == DialogResult.OK)
            {
                rtbTracer.SaveFile(dlgSaveFile.FileName, RichTextBoxStreamType.PlainText);
            }
        }

        #endregion

        #region Worker Event Handlers

        private void wrkFilesMerging_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; any exception thrown here reaches RunWorkerCompleted as
            // e.Error instead of escaping.
            MergerEngine.MergeHistoryFiles(txtOrigin1.Text, txtOrigin2.Text, txtMerged.Text, chxAddSingleFiles.Checked, chxDeleteMergingOnStart.Checked, chbAddXslFile.Checked);
        }

        private void wrkFilesMerging_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ShowError("Failed to merge files", e.Error);
            }
            else
            {
                MessageBox.Show("Merge complete", "Merging status", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // Unlocks the inputs after both success and failure.
            this.IsProcessing = false;
        }

        #endregion

        #region Tracer Event Handlers

        private void TraceHandler_MessageSent(object sender, TraceMessageEventArgs e)
        {
            // MessageSent is raised on the thread that traced, usually the worker, so the handler
            // calls itself again on the UI thread through a synchronous Invoke before touching the
            // box.
            if (rtbTracer.InvokeRequired)
            {
                MethodInvoker mi = delegate { this.TraceHandler_MessageSent(sender, e); };
                rtbTracer.Invoke(mi);
                return;
            }

            // A null message becomes a blank line, and every entry ends with CRLF.
            string message = String.Format("{0}\r\n", e.IsEmptyLineMessage ? String.Empty : e.Message);
            rtbTracer.AppendText(message);
        }

        #endregion

        #region Private methods

        private void ShowFoldersBrowser(TextBox target)
        {
            // Starts the dialog at the nearest existing folder of the current text, or with no
            // preset path when none of it exists.
            dlgFolderBrowser.SelectedPath = GetExistingFolder(target.Text);
            if (dlgFolderBrowser.ShowDialog() == DialogResult.OK)
            {
                target.Text = dlgFolderBrowser.SelectedPath;
            }
        }

        private void ShowError(string errorInfo, Exception error)
        {
            // Only the exception's own message is shown, not inner exceptions or the stack trace.
            string message = String.Format("{0}\r\n---------\r\n{1}", errorInfo, error.Message);
            MessageBox.Show(message, "Error in Application", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void FillTraceLevels()
        {
            // Filled only while empty, so a second call keeps the user's current choice.
            if (cbxTraceLevel.Items.Count == 0)
            {
                cbxTraceLevel.Items.AddRange(System.Enum.GetNames(typeof(TraceLevel)));
                cbxTraceLevel.SelectedItem = System.Enum.GetName(typeof(TraceLevel), TraceLevel.Info);
            }
        }

        private string GetDefaultMsnHistoryFolder()
        {
            string myDocumentsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string myMsnHistoryFolder = Path.Combine(myDocumentsFolder, @"My Received Files");
            if (Directory.Exists(myMsnHistoryFolder))
            {
                // MSN files history files are located in a folder that contains the MSN username.
                // This is the reason that we search again one level down
                string[] subFolders = Directory.GetDirectories(myMsnHistoryFolder);
                if (subFolders.Length > 0)
                {
                    // Takes only the first subfolder; when there are several, the result depends
                    // on the order GetDirectories returns.
                    myMsnHistoryFolder = Path.Combine(subFolders[0], "History");
                }
            }

            return GetExistingFolder(myMsnHistoryFolder);
        }

        private void HandleGuiLocks(bool isProcessing)
        {
            // When called off the UI thread, the update is re-run through Invoke on that thread.
            if (this.InvokeRequired)
            {
                MethodInvoker mi = delegate { this.HandleGuiLocks(isProcessing); };
                rtbTracer.Invoke(mi);
                return;
            }

            // Only inputs are locked; the log box and Save Log button stay usable during a run.
            bool guiLocksState = !isProcessing;

            this.Cursor = guiLocksState ? Cursors.Default : Cursors.AppStarting;
            btnMerge.Enabled = guiLocksState;
            txtOrigin1.Enabled = guiLocksState;
            btnBrowseOrigin1.Enabled = guiLocksState;
            txtOrigin2.Enabled = guiLocksState;
            btnBrowseOrigin2.Enabled = guiLocksState;
            txtMerged.Enabled = guiLocksState;
            btnBrowseMerged.Enabled = guiLocksState;
            chbAddXslFile.Enabled = guiLocksState;
            chxAddSingleFiles.Enabled = guiLocksState;
            chxDeleteMergingOnStart.Enabled = guiLocksState;
            cbxTraceLevel.Enabled = guiLocksState;
        }

        private static string GetExistingFolder(string folderPath)
        {
            if (String.IsNullOrWhiteSpace(folderPath))
                return String.Empty;

            // GetFullPath turns relative input into an absolute path, so the loop below trims real
            // parent folders.
            folderPath = Path.GetFullPath(folderPath);

            // Cuts one trailing segment per pass until an existing folder is found. For example,
            // C:\a\b\c with only C:\a present becomes C:\a\b, then C:\a. If no separator is left
            // to cut, the result is an empty string.
            while (!Directory.Exists(folderPath))
            {
                if (folderPath.IndexOf(Path.DirectorySeparatorChar) == -1)
                {
                    folderPath = String.Empty;
                    break;
                }

                folderPath = folderPath.Remove(folderPath.LastIndexOf(Path.DirectorySeparatorChar));
            }

            return folderPath;
        }

        #endregion

        #region Dispose/Initialize components

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and wires the click, link and worker events. The first
        /// origin folder text set here is overwritten in OnLoad.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMainForm));
            this.txtOrigin1 = new System.Windows.Forms.TextBox();
            this.btnBrowseOrigin1 = new System.Windows.Forms.Button();
            this.lblOrigin1 = new System.Windows.Forms.Label();
            this.lblMerged = new System.Windows.Forms.Label();
            this.btnBrowseMerged = new System.Windows.Forms.Button();
            this.txtMerged = new System.Windows.Forms.TextBox();
            this.lblOrigin2 = new System.Windows.Forms.Label();
            this.btnBrowseOrigin2 = new System.Windows.Forms.Button();
            this.txtOrigin2 = new System.Windows.Forms.TextBox();
            this.dlgFolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.btnMerge = new System.Windows.Forms.Button();
            this.rtbTracer = new System.Windows.Forms.RichTextBox();
            this.rtbAbout = new System.Windows.Forms.RichTextBox();
            this.prvToolTips = new System.Windows.Forms.ToolTip(this.components);
            this.chxAddSingleFiles = new System.Windows.Forms.CheckBox();
            this.chxDeleteMergingOnStart = new System.Windows.Forms.CheckBox();
            this.chbAddXslFile = new System.Windows.Forms.CheckBox();
            this.lblTraceLevel = new System.Windows.Forms.Label();
            this.cbxTraceLevel = new System.Windows.Forms.ComboBox();
            this.wrkFilesMerging = new System.ComponentModel.BackgroundWorker();
            this.btnSaveLog = new System.Windows.Forms.Button();
            this.dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // txtOrigin1
            // 
            this.txtOrigin1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOrigin1.Location = new System.Drawing.Point(90, 139);
            this.txtOrigin1.Name = "txtOrigin1";
            this.txtOrigin1.Size = new System.Drawing.Size(389, 20);
            this.txtOrigin1.TabIndex = 2;
            this.prvToolTips.SetToolTip(this.txtOrigin1, "A folder that contains the MSN History files. By default the MSN history files are" +
        " saved in the following location:\r\nMy Documents\\My Received Files\\%MSN_USER%\\hist" +
        "ory.");
            this.txtOrigin1.Text = "C:\\Lab\\MsnMerger\\IBM";
            // 
            // btnBrowseOrigin1
            // 
            this.btnBrowseOrigin1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseOrigin1.Location = new System.Drawing.Point(485, 137);
            this.btnBrowseOrigin1.Name = "btnBrowseOrigin1";
            this.btnBrowseOrigin1.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseOrigin1.TabIndex = 3;
            this.btnBrowseOrigin1.Text = "Browse";
            this.btnBrowseOrigin1.UseVisualStyleBackColor = true;
            this.btnBrowseOrigin1.Click += new System.EventHandler(this.btnBrowseOrigin1_Click);
            // 
            // lblOrigin1
            // 
            this.lblOrigin1.AutoSize = true;
            this.lblOrigin1.Location = new System.Drawing.Point(9, 142);
            this.lblOrigin1.Name = "lblOrigin1";
            this.lblOrigin1.Size = new System.Drawing.Size(75, 13);
            this.lblOrigin1.TabIndex = 1;
            this.lblOrigin1.Text = "Origin Folder 1";
            this.prvToolTips.SetToolTip(this.lblOrigin1, "A folder that contains the MSN History files. By default the MSN history files are" +
        " saved in the following location:\r\nMy Documents\\My Received Files\\%MSN_USER%\\hist" +
        "ory.");
            // 
            // lblMerged
            // 
            this.lblMerged.AutoSize = true;
            this.lblMerged.Location = new System.Drawing.Point(9, 200);
            this.lblMerged.Name = "lblMerged";
            this.lblMerged.Size = new System.Drawing.Size(75, 13);
            this.lblMerged.TabIndex = 7;
            this.lblMerged.Text = "Merged Folder";
            this.prvToolTips.SetToolTip(this.lblMerged, "The folder that will contain the merged history files.");
            // 
            // btnBrowseMerged
            // 
            this.btnBrowseMerged.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseMerged.Location = new System.Drawing.Point(485, 195);
            this.btnBrowseMerged.Name = "btnBrowseMerged";
            this.btnBrowseMerged.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseMerged.TabIndex = 9;
            this.btnBrowseMerged.Text = "Browse";
            this.btnBrowseMerged.UseVisualStyleBackColor = true;
            this.btnBrowseMerged.Click += new System.EventHandler(this.btnBrowseMerged_Click);
            // 
            // txtMerged
            // 
            this.txtMerged.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMerged.Location = new System.Drawing.Point(90, 197);
            this.txtMerged.Name = "txtMerged";
            this.txtMerged.Size = new System.Drawing.Size(389, 20);
            this.txtMerged.TabIndex = 8;
            this.prvToolTips.SetToolTip(this.txtMerged, "The folder that will contain the merged history files.");
            this.txtMerged.Text = "C:\\Lab\\MsnMerger\\Merged";
            // 
            // lblOrigin2
            // 
            this.lblOrigin2.AutoSize = true;
            this.lblOrigin2.Location = new System.Drawing.Point(9, 171);
            this.lblOrigin2.Name = "lblOrigin2";
            this.lblOrigin2.Size = new System.Drawing.Size(75, 13);
            this.lblOrigin2.TabIndex = 4;
            this.lblOrigin2.Text = "Origin Folder 2";
            this.prvToolTips.SetToolTip(this.lblOrigin2, "The 2nd folder that contains the MSN History files.\r\nYou should point to the copie" +
        "d folder - the folder that has the history files you copied from a different mach" +
        "ine.");
            // 
            // btnBrowseOrigin2
            // 
            this.btnBrowseOrigin2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseOrigin2.Location = new System.Drawing.Point(485, 166);
            this.btnBrowseOrigin2.Name = "btnBrowseOrigin2";
            this.btnBrowseOrigin2.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseOrigin2.TabIndex = 6;
            this.btnBrowseOrigin2.Text = "Browse";
            this.btnBrowseOrigin2.UseVisualStyleBackColor = true;
            this.btnBrowseOrigin2.Click += new System.EventHandler(this.btnBrowseOrigin2_Click);
            // 
            // txtOrigin2
            // 
            this.txtOrigin2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOrigin2.Location = new System.Drawing.Point(90, 168);
            this.txtOrigin2.Name = "txtOrigin2";
            this.txtOrigin2.Size = new System.Drawing.Size(389, 20);
            this.txtOrigin2.TabIndex = 5;
            this.prvToolTips.SetToolTip(this.txtOrigin2, "The 2nd folder that contains the MSN History files.\r\nYou should point to the copie" +
        "d folder - the folder that has the history files you copied from a different mach" +
        "ine.");
            this.txtOrigin2.Text = "C:\\Lab\\MsnMerger\\Toshiba";
            // 
            // btnMerge
            // 
            this.btnMerge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMerge.Location = new System.Drawing.Point(485, 223);
            this.btnMerge.Name = "btnMerge";
            this.btnMerge.Size = new System.Drawing.Size(75, 23);
            this.btnMerge.TabIndex = 15;
            this.btnMerge.Text = "Merge";
            this.btnMerge.UseVisualStyleBackColor = true;
            this.btnMerge.Click += new System.EventHandler(this.btnMerge_Click);
            // 
            // rtbTracer
            // 
            this.rtbTracer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbTracer.Location = new System.Drawing.Point(12, 292);
            this.rtbTracer.Name = "rtbTracer";
            this.rtbTracer.Size = new System.Drawing.Size(548, 319);
            this.rtbTracer.TabIndex = 17;
            this.rtbTracer.Text = "";
            // 
            // rtbAbout
            // 
            this.rtbAbout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbAbout.BackColor = System.Drawing.SystemColors.Info;
            this.rtbAbout.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbAbout.Location = new System.Drawing.Point(12, 12);
            this.rtbAbout.Name = "rtbAbout";
            this.rtbAbout.ReadOnly = true;
            this.rtbAbout.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtbAbout.Size = new System.Drawing.Size(548, 121);
            this.rtbAbout.TabIndex = 0;
            this.rtbAbout.TabStop = false;
            this.rtbAbout.Text = resources.GetString("rtbAbout.Text");
            this.rtbAbout.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtbAbout_LinkClicked);
            // 
            // chxAddSingleFiles
            // 
            this.chxAddSingleFiles.AutoSize = true;
            this.chxAddSingleFiles.Checked = true;
            this.chxAddSingleFiles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chxAddSingleFiles.Location = new System.Drawing.Point(12, 246);
            this.chxAddSingleFiles.Name = "chxAddSingleFiles";
            this.chxAddSingleFiles.Size = new System.Drawing.Size(133, 17);
            this.chxAddSingleFiles.TabIndex = 11;
            this.chxAddSingleFiles.Text = "Add non-matching files";
            this.prvToolTips.SetToolTip(this.chxAddSingleFiles, "Select this option to add to the merged folder all the single history files that h" +
        "ave no paired history file to merge.");
            this.chxAddSingleFiles.UseVisualStyleBackColor = true;
            // 
            // chxDeleteMergingOnStart
            // 
            this.chxDeleteMergingOnStart.AutoSize = true;
            this.chxDeleteMergingOnStart.Checked = true;
            this.chxDeleteMergingOnStart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chxDeleteMergingOnStart.Location = new System.Drawing.Point(12, 269);
            this.chxDeleteMergingOnStart.Name = "chxDeleteMergingOnStart";
            this.chxDeleteMergingOnStart.Size = new System.Drawing.Size(121, 17);
            this.chxDeleteMergingOnStart.TabIndex = 12;
            this.chxDeleteMergingOnStart.Text = "Purge merged folder";
            this.prvToolTips.SetToolTip(this.chxDeleteMergingOnStart, "Select this option to delete the content of the merger folder\r\nbefore performing" +
        " the mere.");
            this.chxDeleteMergingOnStart.UseVisualStyleBackColor = true;
            // 
            // chbAddXslFile
            // 
            this.chbAddXslFile.AutoSize = true;
            this.chbAddXslFile.Checked = true;
            this.chbAddXslFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbAddXslFile.Location = new System.Drawing.Point(12, 223);
            this.chbAddXslFile.Name = "chbAddXslFile";
            this.chbAddXslFile.Size = new System.Drawing.Size(158, 17);
            this.chbAddXslFile.TabIndex = 10;
            this.chbAddXslFile.Text = "Add the MessageLog.xsl file";
            this.prvToolTips.SetToolTip(this.chbAddXslFile, "Select this option to add MessageLog.xsl trasformation file from\r\nthe 1st origin f" +
        "older and copy it to the merging folder.");
            this.chbAddXslFile.UseVisualStyleBackColor = true;
            // 
            // lblTraceLevel
            // 
            this.lblTraceLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTraceLevel.AutoSize = true;
            this.lblTraceLevel.Location = new System.Drawing.Point(288, 228);
            this.lblTraceLevel.Name = "lblTraceLevel";
            this.lblTraceLevel.Size = new System.Drawing.Size(64, 13);
            this.lblTraceLevel.TabIndex = 13;
            this.lblTraceLevel.Text = "Trace Level";
            // 
            // cbxTraceLevel
            // 
            this.cbxTraceLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxTraceLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTraceLevel.FormattingEnabled = true;
            this.cbxTraceLevel.Location = new System.Drawing.Point(358, 225);
            this.cbxTraceLevel.Name = "cbxTraceLevel";
            this.cbxTraceLevel.Size = new System.Drawing.Size(121, 21);
            this.cbxTraceLevel.TabIndex = 14;
            // 
            // wrkFilesMerging
            // 
            this.wrkFilesMerging.DoWork += new System.ComponentModel.DoWorkEventHandler(this.wrkFilesMerging_DoWork);
            this.wrkFilesMerging.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.wrkFilesMerging_RunWorkerCompleted);
            // 
            // btnSaveLog
            // 
            this.btnSaveLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveLog.Location = new System.Drawing.Point(485, 263);
            this.btnSaveLog.Name = "btnSaveLog";
            this.btnSaveLog.Size = new System.Drawing.Size(75, 23);
            this.btnSaveLog.TabIndex = 16;
            this.btnSaveLog.Text = "Save Log";
            this.btnSaveLog.UseVisualStyleBackColor = true;
            this.btnSaveLog.Click += new System.EventHandler(this.btnSaveLog_Click);
            // 
            // dlgSaveFile
            // 
            this.dlgSaveFile.DefaultExt = "txt";
            this.dlgSaveFile.FileName = "MergeLog.txt";
            // 
            // frmMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(572, 623);
            this.Controls.Add(this.btnSaveLog);
            this.Controls.Add(this.chbAddXslFile);
            this.Controls.Add(this.chxDeleteMergingOnStart);
            this.Controls.Add(this.cbxTraceLevel);
            this.Controls.Add(this.lblTraceLevel);
            this.Controls.Add(this.chxAddSingleFiles);
            this.Controls.Add(this.rtbAbout);
            this.Controls.Add(this.rtbTracer);
            this.Controls.Add(this.btnMerge);
            this.Controls.Add(this.lblOrigin2);
            this.Controls.Add(this.btnBrowseOrigin2);
            this.Controls.Add(this.txtOrigin2);
            this.Controls.Add(this.lblMerged);
            this.Controls.Add(this.btnBrowseMerged);
            this.Controls.Add(this.txtMerged);
            this.Controls.Add(this.lblOrigin1);
            this.Controls.Add(this.btnBrowseOrigin1);
            this.Controls.Add(this.txtOrigin1);
            this.MinimumSize = new System.Drawing.Size(560, 600);
            this.Name = "frmMainForm";
            this.Text = "MSN History Merger";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
