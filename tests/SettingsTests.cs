/*
 * Drives the settings screen, the DICOM template editor and tag-field parsing, then reloads the
 * saved configuration and template files from disk. The settings test changes shared and
 * user-level values, then restores them and saves in finally. Find locates named controls anywhere
 * in a form's control tree. The template editor test works on scratch files only, so it needs no
 * TestSetup.Start.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DICOMIZER;
using rzdcxLib;
using Xunit;

namespace MODALIZER.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingsScreenSavesAChangedValueAndATagAddedToTheTemplate()
        {
            TestSetup.Start();
            string template = Path.Combine(TestSetup.Scratch("Settings"), "template.dcm");
            // An empty DICOM object saved to disk serves as the template file for the settings.
            new DCXOBJClass().saveFile(template);
            string exapTemplate = Program.config.GetStringValue("PathToEXAPTemplate");
            // TemplatePath is set at the user level and cleared at the shared level. Switching
            // cbUserLevel on the form then exercises a level without a template.
            Program.config.ResetOneSettingValue("TemplatePath", template);
            Program.config.ResetOneBooleanSettingValue("UseTemplate", true);
            Program.config.IsUserLevel = false;
            Program.config.ResetOneSettingValue("TemplatePath", "");
            Program.config.IsUserLevel = true;
            try
            {
                using (var form = new GeneralSettings(null))
                {
                    form.Show();
                    // A section collapsed before the form was shown opens on the first click.
                    Panel archive = Find<Panel>(form, "pnlLocalArchive");
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(Find<Label>(form, "lblLocalArchive"), new object[] { EventArgs.Empty });
                    // Clicking the header label raises its OnClick by reflection and expands the
                    // collapsed panel.
                    Assert.Equal(157, archive.Height);

                    // To the shared level, which has no template, and back: "Use template" stays ticked.
                    CheckBox userLevel = Find<CheckBox>(form, "cbUserLevel");
                    // Toggling the level three times must raise no dialog, and "Use template" must
                    // stay ticked afterwards.
                    Assert.Null(TestSetup.ShownMessage(() => { userLevel.Checked = true; userLevel.Checked = false; userLevel.Checked = true; }));
                    Assert.True(Find<CheckBox>(form, "cbUseTemplate").Checked);

                    TextBox port = Find<TextBox>(form, "PortEdit");
                    string storagePort = port.Text;
                    port.Text = "";
                    // An empty port makes C-ECHO fail before any connection, with this exact text.
                    // The port is restored afterwards so the later save keeps the real value.
                    Assert.Equal("C-ECHO failed.\r\nInvalid remote port or timeout.", TestSetup.ShownMessage(() => Find<Button>(form, "btnEcho").PerformClick()));
                    port.Text = storagePort;

                    Find<TextBox>(form, "txtPathToTemplate").Text = "Marker.xml";
                    // Group 0010 and element 0020 name Patient ID. btnSetTag writes PID42 into the
                    // template.
                    Find<TextBox>(form, "txtHex1").Text = "0010";
                    Find<TextBox>(form, "txtHex2").Text = "0020";
                    Find<TextBox>(form, "txtValue").Text = "PID42";
                    Find<Button>(form, "btnSetTag").PerformClick();
                    // Back leaves the screen, and with it the EXAP template path and the template
                    // file are saved.
                    form.Back();
                }

                // A fresh ConfigurationHandler reads the saved file, so the assertions check what
                // reached disk rather than the in-memory copy.
                var reloaded = new ConfigurationHandler(TestSetup.ExePath, out string error);
                reloaded.IsUserLevel = true;
                Assert.Equal("Marker.xml", reloaded.GetStringValue("PathToEXAPTemplate"));
                Assert.Equal(template, reloaded.GetStringValue("TemplatePath"));
                var dcx = new DCXOBJClass();
                dcx.openFile(template);
                Assert.Equal("PID42", dcx.getElementByTag(0x00100020).Value);
            }
            finally
            {
                // Restoring and saving in finally keeps a failed assertion from leaving Marker.xml
                // or a template switched on for other tests.
                Program.config.ResetOneSettingValue("PathToEXAPTemplate", exapTemplate);
                Program.config.ResetOneSettingValue("TemplatePath", "");
                Program.config.ResetOneBooleanSettingValue("UseTemplate", false);
                Program.config.Save();
            }
        }

        [Fact]
        public void SavingWithNothingChangedKeepsEveryValue()
        {
            TestSetup.Start();
            string port = Program.config.GetStringValue("MWPortEdit");
            Assert.NotEqual("", port);
            // Two saves in a row must leave MWPortEdit unchanged when the file is read back.
            Program.config.Save();
            Program.config.Save();
            var reloaded = new ConfigurationHandler(TestSetup.ExePath, out string error);
            reloaded.IsUserLevel = true;
            Assert.Equal(port, reloaded.GetStringValue("MWPortEdit"));
        }

        [Fact]
        public void TemplateEditorSavesItsTagsInUnicodeLoadsThemBackAndKeepsThemOnANonDicomFile()
        {
            string folder = TestSetup.Scratch("Templates");
            string template = Path.Combine(folder, "template.dcm");
            string text = Path.Combine(folder, "notes.dcm");
            new DCXOBJClass().saveFile(template);
            File.WriteAllText(text, "not DICOM");

            var edit = new DICOMObjectEdit();
            // The second argument of LoadTemplate is false here and true on the later loads.
            edit.LoadTemplate(template, false);
            Find<TextBox>(edit, "txtHex1").Text = "0010";
            Find<TextBox>(edit, "txtHex2").Text = "0010";
            Find<TextBox>(edit, "txtValue").Text = "Müller^Jörg";
            Find<Button>(edit, "btnSetTag").PerformClick();
            // Saving a non-ASCII value makes the editor add Specific Character Set ISO_IR 192
            // (UTF-8). The raw file then contains the name as UTF-8 bytes.
            edit.DICOMObjectSaveTags(template, true);

            var dcx = new DCXOBJClass();
            dcx.openFile(template);
            Assert.Equal("ISO_IR 192", dcx.getElementByTag(0x00080005).Value);
            Assert.Equal("Müller^Jörg", dcx.getElementByTag(0x00100010).Value);
            Assert.Contains("Müller^Jörg", File.ReadAllText(template, System.Text.Encoding.UTF8));

            var again = new DICOMObjectEdit();
            again.LoadTemplate(template, true);
            // Loading a text file throws a COMException, and the list still holds the tags loaded
            // just before.
            Assert.Throws<COMException>(() => again.LoadTemplate(text, true));
            ListView tags = Find<ListView>(again, "lvTags");
            // The list shows the character set tag and the name tag in tag order, and column 2
            // holds the value.
            Assert.Equal(new[] { "(0008,0005)", "(0010,0010)" }, tags.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Equal("Müller^Jörg", tags.Items[1].SubItems[2].Text);
        }

        [Fact]
        public void TagFieldsGiveATagOnlyWhenBothAreHex()
        {
            // Group and element are parsed as hex and the group is shifted up 16 bits: "0010" and
            // "0020" give 0x00100020. "10" as the element still gives 0x7FE00010.
            Assert.Equal(0x00100020, TagsListHandler.ConvertTagToInteger("0010", "0020"));
            Assert.Equal(0x7FE00010, TagsListHandler.ConvertTagToInteger("7fe0", "10"));
            // An empty field or a non-hex digit such as "G" gives -1 instead of a tag.
            Assert.Equal(-1, TagsListHandler.ConvertTagToInteger("", ""));
            Assert.Equal(-1, TagsListHandler.ConvertTagToInteger("0010", ""));
            Assert.Equal(-1, TagsListHandler.ConvertTagToInteger("00G0", "0010"));
        }

        /// <summary>
        /// The search is recursive and takes the first match; a missing name throws at index 0.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }
    }
}
