/*
 * Builds a small fixed-size dialog in code. OK and Cancel carry DialogResult values and are the
 * Accept and Cancel buttons, so Enter or Esc closes a modal ShowDialog; after OK the caller reads
 * CertThumbprint.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DICOMViewControlLibrary
{
    /// <summary>Asks for a remote certificate's thumbprint.</summary>
    public class AddCerThumbForm : Form
    {
        private Label lblThumbprint;
        private TextBox txtThumbprint;
        private Button btnOK;
        private Button btnCancel;

        public AddCerThumbForm()
        {
            InitializeComponent();
        }

        /// <summary>The typed or pasted thumbprint: hex digits only (spaces and copied marks dropped), upper case.</summary>
        public string CertThumbprint
        {
            // For a pasted "ab 12:cd" the filter keeps a, b, 1, 2, c and d, giving "AB12CD"; an
            // empty box gives an empty string.
            get { return new string(txtThumbprint.Text.Where(Uri.IsHexDigit).ToArray()).ToUpperInvariant(); }
        }

        private void InitializeComponent()
        {
            this.lblThumbprint = new Label();
            this.txtThumbprint = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblThumbprint
            // 
            this.lblThumbprint.AutoSize = true;
            this.lblThumbprint.Location = new Point(9, 9);
            this.lblThumbprint.Name = "lblThumbprint";
            this.lblThumbprint.Size = new Size(230, 13);
            this.lblThumbprint.TabIndex = 0;
            this.lblThumbprint.Text = "Thumbprint of the server's certificate:";
            // 
            // txtThumbprint
            // 
            this.txtThumbprint.Location = new Point(12, 28);
            this.txtThumbprint.Name = "txtThumbprint";
            this.txtThumbprint.Size = new Size(376, 20);
            this.txtThumbprint.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(232, 58);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(313, 58);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // AddCerThumbForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(400, 93);
            this.Controls.Add(this.lblThumbprint);
            this.Controls.Add(this.txtThumbprint);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "AddCerThumbForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Add certificate thumbprint";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
