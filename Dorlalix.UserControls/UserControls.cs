/*
 * Custom-painted Windows Forms controls: a tab control that draws its own tab strip, and three
 * fixed-size buttons that each paint one of four images. Tab tracks the tab under the cursor in
 * _mouseTabIndex, which OnMouseMove sets and OnMouseLeave clears. DrawControl reads that index on
 * each paint. DrawControl fills the background, draws every tab through DrawTab, then draws the
 * hovered tab again on top. Tab can also subclass its native up-down child window so scroll-arrow
 * images from leftRightImages are painted in place of the system arrows. The three Button
 * subclasses share the same logic and differ only in size, resource images and, for ComboButton,
 * background color.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Dorlalix.UserControls
{
    /// <summary>
    /// Tab control that turns off system drawing and paints the background, tab shapes, selection
    /// and hover gradients, separators and captions itself through DrawControl and DrawTab.
    /// </summary>
    public class Tab : TabControl
    {
        private IContainer components;
        /// <summary>
        /// Index of the tab under the cursor, or null after the cursor leaves the control; moving
        /// over an area with no tab keeps the last value.
        /// </summary>
        private int? _mouseTabIndex;
        /// <summary>
        /// Set by FindUpDown once the up-down child has been subclassed; it stops a second
        /// subclassing and gates UpdateUpDown.
        /// </summary>
        private bool bUpDown;
        /// <summary>
        /// Wrapper built from the up-down window handle; its SubClassedWndProc event routes that
        /// window's messages to scUpDown_SubClassedWndProc.
        /// </summary>
        private SubClass scUpDown;
        /// <summary>
        /// DrawIcons draws nothing unless this list holds exactly four images: indexes 0 and 1 are
        /// used when the strip can scroll right or left, and 2 and 3 otherwise.
        /// </summary>
        private ImageList leftRightImages;

        /// <summary>
        /// Disposes the container that InitializeComponent creates, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Palette for the painted parts: clr_cl_area fills the whole control, clr_client the page
        /// area, clr_tab_norm the tab bodies, clr_grad1 and clr_grad2 the selection and hover
        /// gradients, clr_tab_border_w the separators, and clr_txt the captions.
        /// </summary>
        private Color clr_client = Color.FromArgb(230, 240, 250);
        private Color clr_grad1 = Color.FromArgb(247, 252, 254);
        private Color clr_grad2 = Color.FromArgb(230, 240, 250);
        private Color clr_cl_area = Color.FromArgb(170, 186, 208);
        private Color clr_tab_norm = Color.FromArgb(230, 240, 250);
        private Color clr_tab_border = Color.FromArgb(170, 186, 208);
        private Color clr_tab_border_w = Color.FromArgb(255, 255, 255);
        private Color clr_txt = Color.FromArgb(50, 57, 91);

        public Tab()
        {
            InitializeComponent();
            this.Init();
        }

        /// <summary>
        /// The control is added to the designer container before its components and paint styles
        /// are set up.
        /// </summary>
        public Tab(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            this.Init();
        }

        /// <summary>
        /// UserPaint with AllPaintingInWmPaint sends all drawing, background included, through
        /// OnPaint. DoubleBuffer avoids flicker. ResizeRedraw repaints the whole control on resize,
        /// which DisplayRectangle needs because it depends on Width and Height.
        /// </summary>
        private void Init()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.bUpDown = false;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // The hover index is cleared and the strip repainted without the highlight.
            this._mouseTabIndex = null;
            Invalidate();
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Records the tab under the cursor and repaints when it changes, so the highlight follows
        /// the cursor.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // The control repaints only when the cursor enters a different tab, so moving within
            // one tab causes no repaint.
            for (var i = 0; i < TabCount; i++)
            {
                if (GetTabRect(i).Contains(e.Location))
                    if (_mouseTabIndex != i)
                    {
                        _mouseTabIndex = i;
                        Invalidate();
                    }
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Page area left after the tab strip. The strip thickness is 4 plus the item size times
        /// RowCount. For example, ItemSize.Height 20 with one row gives 24, so a Top-aligned
        /// control 300 by 200 gets (0, 24, 300, 176). nWidth, nWidthOffset and
        /// nHeghtWithForImgBottom stay zero.
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                int nWidth = 0;
                int nWidthOffset = 0;

                int nHeightItemSize = 0;
                int nHeightItemRows = 0;
                int nHeghtWithForImgBottom = 0;

                // For Left and Right alignment the tabs stand on their side, so the strip
                // thickness comes from ItemSize.Width.
                if (Alignment == TabAlignment.Bottom || Alignment == TabAlignment.Top)
                {
                    nHeightItemSize = ItemSize.Height;
                }
                else
                {
                    nHeightItemSize = ItemSize.Width;
                }

                nHeightItemRows = 5 + (nHeightItemSize * RowCount) - 1;

                // This value is the same as the Top case, and it survives only if Alignment is
                // none of the four values handled below.
                Rectangle displayRect = new Rectangle(nWidth, nHeightItemRows, Width - nWidthOffset, Height - nHeightItemRows - nHeghtWithForImgBottom);

                switch (Alignment)
                {
                    case TabAlignment.Top:
                        displayRect = new Rectangle(nWidth, nHeightItemRows, Width - nWidthOffset, Height - nHeightItemRows - nHeghtWithForImgBottom);
                        break;
                    case TabAlignment.Bottom:
                        // The pages start 4 pixels from the top and leave the strip below them.
                        // With a height of 200 and a strip of 24 the result is (0, 4, Width, 176),
                        // which ends at y 180.
                        displayRect = new Rectangle(nWidth, 4, Width - nWidthOffset, Height - nHeightItemRows - nHeghtWithForImgBottom);
                        break;
                    case TabAlignment.Left:
                        // Side alignments take the tab strip thickness plus a 4 pixel margin off
                        // the width and keep the full height; on the left the pages start after
                        // the strip.
                        displayRect = new Rectangle(nHeightItemRows, 4, Width - nHeightItemRows - 4, Height - nHeghtWithForImgBottom);
                        break;
                    case TabAlignment.Right:
                        // On the right the pages start at x 0, and the narrowed width leaves the
                        // strip on the right-hand side.
                        displayRect = new Rectangle(nWidth, 4, Width - nHeightItemRows - 4, Height - nHeghtWithForImgBottom);
                        break;
                }

                return displayRect;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawControl(e.Graphics);
        }

        /// <summary>
        /// Does nothing while hidden. The whole client area gets the border color first, then the
        /// page area gets the client color, so the strip and the margins keep clr_cl_area around
        /// the tabs.
        /// </summary>
        internal void DrawControl(Graphics g)
        {
            if (!Visible)
            {
                return;
            }

            Brush brushForClArea = new SolidBrush(clr_cl_area);
            Brush brushForClient = new SolidBrush(clr_client);

            Rectangle tabcontrolBounds = ClientRectangle;
            Rectangle displayRect = DisplayRectangle;

            g.FillRectangle(brushForClArea, tabcontrolBounds);
            g.FillRectangle(brushForClient, displayRect);

            brushForClArea.Dispose();
            brushForClient.Dispose();

            for (int i = 0; i < TabCount; i++)
            {
                DrawTab(g, TabPages[i], i, false);
            }

            // A hovered index left past the last tab by a removal is not drawn.
            if (_mouseTabIndex.HasValue && _mouseTabIndex < TabCount)
            {
                // The hover tab is drawn again at every paint unless it is the selected tab, so
                // the selected tab keeps its own gradient.
                if (_mouseTabIndex != SelectedIndex)
                {
                    DrawTab(g, TabPages[_mouseTabIndex.Value], _mouseTabIndex.Value, true);
                }
            }
        }

        /// <summary>
        /// Shifts a tab rectangle 2 pixels left, pins its top to 0 and adds 2 to its height. For
        /// example, (10, 2, 60, 20) becomes (8, 0, 60, 22), and its bottom stays at 22.
        /// </summary>
        private void SetBounds(ref Rectangle recBounds)
        {
            recBounds.X -= 2;
            recBounds.Y = 0;
            recBounds.Height += 2;
        }

        /// <summary>
        /// Polygon corners inset one pixel from the left edge and shifted one pixel down, in the
        /// order bottom-left, top-left, top-right, bottom-right. DrawTabGradient takes its origin
        /// from pt[0].X and pt[1].Y. For bounds (8, 0, 60, 22) the points are (9,23), (9,1),
        /// (68,1), (68,23).
        /// </summary>
        private Point[] SetPointsForTabFill(Rectangle recBounds)
        {
            return new[] { PreparePoint(recBounds.Left, 1, recBounds.Bottom, 1), PreparePoint(recBounds.Left, 1, recBounds.Top, 1), PreparePoint(recBounds.Right, 0, recBounds.Top, 1), PreparePoint(recBounds.Right, 0, recBounds.Bottom, 1) };
        }

        /// <summary>
        /// Paints one tab in layers: outline, normal fill, separators, then a gradient for the
        /// selected tab, then the hover gradient, with the caption last so it stays on top. For the
        /// selected tab the separators are drawn again one pixel longer after the gradient, because
        /// the gradient covers the first ones. For bounds (8, 0, 60, 22) the selected gradient is
        /// (9, 1, 60, 23), reaching y 24 past the tab bottom, and the hover gradient is (9, 1, 58,
        /// 22).
        /// </summary>
        internal void DrawTab(Graphics g, TabPage tabPage, int nIndex, Boolean mouseOverTab)
        {
            var recBounds = GetTabRect(nIndex);
            SetBounds(ref recBounds);

            Point[] points = SetPointsForTabFill(recBounds);

            DrawTabBounds(g, recBounds);
            FillTab(g, recBounds, points, false);
            DrawTabSeparators(g, recBounds, nIndex, 0);
            if (SelectedIndex == nIndex)
            {
                DrawTabGradient(g, recBounds, points, nIndex, 0, 1);
                DrawTabSeparators(g, recBounds, nIndex, 1);
            }

            if (mouseOverTab)
            {
                DrawTabGradient(g, recBounds, points, nIndex, -2, 0);
            }

            DrawText(g, recBounds, tabPage.Text);

        }

        /// <summary>
        /// Centers the caption both ways inside the adjusted tab bounds. The font, brush and format
        /// are created and disposed on every call. The ClearType hint stays set on the shared
        /// Graphics for whatever is drawn after it in the same paint.
        /// </summary>
        private void DrawText(Graphics g, Rectangle recBounds, String text)
        {
            StringFormat drawFormat = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            Font drawFont = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
            RectangleF drawRect = recBounds;

            SolidBrush drawBrush = new SolidBrush(clr_txt);

            g.DrawString(text, drawFont, drawBrush, drawRect, drawFormat);

            drawBrush.Dispose();
            drawFormat.Dispose();
            drawFont.Dispose();
        }

        private void DrawTabBounds(Graphics g, Rectangle recBounds)
        {
            Pen borderPen = new Pen(clr_tab_border);
            g.DrawRectangle(borderPen, recBounds);
            borderPen.Dispose();
        }

        /// <summary>
        /// The fill always uses clr_tab_norm; selection and hover colors come only from
        /// DrawTabGradient, which is drawn over it.
        /// </summary>
        private void FillTab(Graphics g, Rectangle recBounds, Point[] pt, Boolean isOnMouse)
        {
            Brush fillBrush = new SolidBrush(clr_tab_norm);
            g.FillPolygon(fillBrush, pt);
            fillBrush.Dispose();
        }

        private Point PreparePoint(int boundPosX, int offsetX, int boundPosY, int offsetY)
        {
            return new Point(boundPosX + offsetX, boundPosY + offsetY);
        }

        /// <summary>
        /// Draws white vertical lines just inside both side edges. The bottom argument, 0 or 1,
        /// moves their lower end that many pixels past recBounds.Bottom. Only the tab at index 0
        /// gets its left line on the border column itself, Left+0 instead of Left+1.
        /// </summary>
        private void DrawTabSeparators(Graphics g, Rectangle recBounds, int nIndex, int bottom)
        {
            Pen borderPen = new Pen(clr_tab_border_w);

            if (nIndex != 0)
            {
                BuildSeparatorLeft(g, recBounds, borderPen, bottom);
            }
            else
            {
                BuildSeparatorFirstTab(g, recBounds, borderPen, bottom);
            }

            BuildSeparatorRight(g, recBounds, borderPen, bottom);

            borderPen.Dispose();
        }

        /// <summary>
        /// For bounds (8, 0, 60, 22) with bottom 0, this draws from (9,1) to (9,22).
        /// </summary>
        private void BuildSeparatorLeft(Graphics g, Rectangle recBounds, Pen borderPen, int bottom)
        {
            var sepPoint_1 = PreparePoint(recBounds.Left, 1, recBounds.Top, 1);
            var sepPoint_2 = PreparePoint(recBounds.Left, 1, recBounds.Bottom, bottom);
            g.DrawLine(borderPen, sepPoint_1, sepPoint_2);
        }

        /// <summary>
        /// For bounds (8, 0, 60, 22) with bottom 0, this draws from (67,1) to (67,22), one pixel
        /// inside Right.
        /// </summary>
        private void BuildSeparatorRight(Graphics g, Rectangle recBounds, Pen borderPen, int bottom)
        {
            var sepPoint_1 = PreparePoint(recBounds.Right, -1, recBounds.Top, 1);
            var sepPoint_2 = PreparePoint(recBounds.Right, -1, recBounds.Bottom, bottom);
            g.DrawLine(borderPen, sepPoint_1, sepPoint_2);
        }

        private void BuildSeparatorFirstTab(Graphics g, Rectangle recBounds, Pen borderPen, int bottom)
        {
            var sepPoint_1 = PreparePoint(recBounds.Left, 0, recBounds.Top, 1);
            var sepPoint_2 = PreparePoint(recBounds.Left, 0, recBounds.Bottom, bottom);

            g.DrawLine(borderPen, sepPoint_1, sepPoint_2);
        }

        /// <summary>
        /// Fills a rectangle that starts at the fill polygon's top-left corner and is sized from
        /// the tab bounds plus the width and height deltas, shading vertically from clr_grad1 at
        /// the top to clr_grad2 at the bottom.
        /// </summary>
        public void DrawTabGradient(Graphics g, Rectangle tabBounds, Point[] pt, Int32 nIndex, int width, int height)
        {
            Rectangle rectangle = new Rectangle(pt[0].X, pt[1].Y, tabBounds.Width + width, tabBounds.Height + height);

            LinearGradientBrush lgbBrush = new LinearGradientBrush(rectangle, clr_grad1, clr_grad2, LinearGradientMode.Vertical);

            g.FillRectangle(lgbBrush, rectangle);
            lgbBrush.Dispose();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Repaints the up-down arrows, whose images depend on how far the strip has scrolled, and
        /// then the tab control itself.
        /// </summary>
        private void FlatTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateUpDown();
            this.Invalidate();
        }

        /// <summary>
        /// Acts only while an up-down has been subclassed and is visible. It invalidates that
        /// window's whole client area with erase, so its next WM_PAINT is handled by
        /// scUpDown_SubClassedWndProc.
        /// </summary>
        private void UpdateUpDown()
        {

            if (this.bUpDown && Win32.IsWindowVisible(this.scUpDown.Handle))
            {
                System.Drawing.Rectangle rcRect = new System.Drawing.Rectangle();
                Win32.GetClientRect(this.scUpDown.Handle, ref rcRect);
                Win32.InvalidateRect(this.scUpDown.Handle, ref rcRect, true);
            }
        }

        /// <summary>
        /// Walks the direct child windows from GW_CHILD through GW_HWNDNEXT and compares each class
        /// name with the up-down class. The buffer holds 33 characters, and at most 32 are
        /// requested, so the returned length always fits. The first match is subclassed once. If no
        /// up-down is found, bUpDown is reset so painting and UpdateUpDown skip it.
        /// </summary>
        private void FindUpDown()
        {
            bool bFound = false;

            IntPtr hwndChild = Win32.GetWindow(this.Handle, Win32.GW_CHILD);

            while (hwndChild != IntPtr.Zero)
            {
                char[] szClass = new char[33];
                int nLength = Win32.GetClassName(hwndChild, szClass, 32);
                String strClassName = new String(szClass, 0, nLength);

                if (strClassName == "msctls_updown32")
                {
                    bFound = true;

                    if (this.bUpDown)
                    {
                        break;
                    }

                    this.scUpDown = new SubClass(hwndChild, true);
                    this.scUpDown.SubClassedWndProc += new SubClass.SubClassWndProcEventHandler(this.scUpDown_SubClassedWndProc);
                    this.bUpDown = true;
                    break;
                }

                hwndChild = Win32.GetWindow(hwndChild, Win32.GW_HWNDNEXT);
            }

            if (!bFound && this.bUpDown)
            {
                this.bUpDown = false;
            }
        }

        /// <summary>
        /// Takes over WM_PAINT for the up-down and returns 1 for it; every other message returns 0.
        /// </summary>
        private int scUpDown_SubClassedWndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                case Win32.WM_PAINT:
                    {

                        // The window DC covers the whole up-down window. The Graphics is disposed
                        // before the DC is released, so it no longer holds the handle.
                        IntPtr hdc = Win32.GetWindowDC(scUpDown.Handle);
                        Graphics g = Graphics.FromHdc(hdc);
                        DrawIcons(g);
                        g.Dispose();

                        Win32.ReleaseDC(this.scUpDown.Handle, hdc);
                        m.Result = System.IntPtr.Zero;

                        // Validate the Area
                        Rectangle rect = new Rectangle();
                        // Validating the client area clears the pending update region; otherwise
                        // the window would keep receiving WM_PAINT.
                        Win32.GetClientRect(this.scUpDown.Handle, ref rect);
                        Win32.ValidateRect(this.scUpDown.Handle, ref rect);

                        return 1;
                    }
                default:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Clears the up-down area to the system control color, draws a border inset by one pixel,
        /// and splits the area into two halves with a 16 by 16 icon centered in each. For a 40 by
        /// 20 up-down, btnWidth is 20, btnHeight (used as the top offset) is 2 and iconGap is 2,
        /// giving the icons (2,2) and (22,2).
        /// </summary>
        internal void DrawIcons(Graphics g)
        {
            Rectangle tabControlRect = ClientRectangle;

            if (leftRightImages == null || leftRightImages.Images.Count != 4)
            {
                return;
            }

            Rectangle upDown = new Rectangle();

            Win32.GetClientRect(scUpDown.Handle, ref upDown);

            Brush brush = new SolidBrush(SystemColors.Control);
            g.FillRectangle(brush, upDown);

            brush.Dispose();

            Pen borderPen = new Pen(SystemColors.ControlDark);
            Rectangle rectImg = upDown;
            rectImg.Inflate(-1, -1);
            g.DrawRectangle(borderPen, rectImg);

            borderPen.Dispose();

            int btnWidth = upDown.Width / 2;
            int btnHeight = (upDown.Height - 16) / 2;
            int iconGap = (btnWidth - 16) / 2;

            Rectangle leftBounds = new Rectangle(iconGap, btnHeight, 16, 16);
            Rectangle rightBounds = new Rectangle(btnWidth + iconGap, btnHeight, 16, 16);

            Image leftImage = leftRightImages.Images[1];
            if (leftImage != null && TabCount > 0)
            {
                Rectangle tabRect = GetTabRect(0);
                // The first tab starting left of the client edge means tabs are scrolled off to
                // the left, so the image at index 1 is drawn; otherwise the one at index 3.
                if (tabRect.Left < tabControlRect.Left)
                {
                    g.DrawImage(leftImage, leftBounds);
                }
                else
                {
                    leftImage = leftRightImages.Images[3];
                    if (leftImage != null)
                    {
                        g.DrawImage(leftImage, leftBounds);
                    }
                }
            }

            Image rightImage = leftRightImages.Images[0];
            if (rightImage != null && TabCount > 0)
            {
                // The last tab ending beyond the point where the up-down begins means more tabs
                // lie to the right, so the image at index 0 is drawn; otherwise the one at index
                // 2.
                if (GetTabRect(TabCount - 1).Right > tabControlRect.Width - upDown.Width)
                {
                    g.DrawImage(rightImage, rightBounds);
                }
                else
                {
                    rightImage = leftRightImages.Images[2];
                    if (rightImage != null)
                    {
                        g.DrawImage(rightImage, rightBounds);
                    }
                }
            }
        }

    }
    /// <summary>
    /// Button fixed at 15 by 12 pixels that paints one of four up-spin resource images to match its
    /// normal, hover, pressed or disabled state.
    /// </summary>
    public class smallUp : Button
    {
        /// <summary>
        /// Loaded once from resources by InitPictures and disposed in Dispose.
        /// </summary>
        private Image _btnNormal, _btnHover, _btnPressed, _btnDisable;

        public smallUp()
        {
            InitializeComponent();
            InitControl();
            InitPictures();
        }

        public smallUp(IContainer container)
        {
            InitializeComponent();
            InitControl();
            InitPictures();
            container.Add(this);
        }

        /// <summary>
        /// With UserPaint and AllPaintingInWmPaint, the button's look comes only from the image
        /// drawn in OnPaint.
        /// </summary>
        private void InitControl()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.Size = new Size(15, 12);
        }

        private void InitPictures()
        {
            _btnNormal = Properties.Resources.btn_upspin_normal;
            _btnHover = Properties.Resources.btn_upspin_hover;
            _btnPressed = Properties.Resources.btn_upspin_pressed;
            _btnDisable = Properties.Resources.btn_upspin_disable;
        }

        /// <summary>
        /// Every resize puts the fixed size back, so layout or the designer cannot change it.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            this.Size = new Size(15, 12);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            PointF pos = new PointF(0, 0);

            // Pressed requires mouse capture, the left button held and the cursor inside. Dragging
            // out while holding the button gives neither pressed nor hover, so the normal image
            // shows.
            bool isPressed = (Capture & ((MouseButtons & MouseButtons.Left) != 0) && (ClientRectangle.Contains(PointToClient(Control.MousePosition))));
            bool isHover = (ClientRectangle.Contains(PointToClient(Control.MousePosition)));

            Image btnImage = ButtonNormal();

            if (!Enabled)
            {
                btnImage = ButtonDisabled();
            }

            // Later checks override earlier ones: hover is replaced by pressed, and a disabled
            // button shows only the disabled image.
            if (isHover && Enabled)
            {
                btnImage = ButtonHover();
            }

            if (isPressed && Enabled)
            {
                btnImage = ButtonPressed();
            }

            // The image is drawn unscaled at the top-left corner.
            g.DrawImage(btnImage, pos);

            // Subscribers to the hiding Paint event below draw after the image, so their output
            // appears on top.
            if (Paint != null)
            {
                Paint(this, e);
            }
        }

        private Image ButtonPressed()
        {
            return this._btnPressed;
        }

        private Image ButtonHover()
        {
            return this._btnHover;
        }

        private Image ButtonDisabled()
        {
            return this._btnDisable;
        }

        private Image ButtonNormal()
        {
            return this._btnNormal;
        }

        /// <summary>
        /// Hides the inherited Paint event. Handlers added through a variable of this type go here
        /// and are raised by OnPaint; handlers added through a Control or Button reference bind to
        /// the base event.
        /// </summary>
        public new event PaintEventHandler Paint;

        /// <summary>
        /// The images are disposed only when disposing with a non-null container, and
        /// InitializeComponent always creates that container.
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

        /// <summary>
        /// The field initializer runs before the constructor body, so the container assigned in
        /// InitializeComponent is kept.
        /// </summary>
        private IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
    /// <summary>
    /// Same state-driven image button as smallUp, fixed at 24 by 24 with left-arrow resource
    /// images.
    /// </summary>
    public class ListLeftButton : Button
    {
        private Image _btnNormal, _btnHover, _btnPressed, _btnDisable;

        public ListLeftButton()
        {
            InitializeComponent();
            InitControl();
            InitPictures();
        }

        public ListLeftButton(IContainer container)
        {
            InitializeComponent();
            InitControl();
            InitPictures();
            container.Add(this);
        }

        private void InitControl()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.Size = new Size(24, 24);
        }

        private void InitPictures()
        {
            _btnNormal = Properties.Resources.btn_left_normal_8b;
            _btnHover = Properties.Resources.btn_left_hover_8b;
            _btnPressed = Properties.Resources.btn_left_pressed_8b;
            _btnDisable = Properties.Resources.btn_left_disable_8b;
        }

        /// <summary>
        /// Restores the fixed 24 by 24 size on every resize.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            this.Size = new Size(24, 24);
        }

        /// <summary>
        /// Image choice follows the same order as smallUp: normal, then disabled, hover or pressed
        /// override it, and pressed wins over hover.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            PointF pos = new PointF(0, 0);

            bool isPressed = (Capture & ((MouseButtons & MouseButtons.Left) != 0) && (ClientRectangle.Contains(PointToClient(Control.MousePosition))));
            bool isHover = (ClientRectangle.Contains(PointToClient(Control.MousePosition)));

            Image btnImage = ButtonNormal();

            if (!Enabled)
            {
                btnImage = ButtonDisabled();
            }

            if (isHover && Enabled)
            {
                btnImage = ButtonHover();
            }

            if (isPressed && Enabled)
            {
                btnImage = ButtonPressed();
            }

            g.DrawImage(btnImage, pos);

            if (Paint != null)
            {
                Paint(this, e);
            }
        }

        private Image ButtonPressed()
        {
            return this._btnPressed;
        }

        private Image ButtonHover()
        {
            return this._btnHover;
        }

        private Image ButtonDisabled()
        {
            return this._btnDisable;
        }

        private Image ButtonNormal()
        {
            return this._btnNormal;
        }

        public new event PaintEventHandler Paint;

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

        private IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
    /// <summary>
    /// Same state-driven image button, fixed at 15 by 24 with combo resource images and a
    /// transparent background color.
    /// </summary>
    public class ComboButton : Button
    {
        private Image _btnNormal, _btnHover, _btnPressed, _btnDisable;

        public ComboButton()
        {
            InitializeComponent();
            InitControl();
            InitPictures();
        }

        public ComboButton(IContainer container)
        {
            InitializeComponent();
            InitControl();
            InitPictures();
            container.Add(this);
        }

        private void InitControl()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.Size = new Size(15, 24);
            this.BackColor = Color.Transparent;
        }

        private void InitPictures()
        {
            _btnNormal = Properties.Resources.btn_combo_normal;
            _btnHover = Properties.Resources.btn_combo_hover;
            _btnPressed = Properties.Resources.btn_combo_pressed;
            _btnDisable = Properties.Resources.btn_combo_disable;
        }

        protected override void OnResize(EventArgs e)
        {
            this.Size = new Size(15, 24);
        }

        /// <summary>
        /// Chooses among the same four states in the same order as the other two buttons, then
        /// raises its own Paint event.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            PointF pos = new PointF(0, 0);

            bool isPressed = (Capture & ((MouseButtons & MouseButtons.Left) != 0) && (ClientRectangle.Contains(PointToClient(Control.MousePosition))));
            bool isHover = (ClientRectangle.Contains(PointToClient(Control.MousePosition)));

            Image btnImage = ButtonNormal();

            if (!Enabled)
            {
                btnImage = ButtonDisabled();
            }

            if (isHover && Enabled)
            {
                btnImage = ButtonHover();
            }

            if (isPressed && Enabled)
            {
                btnImage = ButtonPressed();
            }

            g.DrawImage(btnImage, pos);

            if (Paint != null)
            {
                Paint(this, e);
            }
        }

        private Image ButtonPressed()
        {
            return this._btnPressed;
        }

        private Image ButtonHover()
        {
            return this._btnHover;
        }

        private Image ButtonDisabled()
        {
            return this._btnDisable;
        }

        private Image ButtonNormal()
        {
            return this._btnNormal;
        }

        public new event PaintEventHandler Paint;

        /// <summary>
        /// Disposes the container and all four state images.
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

        private IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
