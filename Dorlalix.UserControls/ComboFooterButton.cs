/*
 * Draws a fixed-height button from three images per state: a left cap, a middle strip tiled across
 * the gap, and a right cap, with the text centred over the strip. Each OnPaint works out the state
 * from Enabled, mouse capture, the left button and the cursor position. It loads that state's
 * image trio into shared fields through one of the Button* methods, sizes and draws the strip,
 * draws the text, disposes the trio and then raises the class's own Paint event. The constructors,
 * OnResize and GetPreferredSize all hold the height at 24 pixels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using Dorlalix.UserControls.Properties;

namespace Dorlalix.UserControls
{
    public class ComboFooterButton : Button
    {
        /// <summary>
        /// Left inset of the rectangle that Drawtext centres the text in.
        /// </summary>
        private const int Xoffset = 5;
        private const int Yoffset = 5;
        private System.ComponentModel.IContainer components;
        #region Parameters

        /// <summary>
        /// Loaded once by InitPictures; drawing reads the per-state trio below, not these.
        /// </summary>
        private Image _btnNormal;
        private Image _btnHover;
        private Image _btnPressed;
        private Image _btnDisable;

        /// <summary>
        /// Holds the handlers added through the Paint event declared in this class; OnPaint calls
        /// them after all custom drawing.
        /// </summary>
        private PaintEventHandler _overridePaint;

        /// <summary>
        /// One of ButtonPressed, ButtonHover, ButtonDisabled or ButtonNormal sets these at the
        /// start of each paint, and OnPaint disposes them at its end. Outside OnPaint they hold
        /// disposed images, so set them again before reading their widths or drawing them.
        /// </summary>
        private Image _rightPicture;
        private Image _leftPicture;
        private Image _middlePicture;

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
            this.components = new System.ComponentModel.Container();
        }

        #endregion
        /// <summary>
        /// Forwards to Text in both directions.
        /// </summary>
        public string Text_
        {
            get { return Text; }
            set { Text = value; }
        }
        #region Constructors

        public ComboFooterButton()
        {
            InitializeComponent();
            // Runs before any paint can happen, since Drawtext takes its font family from
            // MsFonts.familyPTSans.
            MsFonts.BuildFontFamily();
            InitControl();
            InitPictures();
        }

        public ComboFooterButton(IContainer container)
        {
            InitializeComponent();
            MsFonts.BuildFontFamily();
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
            // Keeps the current width; only the height is pinned to 24.
            Size = new Size(Width, 24);
        }

        private void InitPictures()
        {
            _btnNormal = Resources.btn_combo_normal;
            _btnHover = Resources.btn_combo_hover;
            _btnPressed = Resources.btn_combo_pressed;
            _btnDisable = Resources.btn_combo_disable;
        }
        #endregion

        #region Draw

        /// <summary>
        /// Ignores proposedSize and uses the diagonal of the measured text box as the width, with
        /// height 24. For text measuring 30 by 10, sqrt(900 + 100) ≈ 31.6 truncates to 31.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            // Measures with the control's Font, while Drawtext paints with its own 8-point PT Sans
            // font.
            Graphics g = CreateGraphics();
            SizeF sz = g.MeasureString(Text, Font);
            g.Dispose();

            int width = (int)Math.Sqrt(Math.Pow(sz.Width, 2) + Math.Pow(sz.Height, 2));

            return new Size(width, 24);
        }

        protected override void OnResize(EventArgs args)
        {
            // Re-pins the height on every resize, then rebuilds the clip region to the new client
            // rectangle.
            Size = new Size(Width, 24);
            GraphicsPath shape = new GraphicsPath();
            shape.AddRectangle(ClientRectangle);
            Region = new Region(shape);
            base.OnResize(args);

            shape.Dispose();
        }

        protected override void OnPaint(PaintEventArgs args)
        {
            Graphics gr = args.Graphics;
            gr.SmoothingMode = SmoothingMode.AntiAlias;

            // Pressed needs capture, the left button held and the cursor still inside; dragging
            // out while holding the button falls back to the normal images.
            bool isPressed = Capture
                          && (MouseButtons & MouseButtons.Left) != 0
                          && ClientRectangle.Contains(PointToClient(Control.MousePosition));

            bool isHover = ClientRectangle.Contains(PointToClient(Control.MousePosition));
            var rectangle = ClientRectangle;
            // Paints the parent's background first, so transparent pixels in the images show what
            // lies behind the button.
            ButtonRenderer.DrawParentBackground(gr, rectangle, this);

            // Only the images of one state are loaded: disabled first, then pressed, then hover,
            // else normal.
            if (!Enabled) ButtonDisabled();
            else if (isPressed)
            {
                ButtonPressed();
            }
            else if (isHover)
                ButtonHover();
            else
                ButtonNormal();

            // Width left between the caps; it must come after a state method, because it reads the
            // pictures that method sets. For Width 100 with caps 6 and 6 it gives 88.
            int middle = DefineButtonWidth(gr, _rightPicture.Width, _leftPicture.Width);
            DrawButton(gr, middle);
            // The text box starts 5 pixels in, is as wide as the strip and spans the full 24-pixel
            // height.
            var ts = new Rectangle(Xoffset, 0, middle, 24);
            Drawtext(gr, ts);
            _rightPicture.Dispose();
            _leftPicture.Dispose();
            _middlePicture.Dispose();

            if (_overridePaint != null)
            {
                // Subscribers draw on top of the finished button.
                _overridePaint(this, args);
            }
        }

        /// <summary>
        /// Hides Control.Paint. OnPaint never calls base.OnPaint, so handlers attached through a
        /// Control-typed reference don't run; only these do.
        /// </summary>
        public new event PaintEventHandler Paint
        {
            add { _overridePaint += value; }
            remove { _overridePaint -= value; }
        }

        private void DrawButton(Graphics gr, int w)
        {
            DrawPicture(gr, _leftPicture, 0, 0);
            // Draws w + 1 copies of the strip one pixel apart, so a strip of any width fills the
            // gap. For a 100-wide button with 6-pixel caps, the copies start at x 6 through 94,
            // and the right cap drawn next at x 94 covers the last copy. A negative w draws none.
            for (int i = 0; i <= w; i++)
                DrawPicture(gr, _middlePicture, _leftPicture.Width + i, 0);
            DrawPicture(gr, _rightPicture, Width - _rightPicture.Width, 0);
        }

        private static void DrawPicture(Graphics gr, Image picture, float x, float y)
        {
            var pointF = new PointF(x, y);
            gr.DrawImage(picture, pointF);
        }

        private int DefineButtonWidth(Graphics gr, float wRight, float wLeft)
        {
            // Truncates to int; the result is negative when the button is narrower than both caps
            // together.
            return (int)(Width - (wRight + wLeft));
        }

        private void ButtonPressed()
        {
            _rightPicture = Resources.btn_page_pressed_right;
            _leftPicture = Resources.btn_page_pressed_left;
            _middlePicture = Resources.btn_page_pressed_rubber;
        }

        private void ButtonHover()
        {
            _rightPicture = Resources.btn_page_hover_right;
            _leftPicture = Resources.btn_page_hover_left;
            _middlePicture = Resources.btn_page_hover_rubber;
        }

        private void ButtonDisabled()
        {
            _rightPicture = Resources.btn_page_disable_right;
            _leftPicture = Resources.btn_page_disable_left;
            _middlePicture = Resources.btn_page_disable_rubber;
        }

        private void ButtonNormal()
        {
            _rightPicture = Resources.btn_page_normal_right;
            _leftPicture = Resources.btn_page_normal_left;
            _middlePicture = Resources.btn_page_normal_rubber;
        }

        private void Drawtext(Graphics gr, Rectangle rect)
        {
            Color col = Color.FromArgb(30, 57, 91);
            Brush brush = new SolidBrush(col);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            gr.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            // Creates a new font on every call instead of using the control's Font, and disposes
            // it below together with the brush and format.
            Font font = new Font(MsFonts.familyPTSans, 8, FontStyle.Regular, GraphicsUnit.Point, 204);

            gr.DrawString(Text, font, brush, rect, sf);

            brush.Dispose();
            sf.Dispose();
            font.Dispose();
        }
        #endregion
    }
}
