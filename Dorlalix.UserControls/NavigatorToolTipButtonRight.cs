using System.Drawing;
using System.Windows.Forms;

namespace Dorlalix.UserControls
{
	/// <summary>
	/// Summary description for NavigatorToolTipButtonRight.
	/// </summary>
	public class NavigatorToolTipButtonRight : ToolStripButton
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>Объект-Image мышка находится в обычном состоянии</summary>
		private Image _btnNormal;

		/// <summary>Объект-Image мышка на контроле</summary>
		private Image _btnHover;

		/// <summary>Объект-Image кнопка нажата</summary>
		private Image _btnPressed;

		/// <summary>Объект-Image кнопка заблокирована</summary>
		private Image _btnDisable;

		/// <summary>Индикатор наведения мыши</summary>
		private bool _bMouseHover;

		/// <summary>Индикатор блокировки кнопки</summary>
		private bool _bDisabled;

		/// <summary>
		/// Метод, необходимый для правильного диспозита объекта.
		/// </summary>
		/// <param name="disposing"> - true если вызван из интерфейса IDisposable </param>
		protected override void Dispose(bool disposing)
		{
			// The designer container is disposed only on an explicit dispose, never from the
			// finalizer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			if (disposing)
			{
				// These images come from the resources property; disposing them here assumes each
				// call to that property returned a new instance.
				this._btnNormal.Dispose();
				this._btnHover.Dispose();
				this._btnPressed.Dispose();
				this._btnDisable.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#region Конструкторы

		public NavigatorToolTipButtonRight()
		{
			InitializeComponent();
			InitButtonsPictures();
		}

		public NavigatorToolTipButtonRight(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
			InitButtonsPictures();
		}

		#endregion
				
		/// <summary>
		/// Метод, инициализирующий поля с изображениями, используемые для рисования.
		/// </summary>
		private void InitButtonsPictures()
		{
			this._btnNormal = global::Dorlalix.UserControls.Properties.Resources.btn_next_normal;
			this._btnHover = global::Dorlalix.UserControls.Properties.Resources.btn_next_hover;
			this._btnPressed = global::Dorlalix.UserControls.Properties.Resources.btn_next_pressed;
			this._btnDisable = global::Dorlalix.UserControls.Properties.Resources.btn_next_disable;
		}

		/// <summary>
		/// Перегрузка, срабатывающая после изменения состояния кнопки "Enabled".
		/// </summary>
		/// <param name="e"></param>
		protected override void OnEnabledChanged(System.EventArgs e)
		{
			// The flag is read from Enabled, so a notification without a real change leaves it right.
			this._bDisabled = !this.Enabled;
			base.OnEnabledChanged(e);
		}
        
		/// <summary>
		/// Перегрузка, срабатывающая после покидания кнопкой зоны мыши.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseLeave(System.EventArgs e)
		{
			this._bMouseHover = false;
			base.OnMouseLeave (e);
		}
  
		/// <summary>
		/// Перегрузка, срабатывающая после наведения мыши на кнопку.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseEnter(System.EventArgs e)
		{
			this._bMouseHover = true;
			base.OnMouseEnter (e);
		}

		/// <summary>
		/// Перегрузка, срабатывающая во время отрисовки кнопки.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{			
			System.Drawing.PointF spPoint;
			System.Drawing.Graphics formGraph = e.Graphics;

			//Первоначальный фон кнопки отрисуется здесь
			Image img;
			spPoint = new System.Drawing.PointF(0, 0);

			// Disabled takes priority over hover and pressed.
			if (this._bDisabled)
				img = this.ButtonDisabled();
			else
				img = this.ButtonHover(this._bMouseHover);

			// The image is drawn at the top-left corner unscaled; the item size does not change
			// it.
			formGraph.DrawImage(img, spPoint);

			if (this.Paint != null)
				this.Paint(this, e);
		}
     
		/// <summary>
		/// Метод выбора изображения кнопки нажатой мышью.
		/// </summary>
		/// <param name="bPressed"></param>
		private Image ButtonPressed(bool bPressed)
		{
			if (bPressed)
				return _btnPressed;
			else
				return _btnHover;
		}


		/// <summary>
		/// Метод выбора изображения кнопки мыши над кнопкой.
		/// </summary>
		/// <param name="bHover"></param>
		private Image ButtonHover(bool bHover)
		{
			// Over the item the image is pressed or hover; off the item it is normal.
			if (bHover)
				return ButtonPressed(this.Pressed);
			else
				return _btnNormal;
		}

		/// <summary>
		/// Метод выбоора изображения заблокированной кнопки.
		/// </summary>
		private Image ButtonDisabled()
		{
			return _btnDisable;
		}

		/// <summary>
		/// Метод выбора изображения кнопки.
		/// </summary>
		private Image ButtonNormal()
		{
			return _btnNormal;
		}

		/// <summary>
		/// Поле-событие, срабатывающее после отрисовки кнопки.
		/// </summary>
		public new event System.Windows.Forms.PaintEventHandler Paint;
	}
}
