/*
 * Shows a value as a row of usrNumericBox children named txt_0, txt_1 and so on, one character per
 * box. The Value setter strips dashes and blanks and spreads the characters over the boxes, and
 * OnLoad and every OnPaint spread _value again. When a focused box changes, the text of all boxes
 * is concatenated into Text and _value, and focus moves to the next box. The width is always 16
 * pixels per box and the height is always 24. Reading Value formats the stored digits as a SNILS
 * number when IsSnils is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Text;

namespace Dorlalix.UserControls
{
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class usrSmallTextBoxes : UserControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Fields

        /// <summary>
        /// Count used by the constructor before NumberOfBoxes is ever set.
        /// </summary>
        private int _defnumberOfBoxes = 10;

        private int _numberOfBoxes;

        private string _value;

        #endregion

        #region Properties
        public bool IsSnils { get; set; }

        public int NumberOfBoxes
        {
            // Rebuilding creates empty boxes, and _value reaches them again on the next paint.
            set { _numberOfBoxes = value; OnNumberOfBoxesChanged(); }
            get { return _numberOfBoxes; }
        }

        [Category("Data"), Browsable(true), Bindable(true)]
        public string Value
        {
            set
            {
                _value = value;
                // Null clears every box, and the call below then spreads an empty string.
                if (_value == null)
                    ClearTextBoxes(_value);

                // A value such as "123-456-789 01" strips to 11 characters, which is more than 10
                // boxes can hold, so the boxes are left as they were.
                SetValueToTextBoxes(_value);
            }
            // The stored value is stripped of dashes and blanks and returned through PrepareOutput,
            // so IsSnils adds dashes and a space.
            get { return PrepareOutput(ReplaceDashesBlanks(_value)); }
        }
        #endregion

        #region Methods

        public usrSmallTextBoxes()
        {
            this.SuspendLayout();
            InitializeComponent();
            //Set default values
            this._numberOfBoxes = this._defnumberOfBoxes;
            // Builds the default boxes without going through the NumberOfBoxes setter.
            BuildSmallTextBoxes(_numberOfBoxes);
            this.ResumeLayout(false);
        }


        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // usrVarSmallBoxes
            // 
            this.Name = "usrVarSmallBoxes";
            this.Size = new System.Drawing.Size(176, 24);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Size is set after the rebuild because GetWidth counts the child controls.
        /// </summary>
        private void OnNumberOfBoxesChanged()
        {
            BuildSmallTextBoxes(this._numberOfBoxes);
            this.Size = new Size(this.GetWidth(), 24);
        }

        /// <summary>
        /// Text is emptied and the boxes are rebuilt with _value, so a Value assigned before load
        /// is kept; the width then follows the boxes.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            this.Text = string.Empty;

            BuildSmallTextBoxes(this._numberOfBoxes);
            SetValueToTextBoxes(this._value);
            this.Size = new Size(this.GetWidth(), 24);
            base.OnLoad(e);
        }

        protected override void OnResize(EventArgs e)
        {
            // The designer's width of 176 is always replaced, so 10 boxes give 160.
            this.Size = new Size(this.GetWidth(), 24);
            base.OnResize(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Every repaint writes _value back into the boxes, so any text typed there that was
            // not stored in _value is overwritten.
            SetValueToTextBoxes(this._value);
            base.OnPaint(e);
        }
        #endregion

        #region Builders

        private void BuildSmallTextBoxes(int n)
        {
            // The old boxes are disposed before they are cleared away.
            for (int i = this.Controls.Count - 1; i >= 0; i--)
                this.Controls[i].Dispose();
            this.Controls.Clear();
            for (int i = 0; i < n; i++)
            {
                usrNumericBox temp = new usrNumericBox();
                if (i == 0)
                    temp.IsFirstBox = true;

                // The boxes sit side by side with no gap, each one offset by its own width times
                // its index.
                temp.Location = new Point(temp.Width * i, 0);
                // The txt_ prefix plus the index is what SetValueToTextBoxes and ClearTextBoxes
                // check and what the key handler uses to find the active box.
                temp.Name = "txt_" + i;
                temp.TextChanged_ += new EventHandler(SmallBoxTextChanged);
                temp.KeyDown_ += new KeyEventHandler(SmallBoxKeyDown);
                this.Controls.Add(temp);


            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Backspace clears the current box and moves back one, and Delete clears it in place. Left
        /// and Right move between the boxes. With wrap off, focus stops at either end.
        /// </summary>
        private void SmallBoxKeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Back)
            {
                this.ActiveControl.Text = string.Empty;
                // The arguments after the control mean backward, all controls rather than tab
                // stops only, no nesting, and no wrap.
                this.SelectNextControl(this.Controls[this.ActiveControl.Name], false, false, false, false);
            }

            if (e.KeyCode == Keys.Delete) {
                this.ActiveControl.Text = string.Empty;
            }

            if (e.KeyCode == Keys.Left)
            {
                this.SelectNextControl(this.Controls[this.ActiveControl.Name], false, false, false, false);
            }


            if (e.KeyCode == Keys.Right)
            {
                this.SelectNextControl(this.Controls[this.ActiveControl.Name], true, false, false, false);
            }





        }

        private void SmallBoxTextChanged(object sender, EventArgs e)
        {
            // ActiveControl is null when no box has focus, so such changes are not collected.
            if (this.ActiveControl != null)
            {
                // Empty boxes add nothing, so boxes holding "1", "" and "3" give "13".
                this.Text = ComputeNewValue();

                // Moves focus on to the next box after each change.
                this.SelectNextControl(this.Controls[this.ActiveControl.Name], true, false, false, false);
                // Stored last, so later paints spread the typed text instead of an older value.
                this._value = this.Text;
            }
        }
        #endregion

        #region Calc function

        /// <summary>
        /// One builder is shared by all calls and is cleared at the start of each call.
        /// </summary>
        StringBuilder strb = new StringBuilder();
        string ComputeNewValue()
        {
            strb.Clear();
            for (int i = 0; i < this.Controls.Count; i++)
            {
                strb.Append(this.Controls[i].Text);
            }
            return strb.ToString();
        }
        #endregion

        #region Logic
        private int GetWidth()
        {
            return this.Controls.Count * 16;
        }

        private void SetValueToTextBoxes(string value)
        {
            string tempValue = ReplaceDashesBlanks(value);
            char[] val = tempValue.ToCharArray();
            // A value longer than the number of boxes is ignored.
            if (this._numberOfBoxes >= val.Length)
            {
                for (int i = 0; i < this._numberOfBoxes; i++)
                {
                    if (this.Controls[i].Name == "txt_" + i)
                    {
                        // Boxes past the end of a shorter value are emptied.
                        if (i >= val.Length)
                            this.Controls[i].Text = string.Empty;
                        else
                            this.Controls[i].Text = val[i].ToString();
                    }
                }
            }
        }

        private void ClearTextBoxes(string value)
        {
            // Only null or empty input clears the boxes.
            if (string.IsNullOrEmpty(value))
            {
                for (int i = 0; i < this._numberOfBoxes; i++)
                {
                    if (this.Controls[i].Name == "txt_" + i)
                        this.Controls[i].Text = string.Empty;
                }
            }
        }

        private string ReplaceDashesBlanks(string input)
        {
            // Null becomes empty, and for example "123-456 7" becomes "1234567".
            if (input == null)
                return string.Empty;

            input = input.Replace("-", string.Empty);
            input = input.Replace(" ", string.Empty);
            return input;
        }
        #endregion

        #region Preparer functions

        /// <summary>
        /// Prepare out puts for normal display
        /// </summary>
        public string PrepareOutput(string output)
        {
            string tempinput = string.Empty;
            // IsSnils alone decides which format is applied.
            if (IsSnils)
                tempinput = PrepareSNILS(output);
            else
                tempinput = PrepareSimpleString(output);

            return tempinput;
        }

        /// <summary>
        /// Prepare SNILS output 132-465-789 34
        /// </summary>
        public string PrepareSNILS(string output)
        {
            if (output == null)
                return string.Empty;


            char[] str = output.ToCharArray();
            string strOut = string.Empty;
            for (int i = 0; i < str.Length; i++)
            {
                // For "12345678901", dashes go before indexes 3 and 6 and a space before index 9,
                // which gives "123-456-789 01". A shorter input such as "12345" gives "123-45".
                if (i == 3 | i == 6)
                    strOut = strOut + "-";
                if (i == 9)
                    strOut = strOut + " ";

                strOut = strOut + str[i];
            }

            return strOut;

        }


        /// <summary>
        /// Prepare a simple output - default source.
        /// </summary>
        public string PrepareSimpleString(string output)
        {
            // Null becomes empty, and any other string is returned unchanged.
            if (output == null)
                return string.Empty;

            return output;
        }
        #endregion
    }
}
