/*
 * Draws a data grid with custom column headers. OnCellPainting erases each header cell, fills it
 * with a vertical gradient, adds separator and border lines, draws wrapped text in a chosen
 * colour, and marks the cell handled so the grid skips its own drawing. While a header paints, its
 * wrapped text is measured and the shared header height grows by 10 pixels when the text needs
 * more room. A resize resets that height to 50, so growth starts over. Callers can draw coloured
 * person icons into body cells through GridManPaint or DrawMan.
 */
namespace Dorlalix.UserControls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class Grid : DataGridView
    {
        /// <summary>
        /// Left inset of header text in DrawText.
        /// </summary>
        private const int Xoffset = 5;

        /// <summary>
        /// Top inset of header text. It is also the step by which IncreaseColumnHeaderHeight grows
        /// the header, and the x position GridManPaint gives person icons.
        /// </summary>
        private const int Yoffset = 10;

        private int gridRowIndex;

        /// <summary>
        /// Header text colour, used by DrawText instead of the cell style's fore colour.
        /// </summary>
        private System.Drawing.Color _clrColumnHeader = System.Drawing.Color.Black;

        /// <summary>
        /// Largest needed header height (measured text height plus 20) that TextOutOfCellWidth has
        /// accepted. Nothing lowers it. Growth is skipped only when both this and the live header
        /// height already cover the text.
        /// </summary>
        private float saveMaximumHeight;

        /// <summary>
        /// When true, DrawLines leaves out the border line along the top of each header cell.
        /// </summary>
        public bool DisableTopLine { get; set; }
        
        /// <summary>
        /// Row of the current cell before the last change, read by OnCurrentCellChanged to repaint
        /// that row; -1 when there was none.
        /// </summary>
        private int oldRowIndex;
        
        private int _columnHeaderHeight;

        public int gridRowID
        {
            get
            {
                return this.gridRowIndex;
            }

            set
            {
                this.gridRowIndex = value;
            }
        }

        public Color ColorColumnHeader
        {
            get
            {
                return _clrColumnHeader;
            }

            set
            {
                this._clrColumnHeader = value;
            }
        }

        /// <summary>
        /// Top and bottom colours of the header fill; the separator pair shades the one-pixel
        /// column at each header cell's left edge.
        /// </summary>
        private System.Drawing.Color clrHeaderTop = System.Drawing.Color.FromArgb(255, 255, 255);
        private System.Drawing.Color clrHeaderBottom = System.Drawing.Color.FromArgb(229, 233, 238);
        private System.Drawing.Color clrSeparatorTop = System.Drawing.Color.FromArgb(234, 237, 242);
        private System.Drawing.Color clrSeparatorBottom = System.Drawing.Color.FromArgb(170, 186, 208);


        public Grid()
        {
            this.InitializeComponent();
            this.Init();
        }

        public Grid(System.ComponentModel.IContainer container)
        {
            // Required for Windows.Forms Class Composition Designer support
            container.Add(this);

            this.InitializeComponent();
            this.Init();
        }

        private void Init()
        {
            _columnHeaderHeight = this.ColumnHeadersHeight;
        }

        // The person icons are loaded once and shared by every paint of every grid.
        private static readonly System.Drawing.Image blue =  global::Dorlalix.UserControls.Properties.Resources.blueman_normal;
        private static readonly System.Drawing.Image blueP = global::Dorlalix.UserControls.Properties.Resources.blueman_pressed;
        private static readonly System.Drawing.Image blueH = global::Dorlalix.UserControls.Properties.Resources.blueman_hover;
        private static readonly System.Drawing.Image green = global::Dorlalix.UserControls.Properties.Resources.greenman_normal;
        private static readonly System.Drawing.Image greenP = global::Dorlalix.UserControls.Properties.Resources.greenman_pressed;
        private static readonly System.Drawing.Image greenH = global::Dorlalix.UserControls.Properties.Resources.greenman_hover;
        private static readonly System.Drawing.Image red = global::Dorlalix.UserControls.Properties.Resources.redman_normal;
        private static readonly System.Drawing.Image redP = global::Dorlalix.UserControls.Properties.Resources.redman_pressed;
        private static readonly System.Drawing.Image redH = global::Dorlalix.UserControls.Properties.Resources.redman_hover;

        /// <summary>
        /// Picks one of the nine shared icons by manColor ("1", "2" or "3") and state (1, 2 or 3),
        /// and draws it at natural size at x, y in the grid's coordinates. Any other colour or
        /// state draws nothing.
        /// </summary>
        public void DrawMan(System.Windows.Forms.DataGridViewCellPaintingEventArgs e, string manColor, int state, int x, int y)
        {
            System.Drawing.Graphics graphic = e.Graphics;

            if (manColor == "1")
            {
                if (state == 1)
                {
                    graphic.DrawImage(blue, x, y);
                }

                if (state == 2)
                {
                    graphic.DrawImage(blueP, x, y);
                }

                if (state == 3)
                {
                    graphic.DrawImage(blueH, x, y);
                }
            }

            if (manColor == "2")
            {
                if (state == 1)
                {
                    graphic.DrawImage(green, x, y);
                }

                if (state == 2)
                {
                    graphic.DrawImage(greenP, x, y);
                }

                if (state == 3)
                {
                    graphic.DrawImage(greenH, x, y);
                }
            }

            if (manColor == "3")
            {
                if (state == 1)
                {
                    graphic.DrawImage(red, x, y);
                }

                if (state == 2)
                {
                    graphic.DrawImage(redP, x, y);
                }

                if (state == 3)
                {
                    graphic.DrawImage(redH, x, y);
                }
            }
        }

        /// <summary>
        /// Column 0 and the header row (RowIndex -1) are skipped. A selected cell gets the state-2
        /// image, any other the state-1 image, 10 pixels from the grid's left and yoffset below the
        /// cell top. e.Handled is left untouched, so the caller decides whether the grid still
        /// paints the cell.
        /// </summary>
        public void GridManPaint(System.Windows.Forms.DataGridViewCellPaintingEventArgs e, string manColor, int yoffset)
        {
            if (e.ColumnIndex > 0 && e.RowIndex != -1)
            {
                if ((e.State & System.Windows.Forms.DataGridViewElementStates.Selected) == System.Windows.Forms.DataGridViewElementStates.Selected)
                {
                    DrawMan(e, manColor, 2, Yoffset, e.CellBounds.Y + yoffset);
                    return;
                }

                DrawMan(e, manColor, 1, Yoffset, e.CellBounds.Y + yoffset);
            }
        }

        /// <summary>
        /// Factor 0 up to 40% of the height keeps the top colour solid. It then moves 80% of the
        /// way to the bottom colour by the 80% mark and reaches it at the bottom. For a 50-pixel
        /// header, the top 20 pixels are pure top colour.
        /// </summary>
        private Blend gradientBlend()
        {
            float[] relativeIntensityColumnHeader = { 0.0f, 0.0f, 0.8f, 1.0f };
            float[] relativePositionHeader = { 0.0f, 0.4f, 0.8f, 1.0f };
            var blend = new Blend
                {
                    Factors = relativeIntensityColumnHeader,
                    Positions = relativePositionHeader
                };
            return blend;
        }

        private void DrawGradientOnHeader(System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
            // Starts one pixel right of the cell and is one pixel narrower and shorter, leaving
            // the cell's left column and bottom row for the separator and border lines.
            System.Drawing.Rectangle cellRec = new Rectangle(
                                        e.CellBounds.X + 1,
                                        e.CellBounds.Y,
                                        e.CellBounds.Width - 1,
                                        e.CellBounds.Height - 1);
            var lgbrush = new LinearGradientBrush(cellRec, clrHeaderTop, clrHeaderBottom, LinearGradientMode.Vertical);
            lgbrush.Blend = gradientBlend();
            e.Graphics.FillRectangle(lgbrush, cellRec);
            lgbrush.Dispose();
        }

        /// <summary>
        /// Draws a one-pixel white vertical line at x + offset. The end point uses the cell height
        /// minus one as a y coordinate, not as an offset from the cell top.
        /// </summary>
        private static void DrawWhiteLine(System.Windows.Forms.DataGridViewCellPaintingEventArgs e, int x, int offset)
        {
            var backgroundBrush = new SolidBrush(System.Drawing.Color.White);
            Pen backgroundPen = new Pen(backgroundBrush);

            int top = e.CellBounds.Y;
            int left = x + offset, bottom = e.CellBounds.Height - 1;

            var topPoint = new Point(left, top);
            var bottomPoint = new Point(left, bottom);
            e.Graphics.DrawLine(backgroundPen, topPoint, bottomPoint);

            backgroundBrush.Dispose();
            backgroundPen.Dispose();
        }

        /// <summary>
        /// Draws white lines one pixel inside the right and left edges, then a one-pixel gradient
        /// column on the left edge itself.
        /// </summary>
        private void DrawSeparators(System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
            DrawWhiteLine(e, e.CellBounds.Right, -1);
            DrawWhiteLine(e, e.CellBounds.Left, 1);
            int left = e.CellBounds.X, top = e.CellBounds.Y, bottom = e.CellBounds.Height - 1;
            var rect = new Rectangle(left, top, 1, bottom);

            var lgbrushL = new LinearGradientBrush(rect, clrSeparatorTop, clrSeparatorBottom, LinearGradientMode.Vertical);
            lgbrushL.Blend = gradientBlend();
            e.Graphics.FillRectangle(lgbrushL, rect);
            lgbrushL.Dispose();
        }

        private void DrawLines(System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
            // Same colour as clrSeparatorBottom. The bottom line sits at Bottom - 1, so it falls
            // inside the cell bounds.
            var borderBrush = new SolidBrush(System.Drawing.Color.FromArgb(170, 186, 208));
            Pen borderPen = new Pen(borderBrush);

            if (!this.DisableTopLine)
            e.Graphics.DrawLine(borderPen, e.CellBounds.X, e.CellBounds.Top,
                e.CellBounds.Right, e.CellBounds.Top);
            
            e.Graphics.DrawLine(borderPen, e.CellBounds.X, e.CellBounds.Bottom - 1,
                e.CellBounds.Right, e.CellBounds.Bottom - 1);

            borderBrush.Dispose();
            borderPen.Dispose();
        }

        /// <summary>
        /// The text rectangle is moved 5 right and 10 down but keeps the cell's full size. It
        /// therefore reaches past the right and bottom edges by those offsets. WordBreak wraps long
        /// titles; a null or empty value draws nothing.
        /// </summary>
        private void DrawText(System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
            Color columnForeColor = this._clrColumnHeader;

            Rectangle newRect = new Rectangle(
                                   e.CellBounds.X + Xoffset,
                                   e.CellBounds.Y + Yoffset,
                                   e.CellBounds.Width,
                                   e.CellBounds.Height);

            var flags = TextFormatFlags.WordBreak;
            string cellValue = string.Empty;
            if (e.Value != null)
            {
                cellValue = e.Value.ToString();
            }

            if (!string.IsNullOrEmpty(cellValue))
            {
                TextRenderer.DrawText(e.Graphics, cellValue, e.CellStyle.Font,
                    newRect, columnForeColor, flags);
            }
        }

        /// <summary>
        /// Runs on every header paint, so a long title can raise the height one 10-pixel step per
        /// paint until TextOutOfCellWidth stops returning true. A null value leaves the height
        /// alone.
        /// </summary>
        private void CorrectHeaderHeight(System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
            string cellText = string.Empty;
            if (e.Value == null)
            {
                return;
            }

            cellText = e.Value.ToString();
            SizeF biggestWordLength = this.BiggestWordLength(e, cellText);
            if (this.TextOutOfCellWidth(e, biggestWordLength, cellText))
            {
                this.IncreaseColumnHeaderHeight();
            }
        }

        /// <summary>
        /// Measures only the word with the most characters, not the widest in pixels; on a tie the
        /// first is kept. Splits on single spaces only. Empty text returns an empty SizeF.
        /// </summary>
        private SizeF BiggestWordLength(System.Windows.Forms.DataGridViewCellPaintingEventArgs e, string text)
        {
            string[] textWords = text.Split(' ');
            int maximumLength = 0;
            SizeF stringLength = new SizeF();
            foreach (string textWord in textWords)
            {
                if (maximumLength < textWord.Length)
                {
                    stringLength = e.Graphics.MeasureString(textWord,
                        e.CellStyle.Font);
                    maximumLength = textWord.Length;
                }
            }

            return stringLength;
        }

        /// <summary>
        /// The height is shared, so this grows every column header at once.
        /// </summary>
        private void IncreaseColumnHeaderHeight()
        {
            this.ColumnHeadersHeight += Yoffset;
        }

        /// <summary>
        /// True when the text, wrapped to the cell width, plus 20 pixels is taller than the cell
        /// and the longest word fits the width. Example: text 34 high needs 54. A 50-high cell with
        /// a 40-wide word in an 80-wide cell gives true, and 54 is saved. Next paint, the header is
        /// 60 and the saved value 54, so the early return gives false.
        /// </summary>
        private bool TextOutOfCellWidth(System.Windows.Forms.DataGridViewCellPaintingEventArgs e, SizeF biggestWordLen, string text)
        {
            bool isTextOut = false;

            SizeF stringLength = e.Graphics.MeasureString(text,
               e.CellStyle.Font, e.CellBounds.Width);

            var currentHeight = stringLength.Height + 20;
            // After OnSizeChanged drops the header to 50, the second test fails even with a saved
            // value, and growth can resume.
            if ((saveMaximumHeight >= currentHeight) && (this.ColumnHeadersHeight >= currentHeight))
            {
                return false;
            }

            if (currentHeight > e.CellBounds.Height)
            {
                // A word wider than the cell cannot be fixed by wrapping, so the header is not
                // grown for it.
                if (e.CellBounds.Width >= biggestWordLen.Width)
                {
                    isTextOut = true;

                    this.saveMaximumHeight = currentHeight;
                }
            }

            return isTextOut;
        }

        private void EraseTheCell(System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
            // Uses the style's back colour as it was on entry; OnCellPainting turns it white only
            // afterwards.
            using (System.Drawing.Brush backColorBrush = new SolidBrush(e.CellStyle.BackColor))
            {
                e.Graphics.FillRectangle(backColorBrush, e.CellBounds);
            }
        }

        /// <summary>
        /// Callable from a CellPainting handler. It erases the cell, draws and handles header
        /// cells, and whites the back colour. Unlike OnCellPainting, it neither adjusts the header
        /// height nor calls base.
        /// </summary>
        public void GridColumnheaderPaint(System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
            this.EraseTheCell(e);
            if (e.RowIndex == -1)
            {
                this.DrawGradientOnHeader(e);
                this.DrawSeparators(e);
                this.DrawText(e);
                this.DrawLines(e);
                e.Handled = true;
            }

            e.CellStyle.BackColor = Color.White;
        }

        /// <summary>
        /// Header cells are fully drawn and marked handled. Other cells are erased with the style's
        /// back colour and then painted by the grid. base runs last, so CellPainting handlers can
        /// draw over it.
        /// </summary>
        protected override void OnCellPainting(System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
            this.EraseTheCell(e);
            if (e.RowIndex == -1)
            {
                this.DrawGradientOnHeader(e);
                this.DrawSeparators(e);
                this.DrawText(e);
                this.DrawLines(e);
                // Height correction runs after the text is drawn, so a grown header shows its new
                // height on a later paint.
                this.CorrectHeaderHeight(e);
                e.Handled = true;
            }

            // After the erase, every cell's back colour is set to white, and the grid's own
            // drawing of body cells uses that.
            e.CellStyle.BackColor = Color.White;
            base.OnCellPainting(e);
        }

        protected override void OnColumnWidthChanged(System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            // A width change alters how header text wraps and so the height CorrectHeaderHeight
            // asks for, hence the full repaint.
            this.Invalidate();
        }

        protected override void OnCurrentCellChanged(System.EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            // -1 means there was no current cell, and a row past the end is gone. Repainting the
            // old row clears its selected look, such as person icons drawn as pressed.
            if (this.oldRowIndex != -1 && this.oldRowIndex < this.RowCount)
            {
                this.InvalidateRow(this.oldRowIndex);
            }

            this.oldRowIndex = this.CurrentCellAddress.Y;
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            // Header painting then grows it again in 10-pixel steps as the text requires.
            this.ColumnHeadersHeight = 50;
            this.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Turns on wrapping in the default cell style so body text wraps within its cell.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
        }
    }
}
