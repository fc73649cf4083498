/*
 * Shows a message with a colored strip and a caption taken from the message type, and one of four
 * button sets. Each button stores a MessageAction and a DialogResult, then closes the form, and
 * the caller reads them afterwards. A non-empty log name adds a link that opens that log in
 * Notepad.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DICOMCommon;

namespace DICOMIZER
{
    /// <summary>
    /// The program's message dialog. A non-empty log file name adds a link that opens that log
    /// (a bare name is looked up in the logs folder).
    /// </summary>
    public partial class MessageForm : Form
    {
        string _LogFile;

        /// <summary>
        /// Stays None if the form is closed without a button, the same value OK gives.
        /// </summary>
        public MessageAction Action { get; private set; } = MessageAction.None;

        public MessageForm(string text, MessageType type, MessageButtons buttons)
            : this(text, type, buttons, "")
        {
        }

        public MessageForm(string text, MessageType type, MessageButtons buttons, string logFile)
        {
            InitializeComponent();
            // Null is turned into empty so the link check and LogPath never see null.
            _LogFile = logFile ?? "";
            lblText.Text = text;
            Text = type.ToString();
            switch (type)
            {
                case MessageType.Success: pnlType.BackColor = Color.SeaGreen; break;
                case MessageType.Warning: pnlType.BackColor = Color.Orange; break;
                case MessageType.Error: pnlType.BackColor = Color.Firebrick; break;
                // Any type other than the three named ones gets the steel blue strip.
                default: pnlType.BackColor = Color.SteelBlue; break;
            }
            // For example, OKCancel shows only OK and Cancel; a button value outside the four
            // checked sets shows no button.
            btnOK.Visible = buttons == MessageButtons.OK || buttons == MessageButtons.OKCancel;
            btnYes.Visible = buttons == MessageButtons.YesNo || buttons == MessageButtons.YesNoCancel;
            btnNo.Visible = buttons == MessageButtons.YesNo || buttons == MessageButtons.YesNoCancel;
            btnCancel.Visible = buttons == MessageButtons.YesNoCancel || buttons == MessageButtons.OKCancel;
            lnkLog.Visible = _LogFile != "";
        }

        string LogPath
        {
            // A bare name such as "x.log" is combined with the logs folder, while a rooted path is
            // used as given.
            get { return Path.IsPathRooted(_LogFile) ? _LogFile : Path.Combine(GlobalObjects.PathToLogs, _LogFile); }
        }

        /// <summary>
        /// The button picks the dialog result before Close, so the caller receives it along with
        /// Action.
        /// </summary>
        private void Choose(MessageAction action, DialogResult result)
        {
            Action = action;
            DialogResult = result;
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Choose(MessageAction.None, DialogResult.OK);
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            Choose(MessageAction.Yes, DialogResult.Yes);
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            Choose(MessageAction.No, DialogResult.No);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Choose(MessageAction.Cancel, DialogResult.Cancel);
        }

        private void lnkLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The path is quoted so a space in it stays part of Notepad's single argument.
            if (File.Exists(LogPath))
                Process.Start("Notepad.exe", "\"" + LogPath + "\"");
            else
                MessageBox.Show("Log file '" + LogPath + "' doesn't exist");
        }
    }
}
