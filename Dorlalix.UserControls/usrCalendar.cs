using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dorlalix.UserControls
{
	/// <summary>
	/// Календарь
	/// </summary>
	public partial class usrCalendar : UserControl
	{
		#region variables

		private DateTime _value;

		#endregion

		#region constructor

		public usrCalendar()
		{
			InitializeComponent();
			Init();
		}

		#endregion

		#region methods

		private void Init()
		{
			SetStyle(ControlStyles.UserPaint, true);    
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			Margin = new Padding(Font.Height);
			// The calendar keeps a fixed 164x163 size.
			Size = new Size(164, 163);
		}

		#endregion

		#region override methods

		protected override void OnVisibleChanged(EventArgs e)
		{
			// Each showing starts with nothing picked, so a close without a pick reports MinValue.
			if (Visible)
				_value = DateTime.MinValue;
			base.OnVisibleChanged(e);
		}

		protected override void OnResize(EventArgs e)
		{
			// Any resize snaps back to the fixed size.
			Size = new Size(164, 163);
		}

		#endregion

		#region properties

		public DateTime Value
		{
			get { return _value; }
		}

		#endregion

		#region events

		/// <summary>
		/// Закрываем календарь после выбора и сохраняем выбранное занчение
		/// </summary>
		private void Calendar_DateSelected(object sender, DateRangeEventArgs e)
		{
			// Only the date part is kept. Value is default(DateTime) from each showing until a date
			// is picked, and it is stored before the popup closes.
			_value = e.Start.Date;
			(Parent as Popup).Close();
		}

		#endregion
	}
}
