namespace Dorlalix.UserControls
{
	partial class usrTextBox
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.TextBox txt;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.txt = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txt
			// 
			this.txt.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txt.BackColor = System.Drawing.Color.White;
			this.txt.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txt.ForeColor = System.Drawing.Color.FromArgb(30, 57, 91);
			this.txt.Location = new System.Drawing.Point(6, 6);
			this.txt.Name = "txt";
			this.txt.Size = new System.Drawing.Size(179, 13);
			this.txt.TabIndex = 0;
			// 
			// usrTextBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.txt);
			this.Font = new System.Drawing.Font("Arial", 8.25F);
			this.Name = "usrTextBox";
			this.Size = new System.Drawing.Size(191, 26);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
