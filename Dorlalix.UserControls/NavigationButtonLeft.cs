using System.Drawing;
using System.Windows.Forms;

namespace Dorlalix.UserControls
{
	/// <summary>
	/// Summary description for NavigatorButtonLeft.
	/// </summary>
	public class NavigationButtonLeft : Button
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

        /// <summary>
        /// Метод, необходимый для правильного диспозита объекта.
        /// </summary>
        /// <param name="disposing"> - true если вызван из интерфейса IDisposable </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                _btnNormal.Dispose();
                _btnHover.Dispose();
                _btnPressed.Dispose();
                _btnDisable.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            
        }

	#region Конструкторы

		/// <summary>
		/// Конструктор по умолчанию.
		/// </summary>
		public NavigationButtonLeft()
		{
			InitializeComponent();
			InitControl();
            InitPictures();
		}

		/// <summary>
		/// Конструктор-перегрузка.
		/// </summary>
		/// <param name="container"></param>
        public NavigationButtonLeft(System.ComponentModel.IContainer container)            
		{
			// This constructor adds the control to the container only after it is fully
			// initialized, unlike the other classes, which add first.
			InitializeComponent();
			InitControl();
            InitPictures();

            container.Add(this);
		}

	#endregion

        /// <summary>
        /// Метод, задающий стили отрисовки и размер кнопки.
        /// </summary>
        private void InitControl()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            // The button has a fixed 24 by 24 size matching its images.
            Size = new Size(24,24);
        }

        private void InitPictures()
        {
            _btnNormal = global::Dorlalix.UserControls.Properties.Resources.btn_prev_normal;
            _btnHover= global::Dorlalix.UserControls.Properties.Resources.btn_prev_hover;
            _btnPressed = global::Dorlalix.UserControls.Properties.Resources.btn_prev_pressed;
            _btnDisable = global::Dorlalix.UserControls.Properties.Resources.btn_prev_disable;
        }

	#region Переопределенные методы

		/// <summary>
		/// Метод-перегрузка, срабатывающий после изменения размера кнопки.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnResize(System.EventArgs e)
		{
        	// Every resize forces the size back to 24 by 24; base.OnResize is not called, so
        	// Resize handlers never run.
        	Size = new Size(24,24);
		}

		/// <summary>
		/// Метод-перегрузка, срабатывающий во время отрисовки кнопки.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics formGraph = e.Graphics;
            //Первоначальный фон кнопки отрисуется здесь
            var spPoint = new System.Drawing.PointF(0, 0);

            // Pressed needs capture, the left button held and the cursor inside the client
            // rectangle.
            bool bPressed = Capture && (MouseButtons & MouseButtons.Left) != 0 && ClientRectangle.Contains(this.PointToClient(Control.MousePosition));
            bool bMouseHover = ClientRectangle.Contains(this.PointToClient(Control.MousePosition));
            bool bEnabled = Enabled;

            // Later checks override earlier ones, giving priority disabled, then pressed, then
            // hover, then normal.
            Image img = ButtonNormal();

            if (bMouseHover) img = ButtonHover();
            if (bPressed) img = ButtonPressed();
            if (!bEnabled) img = ButtonDisabled();

            // The image is drawn at the origin unscaled, with no background drawn first.
            formGraph.DrawImage(img, spPoint);

            // Subscribers to this event, which hides Control.Paint, are notified only after the
            // image is drawn.
            if (Paint != null)
            {
				Paint(this, e);
            }       
        }
	#endregion

        /// <summary>
        /// Метод выбора изображения кнопки нажатой мышью.
        /// </summary>
        private Image ButtonPressed()
        {
            return _btnPressed;
        }
     
        /// <summary>
        /// Метод выбора изображения кнопки мыши над кнопкой.
        /// </summary>
        private Image ButtonHover()
        {
            return _btnHover;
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
     
        public new event PaintEventHandler Paint;
    }
}
