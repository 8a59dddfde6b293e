/*
 * Draws a fixed 24x24 button from one of two sets of four pictures (normal, hover, pressed,
 * disabled), and isOPENQS chooses the set. Both constructors turn on user painting, fix the size
 * and load the closed set. Setting isOPENQS reloads the set and repaints. OnPaint picks one
 * picture from the mouse capture, the pointer position and Enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dorlalix.UserControls.Properties;

namespace Dorlalix.UserControls
{
    /// <summary>
    /// 24x24 picture button of an accordion section; isOPENQS chooses its open or its closed
    /// pictures.
    /// </summary>
    public class Bird : Button
    {
        /// <summary>
        /// This is the current set of four pictures, which InitPictures always replaces as a whole;
        /// OnPaint draws one of them.
        /// </summary>
        private Image _btnNormal;
        private Image _btnHover;
        private Image _btnPressed;
        private Image _btnDisable;
        /// <summary>
        /// It starts false, so a new button shows the closed pictures.
        /// </summary>
        private bool _isOpen;

        private IContainer components;

        public Bird()
        {
            InitializeComponent();
            InitControl();
            InitPictures();
        }

        public Bird(IContainer container)
        {
            InitializeComponent();
            InitControl();
            InitPictures();

            // Adding itself to container makes the container dispose the button along with its
            // other components.
            container.Add(this);
        }

        public bool isOPENQS
        {
            get { return _isOpen; }
            set
            {
                _isOpen = value;
                // Reloading and then invalidating lets the very next paint show the new set, with
                // no pointer move needed.
                InitPictures();
                Invalidate();
            }
        }

        private void InitControl()
        {
            // With UserPaint and AllPaintingInWmPaint, OnPaint does all the drawing, with no
            // separate background erase.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            Size = new Size(24, 24);
        }

        private void InitPictures()
        {
            if (_isOpen)
            {
                _btnNormal = Resources.bird_open_normal;
                _btnHover = Resources.bird_open_hover;
                _btnPressed = Resources.bird_open_pressed;
                _btnDisable = Resources.bird_open_disable;
            }
            else
            {
                _btnNormal = Resources.bird_close_normal;
                _btnHover = Resources.bird_close_hover;
                _btnPressed = Resources.bird_close_pressed;
                _btnDisable = Resources.bird_close_disable;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            // Any resize is undone here; setting the same size again raises no further resize.
            Size = new Size(24, 24);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Pressed needs this button to hold the mouse capture, the left button to be down and
            // the pointer to be inside. Dragging out while holding gives the normal picture.
            bool isPressed = Capture
                          && (MouseButtons & MouseButtons.Left) != 0
                          && ClientRectangle.Contains(PointToClient(Control.MousePosition));
            bool isHover = ClientRectangle.Contains(PointToClient(Control.MousePosition));

            // Later checks override earlier ones, so pressed beats hover, which beats disabled or
            // normal. Hover and pressed apply only while Enabled, so a disabled button under a
            // held left button still draws _btnDisable.
            Image btnImg = _btnNormal;
            if (!Enabled)
                btnImg = _btnDisable;

            if (isHover && Enabled)
                btnImg = _btnHover;

            if (isPressed && Enabled)
                btnImg = _btnPressed;

            // The picture is drawn at its own size from the top left corner.
            e.Graphics.DrawImage(btnImg, new PointF(0, 0));
        }

        protected override void Dispose(bool disposing)
        {
            // The pictures are disposed only on the disposing path, together with components.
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
            components = new System.ComponentModel.Container();
        }
    }
}
