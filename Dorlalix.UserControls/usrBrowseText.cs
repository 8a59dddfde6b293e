/*
 * A single-line text box with a browse button anchored to its right edge. Text reads and writes
 * the inner text box, BrowseButtonClicked passes subscriptions straight to the button's
 * MouseClick, and HideBrowseButton shows or hides the button. Every resize pins the height to 24
 * and keeps the width at 50 or more.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;

namespace Dorlalix.UserControls
{
	public class usrBrowseText : UserControl
	{
		/// <summary>
		/// Height that OnResize forces after every resize, whatever the requested height was.
		/// </summary>
		private const int _height = 24;
        private bool _hideBrowseButton;
        private System.ComponentModel.IContainer components;
        private LoupeButton btn_browse;
        private usrTextBox txt_text;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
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
            this.btn_browse = new Dorlalix.UserControls.LoupeButton(this.components);
            this.txt_text = new Dorlalix.UserControls.usrTextBox();
            this.SuspendLayout();
            //
            // btn_browse
            //
            this.btn_browse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_browse.Location = new System.Drawing.Point(176, 0);
            this.btn_browse.Margin = new System.Windows.Forms.Padding(0);
            this.btn_browse.Name = "btn_browse";
            this.btn_browse.Size = new System.Drawing.Size(24, 24);
            this.btn_browse.TabIndex = 0;
            this.btn_browse.Text = "browseButton1";
            this.btn_browse.UseVisualStyleBackColor = true;
            //
            // txt_text
            //
            this.txt_text.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_text.BackColor = System.Drawing.Color.White;
            this.txt_text.Font = new System.Drawing.Font("Arial", 8.25F);
            this.txt_text.Location = new System.Drawing.Point(0, 0);
            this.txt_text.Margin = new System.Windows.Forms.Padding(0);
            this.txt_text.Multiline = false;
            this.txt_text.Name = "txt_text";
            this.txt_text.ReadOnly = false;
            this.txt_text.Size = new System.Drawing.Size(174, 24);
            this.txt_text.TabIndex = 1;
            this.txt_text.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txt_text.UseSystemPasswordChar = false;
            //
            // usrBrowseText
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txt_text);
            this.Controls.Add(this.btn_browse);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "usrBrowseText";
            this.Size = new System.Drawing.Size(200, 24);
            this.ResumeLayout(false);

		}
		#endregion

        public override string Text
        {
            get { return txt_text.Text; }
            set { txt_text.Text = value; }
        }

        public bool HideBrowseButton
        {
            get { return _hideBrowseButton; }
            set
            {
                _hideBrowseButton = value;
                // The field only records the last request, and the button's visibility follows it.
                HideShowBrowseButton(value);
            }
        }

        /// <summary>
        /// Handlers attach to the button itself, so the sender they receive is the button rather
        /// than this control.
        /// </summary>
        public event MouseEventHandler BrowseButtonClicked
        {
            add { btn_browse.MouseClick += value; }
            remove { btn_browse.MouseClick -= value; }
        }

        public usrBrowseText()
        {
            InitializeComponent();
        }

        protected override void OnPaddingChanged(EventArgs e)
        {
            // Any padding assigned is reset to empty.
            this.Padding = Padding.Empty;
        }

        protected override void OnResize(EventArgs e)
        {
            // If the UserControl gets too narrow to host the txtbox and
            // the button, force a minimum width.
            if (this.Width < 50) {
               this.Width = 50;
            }
            // For example, a request for 30 by 40 ends as 50 by 24.
            this.Size = new Size(this.Width, _height);
            base.OnResize(e);
        }

        private void HideShowBrowseButton(bool hide)
        {
            if (hide)
            {
                btn_browse.Hide();
            }
            else
            {
                btn_browse.Show();
            }
        }
    }


}
