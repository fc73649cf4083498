/*
 * Builds a 120-pixel thumbnail tile for one media file, with a tooltip and background image chosen
 * by media type, a shortened comment label and a small delete picture. The owner passes three
 * callbacks to the constructor. Clicking the tile, clicking the delete picture or double-clicking
 * the comment passes the control itself back through one of them, so the owner can read FileInfo
 * and act. Selection only switches the background colour.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DICOMViewerDAL;
using System.IO;
using DICOMCommon;

namespace DICOMIZER
{
	public delegate void DeleteFileFromList(FileThumbnailControl ftc);
	public delegate void DisplayFile(FileThumbnailControl ftc);
	public delegate void EditComment(FileThumbnailControl ftc);

	public class FileThumbnailControl : UserControl
	{
		/// <summary>
		/// Any callback may be null; each handler checks before invoking, so a tile works without
		/// them.
		/// </summary>
		private DeleteFileFromList _DeleteFileFromList = null;
		private DisplayFile _DisplayFile = null;
		private EditComment _EditComment = null;

		private FileMedia _FileInfo;

		public FileMedia FileInfo
		{
			get { return _FileInfo; }
		}
		private System.Windows.Forms.ToolTip tt;
		private System.Windows.Forms.PictureBox btnDelete;
		private System.Windows.Forms.Label lblComment;
		private bool _Selected = false;

		public bool Selected
		{
			get { return _Selected; }
			set
			{
				_Selected = value;
				if (_Selected)
				{
					this.BackColor = Color.SteelBlue;
				}
				else
				{
					this.BackColor = Color.White;
				}
			}
		}
		private System.ComponentModel.IContainer components = null;

		public FileThumbnailControl(FileMedia fi, DeleteFileFromList pDeleteFileFromList, DisplayFile pDisplayFile, EditComment pEditComment)
		{
			_DeleteFileFromList = pDeleteFileFromList;
			_DisplayFile = pDisplayFile;
			_EditComment = pEditComment;

			// This must run before the tooltip and label are used below, because it creates them.
			InitializeComponent();

			_FileInfo = fi;

			// This reads _FileInfo, so it must come after the assignment above.
			UpdateCommentLabel();

			if (fi.Type == MediaTypes.Video)
			{
				VideoMedia vfi = fi as VideoMedia;
				tt.SetToolTip(this, "Type: MPEG" +
							  "\r\nWidth: " + vfi.VIDEO_PROPS.width +
							  "\r\nHeight: " + vfi.VIDEO_PROPS.Height +
							  "\r\nNumber of frames: " + vfi.VIDEO_PROPS.NumberOfFrames +
							  "\r\nFrame duration: " + vfi.VIDEO_PROPS.FrameDurationMiliSec +
							  " ms\r\nPath: " + vfi.Path);
				this.BackgroundImage = Properties.Resources.VideoLogo;
			}
			else
			{
				if (fi.Type == MediaTypes.Pdf)
				{
					tt.SetToolTip(this, "Type: " + fi.Type.ToString() +
								  "\r\nPath: " + fi.Path);
					this.BackgroundImage = Properties.Resources.PDFLogo;
				}
				else //Dicom or JPG
				{
					ImageMedia imageMedia = fi as ImageMedia;
					tt.SetToolTip(this, "Columns: " + imageMedia.Columns +
								  "\r\nRows: " + imageMedia.Rows +
								  "\r\nType: " + imageMedia.Type.ToString() +
								  "\r\nPath: " + imageMedia.Path);

					Image im = null; 

					try
					{
						 im = Image.FromFile(imageMedia.Path);
						 // The thumbnail fits inside a 112 by 112 box and keeps the aspect ratio.
						 // For 640 columns by 480 rows the ratio is 1.333, so height becomes
						 // (int)(112 / 1.333) = 84 and width stays 112. For 480 by 640 the ratio
						 // is 0.75, so width becomes 84. When Rows is zero the ratio step is
						 // skipped and the thumbnail stays square.
						 int thumbWidth = 112;
						 int thumbHeight = 112;
						 if (imageMedia.Rows > 0)
						 {
							 decimal ratio = Convert.ToDecimal(imageMedia.Columns) / Convert.ToDecimal(imageMedia.Rows);
							 if (ratio > 1)
							 {
								 thumbHeight = (int)(thumbWidth / ratio);
							 }
							 else
							 {
								 thumbWidth = (int)(thumbHeight * ratio);
							 }
						 }

						 this.BackgroundImage = im.GetThumbnailImage(thumbWidth, thumbHeight, () => false, IntPtr.Zero);
					}
					catch (Exception ex)
					{
						// On a load failure the error is shown and the constructor returns without
						// a background image; the tooltip and comment are already set.
						MessageForm MyMess = new MessageForm(ex.Message, MessageType.Error, MessageButtons.OK, "");
						MyMess.ShowDialog(this);
						return;
					}
					finally
					{
						// Disposing the source image releases the file lock that Image.FromFile
						// holds. The thumbnail from GetThumbnailImage is a separate image and
						// stays in use.
						if (im != null)
							im.Dispose();
					}
				}
			}
		}

		public Image GetThumbnailImage()
		{
			return this.BackgroundImage;
		}

		public void UpdateCommentLabel()
		{
			// Comment must be non-null because its Length is read. A comment longer than 20
			// characters shows its first 20 plus "...", so a 25-character comment displays as 23
			// characters. The tooltip always carries the full text.
			if (_FileInfo.Comment.Length > 20)
				lblComment.Text = _FileInfo.Comment.Substring(0, 20) + "...";
			else
				lblComment.Text = _FileInfo.Comment;

			tt.SetToolTip(this.lblComment, _FileInfo.Comment + "\r\nDouble-click to open comment for edit");
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			if (_DeleteFileFromList != null)
			{
				_DeleteFileFromList(this);
			}
		}

		/// <summary>
		/// The display callback runs before this tile is marked selected.
		/// </summary>
		private void FileThumbnailControl_Click(object sender, EventArgs e)
		{
			if (_DisplayFile != null)
			{
				_DisplayFile(this);
			}
			Selected = true;
		}

		private void lblComment_DoubleClick(object sender, EventArgs e)
		{
			if (_EditComment != null)
			{
				_EditComment(this);
			}
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileThumbnailControl));
			this.tt = new System.Windows.Forms.ToolTip(this.components);
			this.lblComment = new System.Windows.Forms.Label();
			this.btnDelete = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
			this.SuspendLayout();
			// 
			// lblComment
			// 
			this.lblComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblComment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblComment.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblComment.Location = new System.Drawing.Point(-1, 104);
			this.lblComment.Name = "lblComment";
			this.lblComment.Size = new System.Drawing.Size(122, 18);
			this.lblComment.TabIndex = 2;
			this.lblComment.Text = "Image taken by xxxxx...";
			this.lblComment.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lblComment.DoubleClick += new System.EventHandler(this.lblComment_DoubleClick);
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDelete.BackColor = System.Drawing.Color.Transparent;
			this.btnDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
			this.btnDelete.Location = new System.Drawing.Point(107, 1);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(10, 10);
			this.btnDelete.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnDelete.TabIndex = 1;
			this.btnDelete.TabStop = false;
			this.tt.SetToolTip(this.btnDelete, "Remove file from the list");
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// FileThumbnailControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.lblComment);
			this.Controls.Add(this.btnDelete);
			this.Name = "FileThumbnailControl";
			this.Size = new System.Drawing.Size(120, 120);
			this.Click += new System.EventHandler(this.FileThumbnailControl_Click);
			((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
