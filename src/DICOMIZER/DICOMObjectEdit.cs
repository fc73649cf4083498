using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using rzdcxLib;

namespace DICOMIZER
{
    /// <summary>
    /// The template tag editor of the Settings screen: one row per tag of the template (tag, VR,
    /// value). A tag is added or its value changed through the row under the list, and removed
    /// with Remove. Every change is written at once to the template file last loaded, so switching
    /// the template type or loading another file loses no edit.
    /// </summary>
    public partial class DICOMObjectEdit : UserControl
    {
        private const int SpecificCharacterSet = 0x00080005;
        private string _File = null;
        private bool _Unicode = false;

        public DICOMObjectEdit()
        {
            InitializeComponent();
            hexTag.HexChangedHandler = new HexChanged(hexTag_HexChanged);
        }

        /// <summary>
        /// Lists the tags of a DICOM file. A file that is not DICOM throws COMException and the list
        /// keeps what it held. With unicode, a file that names no character set is read as UTF-8.
        /// </summary>
        public void LoadTemplate(string file, bool unicode)
        {
            DCXOBJClass dcx = new DCXOBJClass();
            dcx.openFile(file);
            if (unicode && !HasTag(dcx, SpecificCharacterSet))
            {
                dcx.SetString(SpecificCharacterSet, "ISO_IR 192");
            }
            lvTags.BeginUpdate();
            lvTags.Items.Clear();
            foreach (DCXELMClass elm in dcx.Elements)
            {
                // The file meta group is written by saveFile itself.
                if ((elm.Tag >> 16) == 0x0002) continue;
                // The value is decoded now with the file's character set, so a later save in
                // another character set encodes the text and not the old bytes.
                if (elm.Items == null && elm.Fragments == null)
                {
                    elm.Value = elm.Value;
                }
                SetRow(elm);
            }
            lvTags.EndUpdate();
            _File = file;
            _Unicode = unicode;
            UnselectTags();
        }

        /// <summary>Writes the listed tags to the file, with ISO_IR 192 in (0008,0005) when unicode.</summary>
        public void DICOMObjectSaveTags(string file, bool unicode)
        {
            if (unicode)
            {
                DCXELMClass charset = new DCXELMClass(SpecificCharacterSet);
                charset.Value = "ISO_IR 192";
                SetRow(charset);
            }
            DCXOBJClass dcx = new DCXOBJClass();
            foreach (ListViewItem item in lvTags.Items)
            {
                dcx.insertElement((DCXELMClass)item.Tag);
            }
            dcx.saveFile(file);
        }

        public void ClearList()
        {
            lvTags.Items.Clear();
            _File = null;
            UnselectTags();
        }

        public void UnselectTags()
        {
            lvTags.SelectedItems.Clear();
            hexTag.TagValue = 0;
            txtValue.Text = "";
            btnSetTag.Enabled = false;
            btnRemoveTag.Enabled = false;
        }

        /// <summary>The value column takes the width that the tag and VR columns leave.</summary>
        public void DICOMObjectEditResize()
        {
            int width = lvTags.ClientSize.Width - chTag.Width - chVR.Width;
            chValue.Width = Math.Max(width, 100);
        }

        private static bool HasTag(DCXOBJClass dcx, int tag)
        {
            try
            {
                dcx.getElementByTag(tag);
                return true;
            }
            catch (COMException)
            {
                return false;
            }
        }

        /// <summary>Shows the element in its row, or in a new row kept in tag order.</summary>
        private void SetRow(DCXELMClass elm)
        {
            ListViewItem row = new ListViewItem(new string[] { "(" + ((elm.Tag >> 16) & 0xFFFF).ToString("X4") + "," + (elm.Tag & 0xFFFF).ToString("X4") + ")", elm.VR, elm.Value });
            row.Tag = elm;
            int index = 0;
            while (index < lvTags.Items.Count && (uint)((DCXELMClass)lvTags.Items[index].Tag).Tag < (uint)elm.Tag)
            {
                index++;
            }
            if (index < lvTags.Items.Count && ((DCXELMClass)lvTags.Items[index].Tag).Tag == elm.Tag)
            {
                lvTags.Items[index] = row;
            }
            else
            {
                lvTags.Items.Insert(index, row);
            }
        }

        private void SaveToFile()
        {
            if (_File == null) return;
            try
            {
                DICOMObjectSaveTags(_File, _Unicode);
            }
            catch (COMException ex)
            {
                MessageBox.Show("Template can not be saved: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void hexTag_HexChanged(int tag)
        {
            btnSetTag.Enabled = tag > 0;
        }

        private void lvTags_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvTags.SelectedItems.Count == 0)
            {
                btnRemoveTag.Enabled = false;
                return;
            }
            DCXELMClass elm = (DCXELMClass)lvTags.SelectedItems[0].Tag;
            hexTag.TagValue = elm.Tag;
            txtValue.Text = elm.Value;
            btnSetTag.Enabled = elm.Tag > 0;
            btnRemoveTag.Enabled = true;
        }

        /// <summary>Adds the typed tag with the typed value, or sets the value of a listed tag.</summary>
        private void btnSetTag_Click(object sender, EventArgs e)
        {
            int tag = hexTag.TagValue;
            if (tag <= 0) return;
            DCXELMClass elm = new DCXELMClass(tag);
            foreach (ListViewItem item in lvTags.Items)
            {
                // A listed tag keeps the VR it was read with.
                DCXELMClass listed = (DCXELMClass)item.Tag;
                if (listed.Tag == tag) elm.VR = listed.VR;
            }
            try
            {
                elm.Value = txtValue.Text;
            }
            catch (COMException ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            SetRow(elm);
            SaveToFile();
            UnselectTags();
        }

        private void btnRemoveTag_Click(object sender, EventArgs e)
        {
            if (lvTags.SelectedItems.Count == 0) return;
            lvTags.Items.Remove(lvTags.SelectedItems[0]);
            SaveToFile();
            UnselectTags();
        }

        private void txtValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && btnSetTag.Enabled)
            {
                btnSetTag.PerformClick();
                e.SuppressKeyPress = true;
            }
        }
    }
}
