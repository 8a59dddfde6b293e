/*
 * Draws a 24 by 24 pixel button from one of four images loaded at construction. Each paint picks
 * the image from Enabled, mouse capture, the left button and the cursor position. It draws the
 * image at the top-left corner, then runs the handlers of the class's own Paint event. The four
 * images are disposed with the button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Dorlalix.UserControls.Properties;

namespace Dorlalix.UserControls
{
    public class CrossButton : Button
    {
        #region Parameters

        private Image _btnNormal;
        private Image _btnHover;
        private Image _btnPressed;
        private Image _btnDisable;

        /// <summary>
        /// Handlers added through the Paint event declared here; OnPaint calls them after the image
        /// is drawn.
        /// </summary>
        private PaintEventHandler _overridePaint;

        private IContainer components;

        #endregion

        #region Constructors

        public CrossButton()
        {
            InitializeComponent();
            InitControl();
            InitPictures();
        }

        public CrossButton(IContainer container)
        {
            InitializeComponent();
            InitControl();
            InitPictures();

            // Adds the button to the container, so disposing the container also disposes the
            // button.
            container.Add(this);
        }
        #endregion

        #region Init
        private void InitControl()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            Size = new Size(24, 24);
        }

        private void InitPictures()
        {
            _btnNormal = Resources.btn_delete_normal;
            _btnHover = Resources.btn_delete_hover;
            _btnPressed = Resources.btn_delete_pressed;
            _btnDisable = Resources.btn_delete_disable;
        }
        #endregion

        #region Draw
        protected override void OnResize(EventArgs e)
        {
            // Sets the size back to 24 by 24 on every resize, so sizes set by layout or the
            // designer don't stick.
            Size = new Size(24, 24);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            PointF pointF = new PointF(0, 0);

            // Pressed needs capture, the left button held and the cursor inside; dragging out
            // while holding the button shows the normal image.
            bool isPressed = Capture
                          && (MouseButtons & MouseButtons.Left) != 0
                          && ClientRectangle.Contains(PointToClient(Control.MousePosition));
            bool isHover = ClientRectangle.Contains(PointToClient(Control.MousePosition));

            // Later checks override earlier ones, so pressed beats hover; a disabled button shows
            // only the disabled image.
            Image btnImg = ButtonNormal();
            if (!Enabled)
                btnImg = ButtonDisabled();

            if (isHover && Enabled)
                btnImg = ButtonHover();

            if (isPressed && Enabled)
                btnImg = ButtonPressed();

            // No background is painted first, so the image alone fills the control.
            g.DrawImage(btnImg, pointF);

            if (_overridePaint != null)
            {
                _overridePaint(this, e);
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

        /// <summary>
        /// Hides Control.Paint. OnPaint never calls base.OnPaint, so handlers attached through a
        /// Control-typed reference don't run.
        /// </summary>
        public new event PaintEventHandler Paint
        {
            add { _overridePaint += value; }
            remove { _overridePaint -= value; }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Both constructors set components through InitializeComponent, so an explicit Dispose
            // also disposes the four images; the button must not paint afterwards.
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
