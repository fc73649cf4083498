// Stand-in for Notepad, the Windows text editor: "Notepad.exe <file>" shows the file's text
// read-only in a plain window (the program opens patient info this way).
using System.Drawing;
using System.Windows.Forms;

namespace Notepad
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string path = args.Length > 0 ? string.Join(" ", args) : "";
            string text;
            try
            {
                text = path != "" ? File.ReadAllText(path) : "";
            }
            catch (Exception ex)
            {
                MessageBox.Show("Can not open " + path + ": " + ex.Message, "Notepad", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Application.EnableVisualStyles();
            Application.Run(new NotepadForm(path == "" ? "Untitled" : Path.GetFileName(path), text));
        }
    }

    class NotepadForm : Form
    {
        private TextBox txtText;

        public NotepadForm(string title, string text)
        {
            InitializeComponent();
            Text = title + " - Notepad";
            // Line ends of either kind show as lines.
            txtText.Text = text.Replace("\r\n", "\n").Replace("\n", "\r\n");
            txtText.Select(0, 0);
        }

        private void InitializeComponent()
        {
            this.txtText = new TextBox();
            this.SuspendLayout();
            // 
            // txtText
            // 
            this.txtText.Dock = DockStyle.Fill;
            this.txtText.Font = new Font(FontFamily.GenericMonospace, 10F);
            this.txtText.Multiline = true;
            this.txtText.Name = "txtText";
            this.txtText.ReadOnly = true;
            this.txtText.BackColor = SystemColors.Window;
            this.txtText.ScrollBars = ScrollBars.Both;
            this.txtText.WordWrap = false;
            // 
            // NotepadForm
            // 
            this.ClientSize = new Size(640, 420);
            this.Controls.Add(this.txtText);
            this.Name = "NotepadForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
