/*
 * Draws a 24-by-24 button entirely from four bitmaps: normal, hover, pressed and disabled. One is
 * chosen at each paint from Enabled, the cursor position and mouse capture. The images are loaded
 * at construction and disposed with the control. The size is set at construction and forced back
 * on every resize. After the image is drawn, handlers of the class's own Paint event run over it.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Dorlalix.UserControls
{
    using System;
    using System.Drawing;

    public class ListAllLeftButton : System.Windows.Forms.Button
    {
        private System.ComponentModel.IContainer components;
        private System.Drawing.Image _btnNormal;

        private System.Drawing.Image _btnHover;

        private System.Drawing.Image _btnPressed;

        private System.Drawing.Image _btnDisable;

        /// <summary>
        /// Hides Control.Paint. OnPaint does not call base, so handlers added through this event
        /// are the ones that run.
        /// </summary>
        public new event System.Windows.Forms.PaintEventHandler Paint;

        /// <summary>
        /// The four images are disposed with the container, only when disposing is true.
        /// </summary>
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
        public ListAllLeftButton()
        {
            this.InitializeComponent();
            this.InitControl();
            this.InitPictures();
        }

        /// <summary>
        /// Adds the button to the container only after it is fully set up.
        /// </summary>
        public ListAllLeftButton(System.ComponentModel.IContainer container)
        {
            this.InitializeComponent();
            this.InitControl();
            this.InitPictures();
            container.Add(this);
        }

        /// <summary>
        /// UserPaint with AllPaintingInWmPaint makes OnPaint do all the drawing, with no separate
        /// background erase, so only the bitmap shows.
        /// </summary>
        private void InitControl()
        {
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.Size = new System.Drawing.Size(24, 24);
        }

        private void InitPictures()
        {
            this._btnNormal = global::Dorlalix.UserControls.Properties.Resources.btn_left_all_normal_8b;
            this._btnHover = global::Dorlalix.UserControls.Properties.Resources.btn_left_all_hover_8b;
            this._btnPressed = global::Dorlalix.UserControls.Properties.Resources.btn_left_all_pressed_8b;
            this._btnDisable = global::Dorlalix.UserControls.Properties.Resources.btn_left_all_disable_8b;
        }

        /// <summary>
        /// Any resize, from layout or the designer, is set back to 24 by 24.
        /// </summary>
        protected override void OnResize(System.EventArgs e)
        {
            this.Size = new System.Drawing.Size(24, 24);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics formGraphic = e.Graphics;
            System.Drawing.PointF formPoint = new PointF(0, 0);

            // Pressed needs the mouse capture, the left button down and the cursor inside.
            // Dragging out while holding falls back to the normal image.
            bool isButtonPressed =
                        Capture &&
                        ((MouseButtons & MouseButtons.Left) != 0) && ClientRectangle.Contains(PointToClient(Control.MousePosition));

            bool isMouseOver = ClientRectangle.Contains(PointToClient(Control.MousePosition));
            // Later checks win: pressed over hover over normal; a disabled button shows only the
            // disabled image.
            System.Drawing.Image img = ButtonNormal();

            if (!this.Enabled)
            {
                img = ButtonDisabled();
            }

            if (isMouseOver && this.Enabled)
            {
                img = ButtonHover();
            }

            if (isButtonPressed && this.Enabled)
            {
                img = ButtonPressed();
            }

            // Drawn at natural size from the top-left corner, with no scaling.
            formGraphic.DrawImage(img, formPoint);
            if (Paint != null)
            {
                Paint(this, e);
            }
        }

        private System.Drawing.Image ButtonPressed()
        {
            return this._btnPressed;
        }

        private System.Drawing.Image ButtonHover()
        {
            return this._btnHover;
        }

        private System.Drawing.Image ButtonDisabled()
        {
            return this._btnDisable;
        }

        private System.Drawing.Image ButtonNormal()
        {
            return this._btnNormal;
        }
    }
}
