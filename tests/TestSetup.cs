using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using DICOMCommon;
using DICOMIZER;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MODALIZER.Tests
{
    /// <summary>Starts the program's shared state the way Program.Main does, in a scratch folder.</summary>
    public static class TestSetup
    {
        static bool _Started;

        public static string ExePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MODALIZER.exe"); }
        }

        public static void Start()
        {
            if (_Started) return;
            _Started = true;
            GlobalObjects.OnStart("DALVONEX", "MODALIZER.Tests");
            // Database and logs of the tests stay in the scratch folder.
            GlobalObjects.DBPath = Path.Combine(Scratch("Data"), "MODALIZER.db");
            GlobalObjects.PathToLogs = Scratch("Logs");
            string error;
            Program.config = new ConfigurationHandler(ExePath, out error);
            Assert.Equal("", error);
            Program.config.IsUserLevel = true;
            Program.config.ResetOneSettingValue("LocalStoragePath", Scratch("Archive"));
        }

        /// <summary>Runs a tool (dcmtk) to its end and asserts success; its standard output.</summary>
        public static string Run(string program, string args, string workDir = null)
        {
            ProcessStartInfo psi = new ProcessStartInfo(program, args) { UseShellExecute = false, RedirectStandardOutput = true };
            if (workDir != null) psi.WorkingDirectory = workDir;
            using (Process p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
                return output;
            }
        }

        /// <summary>
        /// Runs the job and returns the text of the first message it shows, or null. Every modal
        /// dialog is closed from a timer of its loop, by its button of the answer's text if it has one.
        /// </summary>
        public static string ShownMessage(Action job, string answer = null)
        {
            string message = null;
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        Control[] text = f.Controls.Find("lblText", true);
                        message = message ?? (text.Length > 0 ? text[0].Text : f.Text);
                        Button button = Buttons(f).FirstOrDefault(b => b.Visible && b.Text == answer);
                        if (button != null) button.PerformClick(); else f.Close();
                    }
                };
                timer.Start();
                job();
            }
            return message;
        }

        static IEnumerable<Button> Buttons(Control parent)
        {
            return parent.Controls.OfType<Button>().Concat(parent.Controls.Cast<Control>().SelectMany(Buttons));
        }

        /// <summary>Pumps messages until the condition holds or the seconds have passed.</summary>
        public static void WaitFor(Func<bool> condition, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>An empty folder under the temp folder.</summary>
        public static string Scratch(string name)
        {
            string path = Path.Combine(Path.GetTempPath(), "MODALIZER.Tests", name);
            if (Directory.Exists(path)) Directory.Delete(path, true);
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
