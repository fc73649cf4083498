using System;
using System.Windows.Forms;
using DICOMCommon;
using SOLVINIX.LicenseLib;

namespace DICOMIZER
{
    /// <summary>
    /// Offline activation: the serial number and e-mail give the registration code to send, and
    /// the activation code received for it activates the licence.
    /// </summary>
    public partial class ActivationForm : Form, IWizardForm
    {
        private StartForm _parForm = null;

        /// <summary>
        /// full says that the licence was just activated as the full version.
        /// </summary>
        public ActivationForm(StartForm parForm, bool full)
        {
            _parForm = parForm;
            InitializeComponent();
            lblActivated.Visible = full;
        }

        #region IWizardForm Members

        public void Back()
        {
            if (_parForm != null)
            {
                _parForm.ClearContainer(false);
            }
            else
            {
                Close();
            }
        }

        public void Next()
        {
        }

        public string GetMainCaption(ref bool ShowCancel)
        {
            ShowCancel = false;
            return "Activation";
        }

        #endregion

        #region Buttons Click Methods

        /// <summary>The registration code is also written to the licence file.</summary>
        private void btnRegCode_Click(object sender, EventArgs e)
        {
            txtRegCode.Text = Program._license.EncodeCSV(txtSerial.Text, txtEmail.Text);
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            if (Program._license.Activate(txtActivationCode.Text) == ACTIVATION_ERROR_CODES.ACTIVATED)
            {
                GlobalObjects.HasLicense = true;
                if (_parForm != null)
                    _parForm.ShowPage(new EndOperationForm("**Activated**", _parForm, false, false, "FULL"));
            }
            else
            {
                MessageForm mf = new MessageForm("The activation code is invalid.", MessageType.Error, MessageButtons.OK, "");
                mf.ShowDialog();
            }
        }

        #endregion
    }
}
