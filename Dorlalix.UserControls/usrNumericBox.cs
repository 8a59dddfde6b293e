/*
 * A single-digit entry cell drawn as a fixed 16 by 24 box with a thin grey-blue border. A key
 * handler attached to the base class's KeyPress_ event lets at most one digit through, and each
 * resize restores the fixed size. The left border line is drawn only when IsFirstBox is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dorlalix.UserControls
{
    public class usrNumericBox : usrTextBox
    {
        #region Фабричный код

        /// <summary>
        /// When true, OnPaint also draws the left edge; otherwise only the top, right and bottom
        /// edges appear.
        /// </summary>
        public bool IsFirstBox
        {
        	get { return _isFirstBox; }
        	set { _isFirstBox = value; }
        }
        private bool _isFirstBox;
        private TextBox txt;
        private System.ComponentModel.IContainer components;

        #endregion


        private Size size = new Size(16, 24);
        public usrNumericBox()
        {
            this.Size = size;

            this.KeyPress_ += new KeyPressEventHandler(textKeyPressed);
        }

        /// <summary>
        /// Marking the key handled rejects it: any character outside 0-9 is rejected, and so is
        /// every key once Text holds something, so '7' in an empty box is kept but a following '3'
        /// is not.
        /// </summary>
        private void textKeyPressed(object sender, KeyPressEventArgs e)
        {
            string s = "0123456789";
            if (s.IndexOf(e.KeyChar) == -1 || Text.Length > 0)
            {
                e.Handled = true;
            }
        }
        protected override void OnResize(EventArgs e)
        {
            this.Size = size;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Color col = Color.FromArgb(171,183,201);
            Brush brush = new SolidBrush(col);
            Pen pen = new Pen(brush, 0.5f);

            Rectangle rect = this.ClientRectangle;

            if (_isFirstBox)
            {
            	e.Graphics.DrawLine(pen, rect.X, rect.Top, rect.X, rect.Bottom);
            }
            
            e.Graphics.DrawLine(pen, rect.X, rect.Y, rect.Width, rect.Y);
            // Right and bottom lines sit at Width-1 and Bottom-1 so they fall inside the client
            // area.
            e.Graphics.DrawLine(pen, rect.Width - 1, rect.Top, rect.Width - 1, rect.Bottom);
            e.Graphics.DrawLine(pen, rect.X, rect.Bottom - 1, rect.Width, rect.Bottom - 1);


            brush.Dispose();
            pen.Dispose();
        }

        #region Фабричный код

        protected override void Dispose( bool disposing )
        {
        	if ( disposing )
        	{
        		if ( components != null )
        		{
        			components.Dispose();
        		}
        	}
        	base.Dispose( disposing );
        }

        
        private	void InitializeComponent()
        {
        	this.txt = new System.Windows.Forms.TextBox();
        	this.SuspendLayout();
			// 
			// txt 
			// 
 			this.txt.Anchor = AnchorStyles.Left | AnchorStyles.Right; 
			this.txt.BackColor = Color.White; 
			this.txt.BorderStyle = System.Windows.Forms.BorderStyle.None; 
			this.txt.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204))); 
			this.txt.ForeColor = Color.FromArgb(30, 57, 91); 
			this.txt.Location = new System.Drawing.Point(5, 5); 
			this.txt.Name = "txt"; 
			this.txt.Size = new System.Drawing.Size(8, 13); 
			this.txt.TabIndex = 0; 
			// 
			// usrNumericBox 
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F); 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font; 
			this.BackColor = Color.White; 
			this.Controls.Add(this.txt);

			this.Name = "usrNumericBox";
			this.Size = new System.Drawing.Size(16, 24);

			this.Controls.SetChildIndex(this.txt, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
        }

        #endregion
    }
}
