/*
 * Wraps a borderless MaskedTextBox in a control that paints its own white background and thin
 * grey-blue border. The properties and the underscore-suffixed events forward to the inner box, so
 * bindings, text, focus and key handling all act on it. OnResize keeps the inner box 10 pixels
 * narrower than the control. It forces a height of 24 in single-line mode and lets the height
 * follow the control when Multiline is on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Globalization;
namespace Dorlalix.UserControls
{
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class usrMaskedTextBox : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MaskedTextBox txt;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txt = new System.Windows.Forms.MaskedTextBox();
            this.SuspendLayout();
            // 
            // txt
            // 
            this.txt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txt.BackColor = System.Drawing.Color.White;
            this.txt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt.Culture = new System.Globalization.CultureInfo("en-US");
            this.txt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            this.txt.Location = new System.Drawing.Point(6, 6);
            this.txt.Name = "txt";
            this.txt.Size = new System.Drawing.Size(179, 13);
            this.txt.TabIndex = 0;

            // 
            // usrMaskedTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.txt);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.Name = "usrMaskedTextBox";
            this.Size = new System.Drawing.Size(191, 26);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Gives direct access to the inner box for settings that are not forwarded here.
        /// </summary>
        public System.Windows.Forms.MaskedTextBox InnerControl
        {
            get { return this.txt; }
        }

        public string Mask
        {
            get { return this.txt.Mask; }
            set { this.txt.Mask = value; }
        }

        public bool Multiline
        {
            get { return this.txt.Multiline; }
            set { this.txt.Multiline = value; }
        }

        public HorizontalAlignment TextAlign
        {
            get { return this.txt.TextAlign; }
            set { this.txt.TextAlign = value; }
        }

        /// <summary>
        /// Bindings added through this property attach to the inner box, so a binding on Text
        /// follows the masked text itself.
        /// </summary>
        public ControlBindingsCollection DataBindings
        {
            get { return this.txt.DataBindings; }
        }
        [Category("Custom"), Browsable(true)]
        public override string Text
        {
            get { return this.txt.Text; }
            set
            {
                if (value != null && value.GetType() != typeof(System.String))
                    throw new System.Exception("Faild to bind non string to Text filed! ");

                this.txt.Text = value;
            }
        }
        /// <summary>
        /// Stored on the inner box, not on this control.
        /// </summary>
        [Category("Custom"), Browsable(true)]
        public object Tag
        {
            get { return this.txt.Tag; }
            set { this.txt.Tag = value; }
        }
        public bool UseSystemPasswordChar
        {
            get { return this.txt.UseSystemPasswordChar; }
            set { this.txt.UseSystemPasswordChar = value; }
        }

        public bool ReadOnly
        {
            get { return txt.ReadOnly; }
            set { this.txt.ReadOnly = value; }
        }

        /// <summary>
        /// Each event below is raised by the inner box, so handlers receive the MaskedTextBox as
        /// sender.
        /// </summary>
        public new event EventHandler TextChanged_
        {
            add { this.txt.TextChanged += value; }
            remove { this.txt.TextChanged -= value; }
        }

        public new event KeyEventHandler KeyDown_
        {
            add { this.txt.KeyDown += value; }
            remove { this.txt.KeyDown -= value; }
        }

        public new event KeyEventHandler KeyUp_
        {
            add { this.txt.KeyUp += value; }
            remove { this.txt.KeyUp -= value; }
        }

        public new event KeyPressEventHandler KeyPress_
        {
            add { this.txt.KeyPress += value; }
            remove { this.txt.KeyPress -= value; }
        }

        public new event EventHandler LostFocus_
        {
            add { this.txt.LostFocus += value; }
            remove { this.txt.LostFocus -= value; }
        }

        public new event EventHandler GotFocus_
        {
            add { this.txt.GotFocus += value; }
            remove { this.txt.GotFocus -= value; }
        }

        public new event EventHandler Validated_
        {
            add { this.txt.Validated += value; }
            remove { this.txt.Validated -= value; }
        }

        public new event MouseEventHandler MouseClick_
        {
            add { this.txt.MouseClick += value; }
            remove { this.txt.MouseClick -= value; }
        }

        #region fields
        /// <summary>
        /// Pixels the inner box is kept narrower, and in multiline mode shorter, than the control.
        /// </summary>
        private int _gap = 10;
        /// <summary>
        /// Width of the pen that OnPaint uses for the border.
        /// </summary>
        private float _penWidth = 0.5f;
        #endregion


        #region constructors
        public usrMaskedTextBox()
        {
            InitializeComponent();
            // UserPaint, AllPaintingInWmPaint and DoubleBuffer together draw the background and
            // border in one buffered pass, and ResizeRedraw repaints the border whenever the size
            // changes.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            // Runs after InitializeComponent so the height of 24 replaces the designer's height of
            // 26.
            Init();
        }
        #endregion


        #region private functions
        private void Init()
        {
            this.Size = new Size(this.Width, 24);
            this.txt.Size = new Size(this.Width - _gap, 24);
        }

        protected override void OnResize(EventArgs e)
        {
            if (!this.Multiline)
            {
                // A single-line control sized 191 by 40 becomes 191 by 24, with an inner box of
                // 181 by 24.
                this.Size = new Size(this.Width, 24);
                this.txt.Size = new Size(this.Width - _gap, 24);
            }
            else
            {
                // A multiline control of 200 by 60 gives an inner box of 190 by 50.
                this.txt.Size = new Size(this.Width - _gap, this.Height - _gap);
            }

            base.OnResize(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rect = this.ClientRectangle;
            // DrawRectangle reaches one pixel past the width and height, so both are reduced by
            // one to keep the right and bottom edges visible.
            rect.Height = rect.Height - 1;
            rect.Width = rect.Width - 1;
            Color color = Color.FromArgb(171, 183, 201);

            Brush brush = new SolidBrush(color);
            Pen p = new Pen(brush, this._penWidth);
            Brush whiteBrush = new SolidBrush(Color.White);

            // The whole client area is filled white first, and the border is drawn over it.
            e.Graphics.FillRectangle(whiteBrush, this.ClientRectangle);
            e.Graphics.DrawRectangle(p, rect);
            e.Graphics.Flush();
            brush.Dispose();
            p.Dispose();
            whiteBrush.Dispose();
        }
        #endregion


        #region Methods
        public void DeselectAll()
        {
            this.txt.DeselectAll();
        }
        /// <summary>
        /// Hides Control.Select so that focus goes to the inner box where typing happens.
        /// </summary>
        public void Select()
        {
            this.txt.Select();
        }
        public void SelectAll()
        {
            this.txt.SelectAll();
        }
        #endregion


    }
}
