/*
 * Shows a small button that opens a popup list of counts and displays the chosen one. The
 * constructor fills the list, wraps it in a popup and wires the handlers. Clicking the button
 * opens the popup. Clicking an item records it and closes the popup. On close, the list text is
 * copied to the button label and to Text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Dorlalix.UserControls
{
    public partial class usrComboFooterBox : UserControl
    {
        /// <summary>
        /// Size the control is forced back to whenever it is resized.
        /// </summary>
        private int _height = 24;
        private int _width = 50;
        string _text;

        public override string Text
        {
            get
            {
                return combo.Text_;
            }
        }
        /// <summary>
        /// Item last clicked in the list, set only in ListboxMouseClick; null before the first
        /// click.
        /// </summary>
        public string TextChg
        {
            get
            {
                return _text;
            }
        }
        /// <summary>
        /// Handlers attach to the button, so they follow changes to its label.
        /// </summary>
        public event EventHandler TextChanged
        {
            add
            {
                combo.TextChanged += value;
            }
            remove
            {
                combo.TextChanged -= value;
            }
        }
        
        readonly ListBox listbox = new ListBox();
        Popup popup;

        public usrComboFooterBox()
        {
            InitializeComponent();
            Init();
            InitListbox();
            // Created after InitListbox, so the popup wraps an already filled list.
            popup = new Popup(listbox);

            popup.Closed += PopupClosed;

            this.combo.Click += ComboFooterButtonClick;
            this.listbox.MouseClick += ListboxMouseClick;
            
        }

        void InitListbox()
        {
            listbox.Items.AddRange(new Object[] { "10", "25", "50", "100", "500" });
            combo.Text_ = listbox.Items[0].ToString();
        }
        void Init()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.Size = new Size(this.Width, _height);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // Any requested size is replaced by 50 by 24.
            this.Size = new Size(_width, _height);
            this.Refresh();
        }
        
        void PopupClosed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // If the popup closes with nothing selected, "10" is used.
            if (listbox.Text == string.Empty)
            {
                listbox.Text = "10";
            }
            combo.Text_ = listbox.Text;
            this.Text = listbox.Text;
        }

        void ComboFooterButtonClick(object sender, EventArgs e)
        {
            popup.Width = this.Width;
            popup.Show(this);
        }

        void ListboxMouseClick(object sender, MouseEventArgs e)
        {
            // A click below the last item selects nothing, so the popup stays open.
            if (listbox.SelectedIndices.Count == 0)
            {
                return;
            }
            int index = listbox.SelectedIndices[0];
            _text = (string)listbox.Items[index];
            popup.Close();
        }
        
    }
}
