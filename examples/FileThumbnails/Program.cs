// Example of FileThumbnailControl (MODALIZER.exe), a file-list tile made for other code: one tile
// per file given, its media made by the program's MediaFactory. Clicking a tile opens the file in
// the program's viewer form and selects the tile, its delete picture removes it, and
// double-clicking its comment asks for a new comment.
using System;
using System.Drawing;
using System.Windows.Forms;
using DICOMCommon;
using DICOMIZER;
using DICOMViewControlLibrary;

namespace FileThumbnails
{
    static class Program
    {
        static Form _Form;
        static FlowLayoutPanel _Tiles;

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            _Form = new Form { Text = "FileThumbnailControl example", ClientSize = new Size(540, 300) };
            _Tiles = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            _Form.Controls.Add(_Tiles);
            foreach (string path in args)
            {
                FileMedia media = (FileMedia)MediaFactory.CreateFromFile(path, false);
                _Tiles.Controls.Add(new FileThumbnailControl(media, DeleteTile, DisplayTile, EditTileComment));
            }
            Application.Run(_Form);
        }

        static void DeleteTile(FileThumbnailControl ftc)
        {
            _Tiles.Controls.Remove(ftc);
            ftc.Dispose();
        }

        static void DisplayTile(FileThumbnailControl ftc)
        {
            // The tile selects itself after this; the other tiles are cleared here.
            foreach (FileThumbnailControl tile in _Tiles.Controls)
                tile.Selected = false;
            DICOMViewerForm viewer = new DICOMViewerForm(null);
            viewer.Show(_Form);
            viewer.OpenPaths(new string[] { ftc.FileInfo.Path });
        }

        static void EditTileComment(FileThumbnailControl ftc)
        {
            Form ask = new Form { Text = "Comment", ClientSize = new Size(300, 64), FormBorderStyle = FormBorderStyle.FixedDialog,
                MinimizeBox = false, MaximizeBox = false, StartPosition = FormStartPosition.CenterParent };
            TextBox tb = new TextBox { Text = ftc.FileInfo.Comment, Location = new Point(10, 10), Width = 280 };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(134, 36) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(215, 36) };
            ask.Controls.AddRange(new Control[] { tb, ok, cancel });
            ask.AcceptButton = ok;
            ask.CancelButton = cancel;
            if (ask.ShowDialog(_Form) == DialogResult.OK)
            {
                ftc.FileInfo.Comment = tb.Text;
                ftc.UpdateCommentLabel();
            }
            ask.Dispose();
        }
    }
}
