namespace Dorlalix.UserControls
{
	partial class usrCalendar
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.MonthCalendar Calendar;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(usrCalendar));
			this.Calendar = new System.Windows.Forms.MonthCalendar();
			this.SuspendLayout();
			// 
			// Calendar
			// 
			resources.ApplyResources(this.Calendar, "Calendar");
			this.Calendar.BackColor = System.Drawing.Color.FromArgb(230, 240, 250);
			this.Calendar.ForeColor = System.Drawing.Color.FromArgb(86, 107, 132);
			this.Calendar.Name = "Calendar";
			this.Calendar.ShowToday = false;
			this.Calendar.ShowTodayCircle = false;
			this.Calendar.TitleBackColor = System.Drawing.Color.White;
			this.Calendar.TitleForeColor = System.Drawing.Color.FromArgb(86, 107, 132);
			this.Calendar.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.Calendar_DateSelected);
			// 
			// usrCalendar
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(230, 240, 250);
			this.Controls.Add(this.Calendar);
			this.ForeColor = System.Drawing.Color.FromArgb(86, 107, 132);
			this.Name = "usrCalendar";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
