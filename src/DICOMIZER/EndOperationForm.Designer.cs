namespace DICOMIZER
{
    partial class EndOperationForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnSelectFiles = new System.Windows.Forms.Button();
            this.btnDone = new System.Windows.Forms.Button();
            this.tt = new System.Windows.Forms.ToolTip(this.components);
            this.btnBurn = new System.Windows.Forms.Button();
            this.btnCommit = new System.Windows.Forms.Button();
            this.lblDevices = new System.Windows.Forms.Label();
            this.devicesComboBox = new System.Windows.Forms.ComboBox();
            this.statusProgressBar = new System.Windows.Forms.ProgressBar();
            this.labelStatusText = new System.Windows.Forms.Label();
            this.lblError = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnSelectFiles
            // 
            this.btnSelectFiles.BackColor = System.Drawing.Color.SlateGray;
            this.btnSelectFiles.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelectFiles.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectFiles.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectFiles.ForeColor = System.Drawing.Color.White;
            this.btnSelectFiles.Location = new System.Drawing.Point(40, 112);
            this.btnSelectFiles.Name = "btnSelectFiles";
            this.btnSelectFiles.Size = new System.Drawing.Size(189, 30);
            this.btnSelectFiles.TabIndex = 5;
            this.btnSelectFiles.Text = "Open destination folder";
            this.tt.SetToolTip(this.btnSelectFiles, "Open folder where converted files were stored");
            this.btnSelectFiles.UseVisualStyleBackColor = false;
            this.btnSelectFiles.Click += new System.EventHandler(this.btnSelectFiles_Click);
            // 
            // btnDone
            // 
            this.btnDone.BackColor = System.Drawing.Color.SlateGray;
            this.btnDone.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDone.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDone.ForeColor = System.Drawing.Color.White;
            this.btnDone.Location = new System.Drawing.Point(40, 205);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(189, 30);
            this.btnDone.TabIndex = 7;
            this.btnDone.Text = "Done";
            this.tt.SetToolTip(this.btnDone, "Return to start window");
            this.btnDone.UseVisualStyleBackColor = false;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // tt
            // 
            this.tt.AutoPopDelay = 20000;
            this.tt.InitialDelay = 500;
            this.tt.ReshowDelay = 100;
            // 
            // btnBurn
            // 
            this.btnBurn.BackColor = System.Drawing.Color.SlateGray;
            this.btnBurn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBurn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBurn.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnBurn.ForeColor = System.Drawing.Color.White;
            this.btnBurn.Location = new System.Drawing.Point(40, 65);
            this.btnBurn.Name = "btnBurn";
            this.btnBurn.Size = new System.Drawing.Size(189, 30);
            this.btnBurn.TabIndex = 8;
            this.btnBurn.Text = "Burn to disk";
            this.tt.SetToolTip(this.btnBurn, "Open folder where converted files were stored");
            this.btnBurn.UseVisualStyleBackColor = false;
            this.btnBurn.Click += new System.EventHandler(this.btnBurn_Click);
            // 
            // btnCommit
            // 
            this.btnCommit.BackColor = System.Drawing.Color.SlateGray;
            this.btnCommit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCommit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCommit.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCommit.ForeColor = System.Drawing.Color.White;
            this.btnCommit.Location = new System.Drawing.Point(40, 157);
            this.btnCommit.Name = "btnCommit";
            this.btnCommit.Size = new System.Drawing.Size(189, 30);
            this.btnCommit.TabIndex = 6;
            this.btnCommit.Text = "Commit and Delete";
            this.tt.SetToolTip(this.btnCommit, "Commit files to storage server and delete from convertion output folder");
            this.btnCommit.UseVisualStyleBackColor = false;
            // 
            // lblDevices
            // 
            this.lblDevices.AutoSize = true;
            this.lblDevices.BackColor = System.Drawing.Color.Transparent;
            this.lblDevices.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDevices.ForeColor = System.Drawing.Color.White;
            this.lblDevices.Location = new System.Drawing.Point(38, 11);
            this.lblDevices.Name = "lblDevices";
            this.lblDevices.Size = new System.Drawing.Size(116, 16);
            this.lblDevices.TabIndex = 9;
            this.lblDevices.Text = "Media devices:";
            // 
            // devicesComboBox
            // 
            this.devicesComboBox.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.devicesComboBox.FormattingEnabled = true;
            this.devicesComboBox.Location = new System.Drawing.Point(40, 31);
            this.devicesComboBox.Name = "devicesComboBox";
            this.devicesComboBox.Size = new System.Drawing.Size(189, 21);
            this.devicesComboBox.TabIndex = 9;
            this.devicesComboBox.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.devicesComboBox_Format);
            // 
            // statusProgressBar
            // 
            this.statusProgressBar.Location = new System.Drawing.Point(235, 72);
            this.statusProgressBar.Name = "statusProgressBar";
            this.statusProgressBar.Size = new System.Drawing.Size(229, 16);
            this.statusProgressBar.TabIndex = 10;
            this.statusProgressBar.Visible = false;
            // 
            // labelStatusText
            // 
            this.labelStatusText.BackColor = System.Drawing.Color.Transparent;
            this.labelStatusText.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelStatusText.ForeColor = System.Drawing.Color.Yellow;
            this.labelStatusText.Location = new System.Drawing.Point(235, 31);
            this.labelStatusText.Name = "labelStatusText";
            this.labelStatusText.Size = new System.Drawing.Size(229, 38);
            this.labelStatusText.TabIndex = 11;
            this.labelStatusText.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblError
            // 
            this.lblError.BackColor = System.Drawing.Color.Transparent;
            this.lblError.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblError.ForeColor = System.Drawing.Color.Yellow;
            this.lblError.Location = new System.Drawing.Point(235, 65);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(229, 281);
            this.lblError.TabIndex = 12;
            // 
            // EndOperationForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(119)))), ((int)(((byte)(155)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(473, 355);
            this.Controls.Add(this.btnCommit);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.btnSelectFiles);
            this.Controls.Add(this.btnBurn);
            this.Controls.Add(this.devicesComboBox);
            this.Controls.Add(this.labelStatusText);
            this.Controls.Add(this.statusProgressBar);
            this.Controls.Add(this.lblDevices);
            this.Controls.Add(this.lblError);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "EndOperationForm";
            this.Text = "EndOperationForm";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.EndOperationForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.EndOperationForm_DragEnter);
            this.Resize += new System.EventHandler(this.EndOperationForm_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnSelectFiles;
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.ToolTip tt;
        private System.Windows.Forms.Button btnBurn;
        private System.Windows.Forms.Label lblDevices;
        private System.Windows.Forms.ComboBox devicesComboBox;
        private System.Windows.Forms.ProgressBar statusProgressBar;
        private System.Windows.Forms.Label labelStatusText;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.Button btnCommit;
    }
}
