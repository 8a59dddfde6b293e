using System.Drawing;
using System.Windows.Forms;

namespace Dorlalix.UserControls
{
    public class MenuButton : Button
    {
        private const int BtnHorizontalPadding = 8;
        private const int BtnHeight = 24;

        private Image _rightPicture;
        private Image _leftPicture;
        private Image _middlePicture;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public MenuButton()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Конструктор-перегрузка
        /// </summary>
        /// <param name="container"></param>
        public MenuButton(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            Init();
        }


        /// <summary>
        /// Инициалиция
        /// </summary>
        private void Init()
        {
            // UserPaint with AllPaintingInWmPaint means the background and face are drawn only in
            // OnPaint, so the parent background must be painted there.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // The margin equals the current font height on every side.
            Margin = new Padding(Font.Height);
            var color = Color.FromArgb(50, 57, 91);
            base.ForeColor = color;
            AutoSize = true;
            Size = new Size(Width, BtnHeight);
        }

        /// <summary>
        /// Метод вычисляющий размер кнопки исходя из длины текста на ней
        /// </summary>
        /// <param name="proposedSize"></param>
        /// <returns></returns>
        public override Size GetPreferredSize(Size proposedSize)
        {
            // The Graphics from CreateGraphics is only used to measure the caption.
            Graphics g = CreateGraphics();
            SizeF sizeOfcaption = g.MeasureString(Text, Font);
            g.Dispose();

            // Width comes from the diagonal of the measured text box rather than its width, so it
            // always exceeds the plain text width; for text 90 by 12 it gives about 90.8, plus the
            // 8-pixel padding makes 98.
            double sumOfSquares = System.Math.Pow(sizeOfcaption.Width, 2) + System.Math.Pow(sizeOfcaption.Height, 2); 
                int width = (int) System.Math.Sqrt(sumOfSquares);

            // Height is always the fixed 24 pixels whatever proposedSize asks for, matching the
            // height forced in OnResize.
            return new Size(width + BtnHorizontalPadding, BtnHeight);
        }

        /// <summary>
        ///Перопределение события при изменении размера компонента
        /// </summary>
        /// <param name="args"></param>
        protected override void OnResize(System.EventArgs args)
        {
            // Any resize keeps the new width but snaps the height back to 24; setting Size here
            // raises OnResize again, which ends once the size no longer changes.
            Size = new Size(Width, BtnHeight);

            var path = new System.Drawing.Drawing2D.GraphicsPath();
            path.AddRectangle(ClientRectangle);
            // The clip region is rebuilt on every resize so it always covers the current client
            // rectangle.
            Region = new Region(path);


            base.OnResize(args);

            path.Dispose();
        }

        /// <summary>
        /// Перопределение события при отрисовке компонента
        /// </summary>
        /// <param name="args"></param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs args)
        {
            var gr = args.Graphics;
            gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;


            // Pressed needs mouse capture, the left button held and the cursor still inside;
            // dragging out while held shows hover or normal instead.
            bool bPressed = this.Capture && (MouseButtons & MouseButtons.Left) != 0 && ClientRectangle.Contains(this.PointToClient(Control.MousePosition));
            bool bMouseHover = ClientRectangle.Contains(this.PointToClient(Control.MousePosition));

            var fullRect = ClientRectangle;

            ButtonRenderer.DrawParentBackground(gr, fullRect, this);

            // Only the images of one state are loaded: disabled first, then pressed, then hover,
            // else normal.
            if (!this.Enabled)
            {
                ButtonDisabled();
            }
            else if (bPressed)
            {
                ButtonPressed();
            }
            else if (bMouseHover)
            {
                ButtonHover();
            }
            else
            {
                ButtonNormal();
            }

            DrawButton(gr, fullRect);

            Drawtext(gr, fullRect);

            // All three images are disposed after each paint, so every paint must load fresh ones
            // through the Button* methods before DrawButton uses them.
            _leftPicture.Dispose();
            _rightPicture.Dispose();
            _middlePicture.Dispose();

            // This Paint event hides the inherited one and is raised only after the images and
            // text are drawn.
            if (Paint != null)
            {
                Paint(this, args);
            }
        }

        /// <summary>
        /// Метод выполняющий отрисовку кнопки
        /// </summary>
        /// <param name="gr"></param>
        /// <param name="rect"></param>
        private void DrawButton(Graphics gr, Rectangle rect)
        {
            // The slice count is the width left between the two edge images; a button narrower
            // than both edges gives a negative count and draws no middle slices.
            int intButtonWidth = DefineButtonWidth(_leftPicture.Width, _rightPicture.Width);

            DrawPicture(gr, _leftPicture, 0, 0);

            // The middle image is drawn once per pixel column, each copy one pixel further right,
            // so its width does not need to match the gap.
            for (int sol = 0; sol <= intButtonWidth; sol++)
            {
                DrawPicture(gr, _middlePicture, _rightPicture.Width + sol, 0);
            }

            // The right edge is placed at Width minus the width of the image drawn at the left, and
            // the middle starts after the right image's width, so both edge images are expected to
            // be equal in width.
            DrawPicture(gr, _rightPicture, Width - _leftPicture.Width, 0);
        }

        /// <summary>
        /// Метод выполняющий отрисовку одного графического объекта
        /// </summary>
        /// <param name="gr"></param>
        /// <param name="picture">Объект-Image с картинкой</param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        private static void DrawPicture(Graphics gr, Image picture, float x, float y)
        {
            var point = new PointF(x, y);
            gr.DrawImage(picture, point);
        }

        /// <summary>
        /// Определяем оставшую ширину кнопки
        /// </summary>
        /// <param name="wRight"></param>
        /// <param name="wLeft"></param>
        /// <returns></returns>
        private int DefineButtonWidth(float wRight, float wLeft)
        {
            return (int)(Width - (wRight + wLeft));
        }

        #region Изображения кнопки

        /// <summary>
        /// Методы выбора изображений кнопки
        /// </summary>
        private void ButtonPressed()
        {
            _leftPicture = Properties.Resources.btn_pressed_left;
            _rightPicture = Properties.Resources.btn_pressed_right;
            _middlePicture = Properties.Resources.btn_pressed_rubber;
        }

        private void ButtonHover()
        {


            _leftPicture = Properties.Resources.btn_hover_left;
            _rightPicture = Properties.Resources.btn_hover_right;
            _middlePicture = Properties.Resources.btn_hover_rubber;


        }
        private void ButtonDisabled()
        {


            _leftPicture = Properties.Resources.btn_disable_left;
            _rightPicture = Properties.Resources.btn_disable_right;
            _middlePicture = Properties.Resources.btn_disable_rubber;


        }
        private void ButtonNormal()
        {


            _leftPicture = Properties.Resources.btn_normal_left;
            _rightPicture = Properties.Resources.btn_normal_right;
            _middlePicture = Properties.Resources.btn_normal_rubber;
        }

        #endregion

        /// <summary>
        /// Метод выполняющий отрисовку текста на кнопку
        /// </summary>
        /// <param name="gr"></param>
        /// <param name="rect"></param>
        private void Drawtext(Graphics gr, Rectangle rect)
        {
            var colorTextEnabled = Color.FromArgb(30, 57, 91);
            var colorTextDisabled = Color.FromArgb(186, 198, 211);

            var textColor = Enabled ? colorTextEnabled : colorTextDisabled;


            var brush = new System.Drawing.SolidBrush(textColor);

            var format = new System.Drawing.StringFormat()
                             {
                                 Alignment = System.Drawing.StringAlignment.Center,
                                 LineAlignment = System.Drawing.StringAlignment.Center
                             };

            gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;


            // Text is always drawn in this fixed font, not in the control's Font, while
            // GetPreferredSize measures with Font, so sizing and drawn text can differ.
            var font = new System.Drawing.Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);



            // Text is centred both ways in the full client rectangle.
            gr.DrawString(Text, font, brush, rect, format);



            brush.Dispose();
            format.Dispose();
            font.Dispose();


        }

        /// <summary>
        /// Метод, необходимый для правильного диспозит объекта
        /// </summary>
        /// <param name="disposing"></param>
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

        public event PaintEventHandler Paint;
    }
}
