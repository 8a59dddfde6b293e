using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Dorlalix.UserControls
{
	/// <summary>
	/// Class for creation of usercontrol consisting of usrTextBox control and
	/// list box using popup object.It's like simple comboBox.
	/// </summary> 
	public partial class usrComboBox : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// variable for storing height of control
		/// </summary> 
		private int _height = 24;
		/// <summary>
		/// inner combobox holding items and selection
		/// </summary> 
		private System.Windows.Forms.ComboBox _comboBox;
		/// <summary>
		/// for distances between usrText and combo_btn
		/// </summary>
		private int _gap;
		/// <summary>
		/// storage for textbox text
		/// </summary>
		private string _text;
		/// <summary>
		/// list for our control
		/// </summary>
		private System.Windows.Forms.ListBox _listbox;
		/// <summary>
		/// for control text color
		/// </summary>
		private System.Drawing.Color _color;
		/// <summary>
		/// popup object for showing items
		/// </summary>
		private Popup _popup;
		/// <summary>
		/// for storage upper text 
		/// </summary>
		private string _savedText;

		/// <summary>
		/// constructor
		/// </summary>
		public usrComboBox()
		{
			//
			// Required for Windows Forms Designer support
			//
			InitializeComponent();
			Init();
			// This combo box is not added to any control collection. It only holds Items,
			// DataSource and selection, and its Text is copied into usrText by the two handlers
			// below.
			_comboBox = new System.Windows.Forms.ComboBox();
			_comboBox.SelectedValueChanged += new EventHandler(ComboItemChanged);
			_comboBox.SelectedIndexChanged += new EventHandler(ComboIndexChanged);
			
			
			_listbox = new System.Windows.Forms.ListBox();
			_listbox.ForeColor = Color.FromArgb(86, 107, 132);
			this.panel.Controls.Add(_listbox);
			
			_popup = new Popup(_listbox);
			_popup.ShowingAnimation = PopupAnimations.TopToBottom;
			
			
			_popup.Closed += new ToolStripDropDownClosedEventHandler(PopupClosed);
			btn_combo.Click += new EventHandler(ComboButtonClick);
			_listbox.MouseClick += new MouseEventHandler(ListboxMouseClick);
			// The designer leaves the field editable; it is made read-only here so its text
			// changes only through a pick in the list or the selection setters.
			usrText.ReadOnly = true;
		}
		
		/// <summary>
		/// Shows the combobox text when the selected value changes
		/// </summary>
		private void ComboItemChanged(object sender, EventArgs e)
		{
			usrText.Text = _comboBox.Text;
		}
		
		/// <summary>
		/// Shows the combobox text when the selected index changes
		/// </summary>
		private void ComboIndexChanged(object sender, EventArgs e)
		{
			usrText.Text = _comboBox.Text;
		}
		
		/// <summary>
		/// initialize
		/// </summary>
		private void Init()
		{
			this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint,true);
			this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint,true);
			this.Size = new System.Drawing.Size(this.Width, _height);
		}
		
		/// <summary>
		/// Resize our custom control and usrText componet
		/// </summary>
		protected override void OnResize(EventArgs e)
		{			
			// Height is always forced back to _height, so heights set from the designer or from
			// code do not stick.
			this.Size = new System.Drawing.Size(this.Width, _height);
			// Fits the field beside the button. With a width of 146, a 15-pixel button and a gap
			// of 0, the field is 131 wide.
			this.usrText.Size = new System.Drawing.Size(this.Width - this.btn_combo.Size.Width - _gap , _height);
			this.panel.Invalidate();
			this.Invalidate();
		}
		
		/// <summary>
		/// Event handler on Close event our popup
		/// </summary>
		private void PopupClosed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			// Nothing is picked, for example when the popup is dismissed, so the text saved when
			// the button was clicked is restored.
			if (_listbox.Text == String.Empty)
			{
				usrText.Text = _savedText;
				this.Text = _savedText;
			}
			else
			{
				usrText.Text = _listbox.Text;
				this.Text =  _listbox.Text;
			}
		}
		
		/// <summary>
		/// Event handler for clicking for custom control button
		/// </summary>
		private void ComboButtonClick(object sender, EventArgs e)
		{
			_savedText = usrText.Text;
			if (!_popup.Visible)
			{
				if(_listbox.Items.Count>0)
				{
					// The list is rebuilt from the combo items on every open, so item changes made
					// while it was closed are shown.
					_listbox.Items.Clear();
				}
				foreach(object d in _comboBox.Items)
				{
					_listbox.Items.Add(d);
				}
				_popup.Width = this.Width;
				_popup.Show(this);
			}
			else
			{
				_popup.Close();
			}
		}
		
		/// <summary>
		/// click in listbox
		/// </summary>
		private void ListboxMouseClick(object sender, MouseEventArgs e)
		{
			_text = _listbox.Text;
			// This raises ComboIndexChanged, which already writes the text into usrText.
			_comboBox.SelectedIndex = _listbox.SelectedIndex;
			_popup.Close();
			usrText.Text = _text;
			_savedText = usrText.Text;
			// The list is cleared last so its text is still available when the selection is copied
			// and the popup is closed.
			_listbox.Items.Clear();
		}
	}
}
