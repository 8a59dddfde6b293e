/*
 * A fixed 24x24 button that draws one of four bitmaps itself instead of the standard button look.
 * Both constructors load these bitmaps from the project resources, and the control disposes them
 * along with itself. OnPaint reads the mouse and enabled state at paint time, picks an image, and
 * then raises the class's own Paint event.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Dorlalix.UserControls.Properties;

namespace Dorlalix.UserControls
{
    /// <summary>
    /// Кнопка навигации
    /// </summary>
    public class NavigationButtonRight : Button
    {
        /// <summary>
        /// Holds the bitmap for each visual state; OnPaint only ever shows one of these four.
        /// </summary>
        private Image _btnNormal;

        private Image _btnHover;

        private Image _btnPressed;

        private Image _btnDisable;

        /// <summary>
        /// Конструктор.
        /// </summary>
        public NavigationButtonRight()
        {
            InitializeComponent();
            InitControl();
            InitPictures();
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="container">Контейнер, в который будет помещен контрол.</param>
        public NavigationButtonRight(IContainer container)
        {
            InitializeComponent();
            InitControl();
            InitPictures();
            container.Add(this);
        }

        /// <summary>
        /// Необходимый метод для поддержки конструктора - не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }

        private void InitControl()
        {
            // UserPaint with AllPaintingInWmPaint makes OnPaint alone responsible for the button's
            // whole look.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            Size = new Size(24, 24);
        }

        private void InitPictures()
        {
            _btnNormal = Resources.btn_next_normal;
            _btnHover = Resources.btn_next_hover;
            _btnPressed = Resources.btn_next_pressed;
            _btnDisable = Resources.btn_next_disable;
        }

        protected override void OnResize(EventArgs e)
        {
            // Any attempted resize snaps back to 24x24, so the bitmaps drawn at the origin always
            // fill the control.
            Size = new Size(24, 24);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var graphics = e.Graphics;
            var pt = new PointF(0, 0);

            // Pressed means this button holds mouse capture, the left button is down, and the
            // cursor is still inside; dragging out of the button falls back to the normal image.
            bool isPressed = (Capture && (MouseButtons & MouseButtons.Left) != 0) &&
                             ClientRectangle.Contains(PointToClient(Control.MousePosition));

            bool isHover = ClientRectangle.Contains(PointToClient(Control.MousePosition));

            bool isEnabled = Enabled;

            // Each later check overrides the earlier one, so disabled wins over pressed, which
            // wins over hover. For example, a disabled button under the cursor shows the disabled
            // image.
            Image outPutImage = ButtonNormal();

            if (isHover)
            {
                outPutImage = ButtonHover();
            }
            if (isPressed)
            {
                outPutImage = ButtonPressed();
            }
            if (!isEnabled)
            {
                outPutImage = ButtonDisabled();
            }

            // The image is drawn at its natural size at (0,0), with no scaling.
            graphics.DrawImage(outPutImage, pt);

            // OnPaint does not call the base implementation, so handlers get the PaintEventArgs
            // only through this event, after the image is drawn.
            if (Paint != null)
            {
                Paint(this, e);
            }
        }

        private Image ButtonPressed()
        {
            return _btnPressed;
        }

        private Image ButtonHover()
        {
            return _btnHover;
        }

        private Image ButtonDisabled()
        {
            return _btnDisable;
        }

        private Image ButtonNormal()
        {
            return _btnNormal;
        }

        #region Контейнер компонентов
        private IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The four images are disposed only inside this branch, which also requires the
            // components container to be set.
            if (disposing && components != null)
            {
                components.Dispose();
                _btnNormal.Dispose();
                _btnHover.Dispose();
                _btnPressed.Dispose();
                _btnDisable.Dispose();
            }
            base.Dispose(disposing);
        }

        public event PaintEventHandler Paint;

        #endregion
    }
}
