/*
 * A date entry control made of a text box and a button that opens a popup calendar. The chosen
 * date is kept in _value, where DateTime.MinValue stands for no date and is shown as an empty box.
 * Typed text is read back into _value on Enter, on validation and on focus loss. Reading Value or
 * AutoDefaultValue also re-reads the box. Closing the popup copies the calendar's date in, sets
 * Checked and raises IsChecked. The constructor must run InitializeComponent first, because
 * InitControls hooks events on the text box it creates.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;


namespace Dorlalix.UserControls
{
    public partial class usrDateTimePicker : UserControl
    {
        /// <summary>
        /// OnSizeChanged pins the control to this height whatever size is asked for.
        /// </summary>
        private int _height = 24;
        /// <summary>
        /// Pixels left between the text box and the button when the box is resized.
        /// </summary>
        private int _gap = 3;
        usrCalendar clnd;
        Popup _popup;

        /// <summary>
        /// Raised after the popup closes and after every key pressed down in the box, not only
        /// Enter.
        /// </summary>
        public event EventHandler IsChecked;

        private bool _checked=false;
        /// <summary>
        /// Setting this only stores the flag; it does not raise IsChecked.
        /// </summary>
        public bool Checked
        {
            get { return this._checked; }
            set { this._checked = value; }
        }

        private DateTime _value;
        private DateTime _saveValue;

        [Bindable(true), Category("Custom"),Browsable(true)]
        public DateTime Value
        {
            get
            {
                // Reading AutoDefaultValue re-parses the box into _value as a side effect, even
                // when it returns false, so _value is fresh before it is formatted back.
                if (AutoDefaultValue)
                    usrText.Text = FormatDateToString(_value);
                

                if (_value == DateTime.MinValue)
                {
                    usrText.Text = string.Empty;
                }
                return _value;
            }

            set
            {
                // The box is rewritten only for a changed date, so setting the same value keeps
                // any text being typed.
                if (_value != value)
                {
                    usrText.Text = FormatDateToString(value);
                }

                if (value == DateTime.MinValue)
                    usrText.Text = string.Empty;
                _value = value;
            }
        }

        private bool _autoDefaultValue = true;
        [Category("Custom"), Browsable(true), Bindable(true)]
        public bool AutoDefaultValue
        {
            get
            {
                DateTime tmp;
                // TryParse uses the current culture and any format it accepts, unlike ParseToDate.
                if (DateTime.TryParse(usrText.Text, out tmp))
                {
                    _value = tmp;
                }
                else
                {
                    // An empty box means no date rather than a bad one, so it is not replaced with
                    // today.
                    if (usrText.Text == string.Empty)
                    {
                        _value = DateTime.MinValue;
                        return _autoDefaultValue;
                    }
                    // Unparsable, non-empty text is replaced with the current date and time, and
                    // the box then shows that date.
                    _value = DateTime.Now;

                    usrText.Text = _value.ToShortDateString();
                }
                return _autoDefaultValue;
            }

            set
            {
                _autoDefaultValue = value;
            }
        }

        /// <summary>
        /// Only the getter is overridden; the text always comes from the inner box.
        /// </summary>
        public override string Text
        {
            get
            {
                return usrText.Text;
            }
        }

        public usrDateTimePicker()
        {
            InitializeComponent();
            InitStyles();
            InitControls();
        }

        private void InitStyles()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // The margin follows the font's line height rather than a fixed number of pixels.
            Margin = new System.Windows.Forms.Padding(Font.Height);
            Color color = Color.FromArgb(50, 57, 91);
            ForeColor = color;
        }

        private void InitControls()
        {
            clnd = new usrCalendar();
            // The calendar is created once and reused by the popup, so it keeps its last date
            // between openings.
            _popup = new Popup(clnd);
            _popup.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(popup_Closed);

            usrText.KeyDown_ += new KeyEventHandler(txt_KeyDown);
            usrText.KeyPress_+=new KeyPressEventHandler(UsrTextKeyPress);
            usrText.LostFocus_+=new EventHandler(UsrTextLostFocus);
        }

        private void UsrTextKeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits, the dot and backspace pass; any other character is swallowed.
            string str = "0123456789.\b";
            if (str.IndexOf(e.KeyChar) == -1)
                e.Handled = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            // The box starts with _value, as the first repaint would show it if it has no focus.
            usrText.Text = FormatDateToString(_value);
            if (_value == DateTime.MinValue)
                usrText.Text = string.Empty;
            base.OnLoad(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // A repaint rewrites the box from _value only while it has no focus, so text being
            // typed stays until Enter, focus loss or validation takes it in.
            if (!usrText.ContainsFocus)
            {
                usrText.Text = FormatDateToString(_value);
                if (_value == DateTime.MinValue)
                    usrText.Text = string.Empty;
            }
            base.OnPaint(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // Because the height is already 24 after the first pass, setting Size again here does
            // not change the size any further.
            Size = new Size(Width, _height);
            // With the default width of 100 and a 24-pixel button, the box gets 100 - 24 - 3 = 73
            // pixels.
            usrText.Size = new Size(Width - btn_datetimepick.Width - _gap, _height);
            base.OnSizeChanged(e);
            Refresh();
        }

         private void btn_datetimepick_Click(object sender, EventArgs e)
        {
            usrText.Enabled = true;
            // The button toggles the popup: a click while it is open closes it, and popup_Closed
            // then runs.
            if (!_popup.Visible)
            {
                _popup.Show(this);
            }
            else
            {
                _popup.Close();
            }
        }

        private string FormatDateToString(DateTime date)
        {
            return date.ToShortDateString();
        }

        void popup_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // _saveValue keeps the date from before the popup, to fall back on if the calendar
            // gives no date.
            _saveValue = _value;
            usrText.Text =  FormatDateToString(clnd.Value);
            _value = clnd.Value;
            if (_value == DateTime.MinValue)
            {
                // With no earlier date either, today's date without a time of day is used.
                if (_saveValue == DateTime.MinValue)
                    _saveValue = DateTime.Now.Date;
                _value = _saveValue;
                usrText.Text = FormatDateToString(_saveValue);

            }
            // Checked ends up true only when the box holds text after the popup closes.
            _checked = true;
            if (usrText.Text == string.Empty)
                _checked = false;
            IsCheckedChanged();
        }

        private void txt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                _value = ParseToDate(usrText.Text);                                
                _checked = true;
            }
            // The event is raised for every key, while _value and Checked change only on Enter.
            IsCheckedChanged();
        }

        private DateTime ParseToDate(string date)
        {
            DateTime parsed;
            CultureInfo ru = new CultureInfo("ru-RU");
            // Typed dates are dd.MM.yyyy under ru-RU; the date the box displays, in the current
            // culture's short date format, is read back in that culture. On failure parsed stays
            // at DateTime.MinValue, which the next check turns into the current date and time.
            if (!DateTime.TryParseExact(date, "dd.MM.yyyy",
                    ru, System.Globalization.DateTimeStyles.None, out parsed))
                DateTime.TryParseExact(date, "d", CultureInfo.CurrentCulture, DateTimeStyles.None, out parsed);
            if (parsed == DateTime.MinValue)
                parsed = DateTime.Now;
            return parsed;
        }

        /// <summary>
        /// Public so that callers can raise IsChecked themselves.
        /// </summary>
        public void IsCheckedChanged()
        {
            OnRaiseCustomEvent(new EventArgs());
        }

        protected virtual void OnRaiseCustomEvent(EventArgs e)
        {            
            // The handler is copied first, so it cannot be removed between the null check and the
            // call.
            EventHandler handler = IsChecked;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void usrText_Validated_(object sender, EventArgs e)
        {
            // Validation and focus loss share ParseToDate, so bad text turns into the current date
            // and time.
            _value = ParseToDate(usrText.Text);
        }

        private void UsrTextLostFocus(object sender, EventArgs e)
        {
            _value = ParseToDate(usrText.Text);
        }
    }
}
