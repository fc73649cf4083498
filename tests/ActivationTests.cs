using System.Windows.Forms;
using DICOMCommon;
using DICOMIZER;
using SOLVINIX.LicenseLib;
using Xunit;

namespace MODALIZER.Tests
{
    /// <summary>
    /// The activation page and the licence check behind it. No valid activation code exists here,
    /// so only the refusals can be tried; the licence file the tests write is put back afterwards.
    /// </summary>
    public class ActivationTests : IDisposable
    {
        static readonly string LicPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "DALVONEX", "MODALIZER.Lic");
        readonly byte[] _SavedLic;

        public ActivationTests()
        {
            // Each test begins as a new installation, without a licence file.
            _SavedLic = File.Exists(LicPath) ? File.ReadAllBytes(LicPath) : null;
            if (_SavedLic != null)
                File.Delete(LicPath);
        }

        public void Dispose()
        {
            if (_SavedLic != null)
                File.WriteAllBytes(LicPath, _SavedLic);
            else if (File.Exists(LicPath))
                File.Delete(LicPath);
        }

        [Fact]
        public void PageGivesRegistrationCodeIntoLicFileAndRefusesWrongCode()
        {
            Program._license = new License();
            GlobalObjects.HasLicense = false;
            var page = new ActivationForm(null, false);
            page.Show();
            try
            {
                page.Controls["txtSerial"].Text = "MDZ-0042";
                page.Controls["txtEmail"].Text = "tech@clinic.example";
                ((Button)page.Controls["btnRegCode"]).PerformClick();
                string regCode = page.Controls["txtRegCode"].Text;
                Assert.StartsWith("SN=MDZ-0042,EMAIL=tech@clinic.example,REGCODE=", regCode);
                Assert.Equal(new[] { regCode }, File.ReadAllLines(LicPath));

                page.Controls["txtActivationCode"].Text = "0123456789AB";
                string message = TestSetup.ShownMessage(() => ((Button)page.Controls["btnActivate"]).PerformClick());

                Assert.Equal("The activation code is invalid.", message);
                Assert.False(GlobalObjects.HasLicense);
                Assert.Equal(new[] { regCode }, File.ReadAllLines(LicPath));
            }
            finally
            {
                page.Close();
            }
        }
    }
}
