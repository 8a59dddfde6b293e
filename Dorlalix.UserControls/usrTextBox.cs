/*
 * Draws a text field as a white panel with a thin grey-blue border around a borderless inner
 * TextBox, txt. The outer control handles layout and painting: on resize it keeps txt inset by
 * _gap, and on paint it draws the border. Text, Tag, DataBindings, the editing flags, the
 * selection methods and the underscore-suffixed events pass straight through to txt, so callers
 * work with the inner box through this wrapper.
 */
using System;
using System.Security.Permissions;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Dorlalix.UserControls
{
	/// <summary>
	/// TextBox +
	/// </summary>
	[PermissionSetAttribute(SecurityAction.Demand, Name = "FullTrust")]
	public partial class usrTextBox : UserControl
	{
		#region Variables

		/// <summary>
		/// Width taken away from txt. At the designer width of 191, txt is 181 wide.
		/// </summary>
		private int _gap = 10;
		private float _penWidth = 0.5f;

		#endregion

		#region Ctor

		public usrTextBox()
		{
			InitializeComponent();
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			Init();
		}

		#endregion

		#region methods

		private void Init()
		{
			// Single-line height is fixed at 24, replacing the designer's 26.
			this.Size = new Size(this.Width, 24);
			txt.Size = new Size(this.Width - _gap, 24);
		}

		#endregion

		#region override methods

		/// <summary>
		/// При изменении размеров контрола транзит его изменение на поле для ввода текста
		/// </summary>
		/// <param name="e"></param>
		protected override void OnResize(EventArgs e)
		{
			// In single-line mode the height is pinned to 24. Setting Size here raises another
			// resize only if the size changed, so the second pass finds 24 and stops. In multiline
			// mode the height follows the control, less _gap.
			if (!Multiline)
			{
				this.Size = new Size(this.Width, 24);
				txt.Size = new Size(this.Width - _gap, 24);
			}
			else
				txt.Size = new Size(this.Width - _gap, this.Height - _gap);

			base.OnResize(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle rectangle = this.ClientRectangle;

			// DrawRectangle covers Width+1 by Height+1 pixels, so shrinking by one keeps the right
			// and bottom edges inside the client area.
			rectangle.Height -= 1;
			rectangle.Width -= 1;

            Color color = Color.FromArgb(171, 183, 201);
            Brush brush = new SolidBrush(color);
            Pen p = new Pen(brush, _penWidth);
			
			// The fill uses the full, unshrunk area, and the border is drawn over it.
			e.Graphics.FillRectangle(Brushes.White, this.ClientRectangle);
			e.Graphics.DrawRectangle(p, rectangle);
			e.Graphics.Flush();
            brush.Dispose();
			p.Dispose();
		}
		#endregion

		#region операции с содержимым

		[Category("Custom")]
		[Browsable(true)]
		public override string Text
		{
			// The text lives only in txt, and the control's own base Text is never set.
			get { return txt.Text; }
			set
			{
				if (value != null && value.GetType() != typeof(string))
					throw new Exception("Faild to bind non string to Text filed! ");

				txt.Text = value;
			}
		}
        
        [Browsable(true)]
        [Category("Custom")]
		public object Tag
		{
			get { return txt.Tag; }
			set { txt.Tag = value; }
		}
        
        public bool Multiline
		{
			get { return txt.Multiline; }
			set { txt.Multiline = value; }
		}
        
        public HorizontalAlignment TextAlign
		{
			get { return txt.TextAlign; }
			set { txt.TextAlign = value; }
		}
        
        /// <summary>
        /// Bindings attach to txt, so a binding on Text updates the inner box.
        /// </summary>
        public ControlBindingsCollection DataBindings
		{
			get { return txt.DataBindings; }
		}
        
        public bool UseSystemPasswordChar
		{
			get { return txt.UseSystemPasswordChar; }
			set { txt.UseSystemPasswordChar = value; }
		}
        
        public bool ReadOnly
		{
			get { return txt.ReadOnly; }
			set { txt.ReadOnly = value; }
		}
        
        public void DeselectAll()
		{
			txt.DeselectAll();
		}
        
        /// <summary>
        /// Hides Control.Select and moves focus into txt.
        /// </summary>
        public void Select()
		{
			txt.Select();
		}
        
        public void SelectAll()
		{
			txt.SelectAll();
		}

		#endregion

		#region События 

		/// <summary>
		/// Each event below forwards subscriptions to the matching txt event, so handlers receive
		/// txt, not this control, as sender.
		/// </summary>
		public event EventHandler TextChanged_
		{
			add { txt.TextChanged += value; }
			remove { txt.TextChanged -= value; }
		}
		
		public event KeyEventHandler KeyDown_
		{
			add { txt.KeyDown += value; }
			remove { txt.KeyDown -= value; }
		}
		
        public event KeyEventHandler KeyUp_
		{
			add { txt.KeyUp += value; }
			remove { txt.KeyUp -= value; }
		}
		
        public event KeyPressEventHandler KeyPress_
		{
			add { txt.KeyPress += value; }
			remove { txt.KeyPress -= value; }
		}
		
        public event EventHandler LostFocus_
		{
			add { txt.LostFocus += value; }
			remove { txt.LostFocus -= value; }
		}
		
        public event EventHandler GotFocus_
		{
			add { txt.GotFocus += value; }
			remove { txt.GotFocus -= value; }
		}
		
        public event EventHandler Validated_
		{
			add { txt.Validated += value; }
			remove { txt.Validated -= value; }
		}
		
        public event MouseEventHandler MouseClick_
		{
			add { txt.MouseClick += value; }
			remove { txt.MouseClick -= value; }
		}

		#endregion
		
	}
}
