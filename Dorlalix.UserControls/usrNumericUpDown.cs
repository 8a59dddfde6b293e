/*
 * Builds a numeric spin box from a text box and two small arrow buttons. A NumericUpDown kept in
 * _nud holds the range, precision and value. The arrow buttons and the Up and Down keys step _nud
 * and copy its text back into the box, while typed text flows the other way into _nud.Text. On
 * validation, dots become the culture's decimal separator, and the value is rounded, clamped and
 * shown again. Value, Minimum, Maximum and DecimalPlaces read and write _nud directly, and
 * ISupportInitialize is passed through to it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dorlalix.UserControls {
    public class usrNumericUpDown : System.Windows.Forms.UserControl, System.ComponentModel.ISupportInitialize {

        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private usrTextBox usrText;
        private smallUp btn_UP;
        private smallDown btn_Down;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.btn_Down = new smallDown(this.components);
            this.btn_UP = new smallUp(this.components);
            this.usrText = new usrTextBox();
            this.SuspendLayout();
            // 
            // btn_Down
            // 
            this.btn_Down.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Down.Location = new System.Drawing.Point(57, 13);
            this.btn_Down.Margin = new System.Windows.Forms.Padding(13, 14, 13, 14);
            this.btn_Down.Name = "btn_Down";
            this.btn_Down.Size = new System.Drawing.Size(15, 12);
            this.btn_Down.TabIndex = 0;
            this.btn_Down.Text = "smallDown1";
            this.btn_Down.UseVisualStyleBackColor = true;
            this.btn_Down.Click += new System.EventHandler(this.BtnDownClick);
            // 
            // btn_UP
            // 
            this.btn_UP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_UP.Location = new System.Drawing.Point(57, 0);
            this.btn_UP.Margin = new System.Windows.Forms.Padding(13, 14, 13, 14);
            this.btn_UP.Name = "btn_UP";
            this.btn_UP.Size = new System.Drawing.Size(15, 12);
            this.btn_UP.TabIndex = 0;
            this.btn_UP.Text = "smallUp1";
            this.btn_UP.UseVisualStyleBackColor = true;
            this.btn_UP.Click += new System.EventHandler(this.BtnUpClick);
            // 
            // usrText
            // 
            this.usrText.BackColor = System.Drawing.Color.White;
            this.usrText.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.usrText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(107)))), ((int)(((byte)(132)))));
            this.usrText.Location = new System.Drawing.Point(0, 1);
            this.usrText.Multiline = false;
            this.usrText.Name = "usrText";
            this.usrText.ReadOnly = false;
            this.usrText.Size = new System.Drawing.Size(55, 24);
            this.usrText.TabIndex = 0;
            this.usrText.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.usrText.UseSystemPasswordChar = false;
            this.usrText.KeyDown_ += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown_);
            // 
            // usrNumericUpDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(240)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.btn_Down);
            this.Controls.Add(this.btn_UP);
            this.Controls.Add(this.usrText);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.Name = "usrNumericUpDown";
            this.Size = new System.Drawing.Size(73, 26);
            this.ResumeLayout(false);

        }
        #endregion
        // NativeUpDown Properties
        public decimal Maximum {
            get { return _nud.Maximum; }
            set { _nud.Maximum = value; }
        }
        public decimal Minimum {
            get { return _nud.Minimum; }
            set { _nud.Minimum = value; }
        }
        public int DecimalPlaces {
            get { return _nud.DecimalPlaces; }
            set { _nud.DecimalPlaces = value; }
        }
        /// <summary>
        /// Not added to Controls, so it stays unseen; it only parses, steps, clamps and formats for
        /// the visible parts.
        /// </summary>
        private System.Windows.Forms.NumericUpDown _nud;
        /// <summary>
        /// Gap in pixels between the text box and the arrow buttons, used with _height when
        /// OnSizeChanged sizes the text box.
        /// </summary>
        private static int _gap = 3;
        private static int _height = 26;

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.Category("Custom")]
        public decimal Value {
            get { return _nud.Value; }
            // Clamped first because NumericUpDown.Value throws ArgumentOutOfRangeException for a
            // value outside Minimum to Maximum.
            set { _nud.Value = CorrectValue(value); }
        }
        public override string Text {
            get { return usrText.Text; }
            set {usrText.Text = value; }
        }
        public event EventHandler ValueChangedThisUserControl {
            add { _nud.ValueChanged += value; }
            remove { _nud.ValueChanged -= value; }
        }
        public event KeyEventHandler KeyUp_ {
            add { usrText.KeyUp_ += value; }
            remove { usrText.KeyUp_ -= value; }
        }
        public event KeyEventHandler KeyDown_ {
            add { usrText.KeyDown_ += value; }
            remove { usrText.KeyDown_ -= value; }
        }
        public event KeyPressEventHandler KeyPress_ {
            add { usrText.KeyPress_ += value; }
            remove { usrText.KeyPress_ -= value; }
        }
        public usrNumericUpDown() {
            // Created before InitializeComponent so every forwarding property and handler has its
            // target from the start.
            _nud = new System.Windows.Forms.NumericUpDown();
            InitializeComponent();
            InitStyles();
            usrText.KeyPress_ += new KeyPressEventHandler(UsrTextKeyPress);
            usrText.TextChanged_ += new EventHandler(usrText_TextChanged_);
            usrText.Validated_ += new EventHandler(NudValidation);
            _nud.ValueChanged += new EventHandler(ValueChanged);
        }
        private void InitStyles() {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.Size = new Size(this.Width, _height);
        }
        protected override void OnLoad(EventArgs e) {
            usrText.Text = _nud.Text;
            base.OnLoad(e);
        }
        /// <summary>
        /// Each paint copies _nud's formatted text into the box again, so the display follows the
        /// inner control.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            _nud.DecimalPlaces = DecimalPlaces;
            usrText.Text = _nud.Text;
            base.OnPaint(e);
        }
        protected override void OnSizeChanged(EventArgs e) {
            // Height is pinned to 26 whatever the caller asks. The text box takes the width left
            // after one 15-pixel button and the 3-pixel gap, e.g. 73 - 15 - 3 = 55, the designer's
            // width.
            this.Size = new Size(this.Width, _height);
            usrText.Size = new Size(this.Width - btn_UP.Size.Width - _gap, _height);
            base.OnSizeChanged(e);
            this.Refresh();
        }
        protected override void OnResize(EventArgs args) {
            usrText.Refresh();
            btn_UP.Refresh();
            btn_Down.Refresh();
            base.OnResize(args);
            this.Refresh();
        }
        private void ValueChanged(object sender, EventArgs e) {
            usrText.Text = Value.ToString();
        }
        private void NudValidation(object sender, EventArgs e) {
            // The text goes in with its dot swapped for the culture's separator, so the value read
            // next is parsed from it.
            _nud.Text = DotToCommaReplace(usrText.Text);
            // Math.Round uses its default to-even rule: with DecimalPlaces 2, 3.456 becomes 3.46
            // and 2.345 becomes 2.34. The Value setter then clamps the result into range.
            Value = Math.Round(_nud.Value, DecimalPlaces);
            usrText.Text = Value.ToString();
        }
        private void BtnUpClick(object sender, EventArgs e) {
            // Steps by the inner control's Increment within its range, then shows its formatted
            // text.
            _nud.UpButton();
            usrText.Text = _nud.Text;
        }
        private void BtnDownClick(object sender, EventArgs e) {
            _nud.DownButton();
            usrText.Text = _nud.Text;
        }
        private void UsrTextKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
            // Only digits, the dot and backspace get through; any other key press is marked
            // handled and dropped, so the dot is the only separator a user can type.
            string validCh = "0123456789.\b";

            if (validCh.IndexOf(e.KeyChar) == -1) {
                e.Handled = true;
            }
        }
        private void txt_KeyDown_(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Down) {
                _nud.DownButton();
                usrText.Text = _nud.Text;
            }
            if (e.KeyCode == Keys.Up) {
                _nud.UpButton();
                usrText.Text = _nud.Text;
            }
            // Enter only pushes the text into _nud; rounding and redisplay wait for validation.
            if (e.KeyCode == Keys.Enter) {
                _nud.Text = DotToCommaReplace(usrText.Text);
            }
        }
        private void usrText_TextChanged_(object sender, EventArgs e) {
            // Keeps _nud.Text in step with every edit in the box.
            _nud.Text = usrText.Text;
        }
        /// <summary>
        /// While initializing, NumericUpDown holds back its range checks until EndInit, so designer
        /// code can set Minimum, Maximum and Value in any order. EndInit then shows the settled
        /// text.
        /// </summary>
        public void BeginInit() {
            _nud.BeginInit();
        }
        public void EndInit() {
            _nud.EndInit();
            usrText.Text = _nud.Text;
        }
        /// <summary>
        /// Clamps into [Minimum, Maximum]: with 0 to 100, 150 returns 100 and -5 returns 0, and
        /// values inside pass unchanged.
        /// </summary>
        private decimal CorrectValue(decimal val) {
            if (val < _nud.Minimum) {
                val = _nud.Minimum;
            }
            if (val > _nud.Maximum) {
                val = _nud.Maximum;
            }
            return val;
        }
        private string DotToCommaReplace(string nonCommaText) {
            // The dot becomes the current culture's decimal separator, which the inner
            // NumericUpDown parses with.
            return nonCommaText.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        }
    }
}
