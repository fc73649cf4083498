/*
 * Edits a 32-bit tag value as two four-digit hexadecimal boxes shown as "(xxxx,xxxx)". Keystrokes
 * are filtered to hex digits, and each edit is reported through HexChangedHandler as the integer
 * that TagsListHandler.ConvertTagToInteger builds from both boxes. Typing a fourth digit in the
 * first box moves focus to the second. Backspacing in an empty second box moves it back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using DICOMViewerDAL;

namespace DICOMIZER
{
	public delegate void HexChanged(int v);
	public class HexTextBox : UserControl
	{
		/// <summary>
		/// Matches one hex character; KeyPress tests each typed character on its own against it.
		/// </summary>
		Regex _regex = new Regex(@"[A-Fa-f0-9]");
		private HexChanged _HexChangedHandler = null;

		public HexChanged HexChangedHandler
		{
			get { return _HexChangedHandler; }
			set { _HexChangedHandler = value; }
		}

		#region TextAlignment
		private TextBox txtHex1;
		private Label label5;
		private Label label4;
		private Label label3;
		private TextBox txtHex2;

		public HorizontalAlignment TextAlignment
		{
			get { return txtHex1.TextAlign; }
			set { txtHex1.TextAlign = value; txtHex2.TextAlign = value; }
		}
		#endregion

		private System.ComponentModel.IContainer components = null;

		public HexTextBox()
		{
			InitializeComponent();
		}

		public int TagValue
		{
			get
			{
				return TagsListHandler.ConvertTagToInteger(txtHex1.Text, txtHex2.Text);
			}
			set
			{
				// The handlers are detached while the text is set in code, so assigning TagValue
				// does not raise HexChangedHandler. They are reattached at the end.
				txtHex1.TextChanged -= new System.EventHandler(this.txtHex1_TextChanged);
				txtHex2.TextChanged -= new System.EventHandler(this.txtHex2_TextChanged);
				// Zero or a negative value clears both boxes. Otherwise X8 pads to eight digits:
				// 0x00100010 gives "00100010", which splits into "0010" and "0010".
				if (value > 0)
				{
					string hex = value.ToString("X8");
					txtHex1.Text = hex.Substring(0, 4);
					txtHex2.Text = hex.Substring(4, 4);
				}
				else
				{
					txtHex1.Text = "";
					txtHex2.Text = "";
				}

				label3.Focus();
				txtHex1.TextChanged += new System.EventHandler(this.txtHex1_TextChanged);
				txtHex2.TextChanged += new System.EventHandler(this.txtHex2_TextChanged);
			}
		}

		private void txtHex_KeyPress(object sender, KeyPressEventArgs e)
		{
			string input = e.KeyChar.ToString();
			// Control characters such as backspace pass through. Any other character that is not a
			// hex digit is dropped by marking the event handled.
			if (!Char.IsControl(input, 0))
			{
				if (!_regex.IsMatch(input))
				{
					// discard any character that is not hexadecimal
					e.Handled = true;
				}
			}

			base.OnKeyPress(e);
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
			this.txtHex1 = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.txtHex2 = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtHex1
			// 
			this.txtHex1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtHex1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.txtHex1.Location = new System.Drawing.Point(7, 3);
			this.txtHex1.MaxLength = 4;
			this.txtHex1.Name = "txtHex1";
			this.txtHex1.Size = new System.Drawing.Size(29, 14);
			this.txtHex1.TabIndex = 0;
			this.txtHex1.TextChanged += new System.EventHandler(this.txtHex1_TextChanged);
			this.txtHex1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHex_KeyPress);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.White;
			this.label5.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label5.Location = new System.Drawing.Point(70, 3);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(14, 17);
			this.label5.TabIndex = 33;
			this.label5.Text = ")";
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.White;
			this.label4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label4.Location = new System.Drawing.Point(-1, 3);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(8, 17);
			this.label4.TabIndex = 32;
			this.label4.Text = "(";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.White;
			this.label3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label3.Location = new System.Drawing.Point(34, 3);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(8, 19);
			this.label3.TabIndex = 31;
			this.label3.Text = ",";
			// 
			// txtHex2
			// 
			this.txtHex2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtHex2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.txtHex2.Location = new System.Drawing.Point(44, 3);
			this.txtHex2.MaxLength = 4;
			this.txtHex2.Name = "txtHex2";
			this.txtHex2.Size = new System.Drawing.Size(29, 14);
			this.txtHex2.TabIndex = 10;
			this.txtHex2.TextChanged += new System.EventHandler(this.txtHex2_TextChanged);
			this.txtHex2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHex_KeyPress);
			this.txtHex2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtHex2_KeyUp);
			// 
			// HexTextBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.txtHex2);
			this.Controls.Add(this.txtHex1);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Name = "HexTextBox";
			this.Size = new System.Drawing.Size(80, 20);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void txtHex1_TextChanged(object sender, EventArgs e)
		{
			if (_HexChangedHandler != null)
			{
				_HexChangedHandler(TagsListHandler.ConvertTagToInteger(txtHex1.Text, txtHex2.Text));
			}

			// With MaxLength 4, this is reached when the first box is full, and focus then
			// advances.
			if (txtHex1.Text.Length == 4)
			{
				txtHex2.Focus();
			}
		}

		private void txtHex2_TextChanged(object sender, EventArgs e)
		{
			if (_HexChangedHandler != null)
			{
				_HexChangedHandler(TagsListHandler.ConvertTagToInteger(txtHex1.Text, txtHex2.Text));
			}
		}

		private void txtHex2_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Back)
			{
				if (txtHex2.Text.Length == 0)
				{
					txtHex1.Focus();
				}
			}
		}
	}
}
