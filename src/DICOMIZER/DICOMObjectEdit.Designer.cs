namespace DICOMIZER
{
    partial class DICOMObjectEdit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.lvTags = new System.Windows.Forms.ListView();
            this.chTag = new System.Windows.Forms.ColumnHeader();
            this.chVR = new System.Windows.Forms.ColumnHeader();
            this.chValue = new System.Windows.Forms.ColumnHeader();
            this.pnlEditTag = new System.Windows.Forms.Panel();
            this.hexTag = new DICOMIZER.HexTextBox();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.btnSetTag = new System.Windows.Forms.Button();
            this.btnRemoveTag = new System.Windows.Forms.Button();
            this.pnlEditTag.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvTags
            // 
            this.lvTags.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chTag,
            this.chVR,
            this.chValue});
            this.lvTags.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvTags.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lvTags.FullRowSelect = true;
            this.lvTags.GridLines = true;
            this.lvTags.HideSelection = false;
            this.lvTags.Location = new System.Drawing.Point(0, 0);
            this.lvTags.MultiSelect = false;
            this.lvTags.Name = "lvTags";
            this.lvTags.Size = new System.Drawing.Size(569, 179);
            this.lvTags.TabIndex = 0;
            this.lvTags.UseCompatibleStateImageBehavior = false;
            this.lvTags.View = System.Windows.Forms.View.Details;
            this.lvTags.SelectedIndexChanged += new System.EventHandler(this.lvTags_SelectedIndexChanged);
            // 
            // chTag
            // 
            this.chTag.Text = "Tag";
            this.chTag.Width = 100;
            // 
            // chVR
            // 
            this.chVR.Text = "VR";
            this.chVR.Width = 40;
            // 
            // chValue
            // 
            this.chValue.Text = "Value";
            this.chValue.Width = 425;
            // 
            // pnlEditTag
            // 
            this.pnlEditTag.Controls.Add(this.hexTag);
            this.pnlEditTag.Controls.Add(this.txtValue);
            this.pnlEditTag.Controls.Add(this.btnSetTag);
            this.pnlEditTag.Controls.Add(this.btnRemoveTag);
            this.pnlEditTag.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlEditTag.Location = new System.Drawing.Point(0, 179);
            this.pnlEditTag.Name = "pnlEditTag";
            this.pnlEditTag.Size = new System.Drawing.Size(569, 28);
            this.pnlEditTag.TabIndex = 1;
            // 
            // hexTag
            // 
            this.hexTag.Location = new System.Drawing.Point(3, 4);
            this.hexTag.Name = "hexTag";
            this.hexTag.Size = new System.Drawing.Size(80, 20);
            this.hexTag.TabIndex = 0;
            // 
            // txtValue
            // 
            this.txtValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtValue.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtValue.Location = new System.Drawing.Point(89, 4);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(310, 21);
            this.txtValue.TabIndex = 1;
            this.txtValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtValue_KeyDown);
            // 
            // btnSetTag
            // 
            this.btnSetTag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetTag.BackColor = System.Drawing.Color.White;
            this.btnSetTag.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSetTag.Enabled = false;
            this.btnSetTag.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetTag.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSetTag.ForeColor = System.Drawing.Color.Black;
            this.btnSetTag.Location = new System.Drawing.Point(405, 2);
            this.btnSetTag.Name = "btnSetTag";
            this.btnSetTag.Size = new System.Drawing.Size(80, 24);
            this.btnSetTag.TabIndex = 2;
            this.btnSetTag.Text = "Add / Set";
            this.btnSetTag.UseVisualStyleBackColor = false;
            this.btnSetTag.Click += new System.EventHandler(this.btnSetTag_Click);
            // 
            // btnRemoveTag
            // 
            this.btnRemoveTag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveTag.BackColor = System.Drawing.Color.White;
            this.btnRemoveTag.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRemoveTag.Enabled = false;
            this.btnRemoveTag.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemoveTag.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnRemoveTag.ForeColor = System.Drawing.Color.Black;
            this.btnRemoveTag.Location = new System.Drawing.Point(487, 2);
            this.btnRemoveTag.Name = "btnRemoveTag";
            this.btnRemoveTag.Size = new System.Drawing.Size(80, 24);
            this.btnRemoveTag.TabIndex = 3;
            this.btnRemoveTag.Text = "Remove";
            this.btnRemoveTag.UseVisualStyleBackColor = false;
            this.btnRemoveTag.Click += new System.EventHandler(this.btnRemoveTag_Click);
            // 
            // DICOMObjectEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvTags);
            this.Controls.Add(this.pnlEditTag);
            this.Name = "DICOMObjectEdit";
            this.Size = new System.Drawing.Size(569, 207);
            this.pnlEditTag.ResumeLayout(false);
            this.pnlEditTag.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvTags;
        private System.Windows.Forms.ColumnHeader chTag;
        private System.Windows.Forms.ColumnHeader chVR;
        private System.Windows.Forms.ColumnHeader chValue;
        private System.Windows.Forms.Panel pnlEditTag;
        private HexTextBox hexTag;
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.Button btnSetTag;
        private System.Windows.Forms.Button btnRemoveTag;
    }
}
