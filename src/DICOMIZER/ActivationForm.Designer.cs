namespace DICOMIZER
{
    partial class ActivationForm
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
            this.lblSerial = new System.Windows.Forms.Label();
            this.txtSerial = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.btnRegCode = new System.Windows.Forms.Button();
            this.lblRegCode = new System.Windows.Forms.Label();
            this.txtRegCode = new System.Windows.Forms.TextBox();
            this.lblActivationCode = new System.Windows.Forms.Label();
            this.txtActivationCode = new System.Windows.Forms.TextBox();
            this.btnActivate = new System.Windows.Forms.Button();
            this.lblActivated = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblSerial
            // 
            this.lblSerial.AutoSize = true;
            this.lblSerial.BackColor = System.Drawing.Color.Transparent;
            this.lblSerial.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSerial.ForeColor = System.Drawing.Color.White;
            this.lblSerial.Location = new System.Drawing.Point(38, 30);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.TabIndex = 0;
            this.lblSerial.Text = "Serial number:";
            // 
            // txtSerial
            // 
            this.txtSerial.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtSerial.Location = new System.Drawing.Point(200, 27);
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.Size = new System.Drawing.Size(400, 22);
            this.txtSerial.TabIndex = 1;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.BackColor = System.Drawing.Color.Transparent;
            this.lblEmail.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblEmail.ForeColor = System.Drawing.Color.White;
            this.lblEmail.Location = new System.Drawing.Point(38, 70);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.TabIndex = 2;
            this.lblEmail.Text = "E-mail:";
            // 
            // txtEmail
            // 
            this.txtEmail.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtEmail.Location = new System.Drawing.Point(200, 67);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(400, 22);
            this.txtEmail.TabIndex = 3;
            // 
            // btnRegCode
            // 
            this.btnRegCode.BackColor = System.Drawing.Color.SlateGray;
            this.btnRegCode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRegCode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRegCode.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnRegCode.ForeColor = System.Drawing.Color.White;
            this.btnRegCode.Location = new System.Drawing.Point(200, 105);
            this.btnRegCode.Name = "btnRegCode";
            this.btnRegCode.Size = new System.Drawing.Size(189, 30);
            this.btnRegCode.TabIndex = 4;
            this.btnRegCode.Text = "Get registration code";
            this.btnRegCode.UseVisualStyleBackColor = false;
            this.btnRegCode.Click += new System.EventHandler(this.btnRegCode_Click);
            // 
            // lblRegCode
            // 
            this.lblRegCode.AutoSize = true;
            this.lblRegCode.BackColor = System.Drawing.Color.Transparent;
            this.lblRegCode.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblRegCode.ForeColor = System.Drawing.Color.White;
            this.lblRegCode.Location = new System.Drawing.Point(38, 160);
            this.lblRegCode.Name = "lblRegCode";
            this.lblRegCode.TabIndex = 5;
            this.lblRegCode.Text = "Registration code:";
            // 
            // txtRegCode
            // 
            this.txtRegCode.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtRegCode.Location = new System.Drawing.Point(200, 157);
            this.txtRegCode.Multiline = true;
            this.txtRegCode.ReadOnly = true;
            this.txtRegCode.Name = "txtRegCode";
            this.txtRegCode.Size = new System.Drawing.Size(600, 50);
            this.txtRegCode.TabIndex = 6;
            // 
            // lblActivationCode
            // 
            this.lblActivationCode.AutoSize = true;
            this.lblActivationCode.BackColor = System.Drawing.Color.Transparent;
            this.lblActivationCode.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblActivationCode.ForeColor = System.Drawing.Color.White;
            this.lblActivationCode.Location = new System.Drawing.Point(38, 250);
            this.lblActivationCode.Name = "lblActivationCode";
            this.lblActivationCode.TabIndex = 7;
            this.lblActivationCode.Text = "Activation code:";
            // 
            // txtActivationCode
            // 
            this.txtActivationCode.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtActivationCode.Location = new System.Drawing.Point(200, 247);
            this.txtActivationCode.Name = "txtActivationCode";
            this.txtActivationCode.Size = new System.Drawing.Size(400, 22);
            this.txtActivationCode.TabIndex = 8;
            // 
            // btnActivate
            // 
            this.btnActivate.BackColor = System.Drawing.Color.SlateGray;
            this.btnActivate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnActivate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnActivate.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnActivate.ForeColor = System.Drawing.Color.White;
            this.btnActivate.Location = new System.Drawing.Point(200, 285);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Size = new System.Drawing.Size(189, 30);
            this.btnActivate.TabIndex = 9;
            this.btnActivate.Text = "Activate";
            this.btnActivate.UseVisualStyleBackColor = false;
            this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
            // 
            // lblActivated
            // 
            this.lblActivated.AutoSize = true;
            this.lblActivated.BackColor = System.Drawing.Color.Transparent;
            this.lblActivated.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblActivated.ForeColor = System.Drawing.Color.Yellow;
            this.lblActivated.Location = new System.Drawing.Point(200, 335);
            this.lblActivated.Name = "lblActivated";
            this.lblActivated.TabIndex = 10;
            this.lblActivated.Text = "MODALIZER is activated.";
            this.lblActivated.Visible = false;
            // 
            // ActivationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(119)))), ((int)(((byte)(155)))));
            this.ClientSize = new System.Drawing.Size(896, 560);
            this.Controls.Add(this.lblSerial);
            this.Controls.Add(this.txtSerial);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.btnRegCode);
            this.Controls.Add(this.lblRegCode);
            this.Controls.Add(this.txtRegCode);
            this.Controls.Add(this.lblActivationCode);
            this.Controls.Add(this.txtActivationCode);
            this.Controls.Add(this.btnActivate);
            this.Controls.Add(this.lblActivated);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ActivationForm";
            this.Text = "ActivationForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblSerial;
        private System.Windows.Forms.TextBox txtSerial;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Button btnRegCode;
        private System.Windows.Forms.Label lblRegCode;
        private System.Windows.Forms.TextBox txtRegCode;
        private System.Windows.Forms.Label lblActivationCode;
        private System.Windows.Forms.TextBox txtActivationCode;
        private System.Windows.Forms.Button btnActivate;
        private System.Windows.Forms.Label lblActivated;
    }
}
