namespace Dorlalix.UserControls
{
    partial class usrDateTimePicker
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.usrText = new Dorlalix.UserControls.usrTextBox();
            this.btn_datetimepick = new Dorlalix.UserControls.dateTimePicker(this.components);
            this.SuspendLayout();
            // 
            // usrText
            // 
            this.usrText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)))); 
            this.usrText.BackColor = System.Drawing.Color.White;
            this.usrText.Font = new System.Drawing.Font("Arial", 8.25F);
            this.usrText.Location = new System.Drawing.Point(0, 0);
            this.usrText.Multiline = false;
            this.usrText.Name = "usrText";
            this.usrText.ReadOnly = false;
            this.usrText.Size = new System.Drawing.Size(74, 24);
            this.usrText.TabIndex = 1;
            this.usrText.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.usrText.UseSystemPasswordChar = false;
            this.usrText.Validated_ += new System.EventHandler(this.usrText_Validated_);
            // 
            // btn_datetimepick
            // 
            this.btn_datetimepick.Dock = System.Windows.Forms.DockStyle.Right; 
            this.btn_datetimepick.Location = new System.Drawing.Point(76, 0);
            this.btn_datetimepick.Margin = new System.Windows.Forms.Padding(13);
            this.btn_datetimepick.Name = "btn_datetimepick";
            this.btn_datetimepick.Size = new System.Drawing.Size(24, 24);
            this.btn_datetimepick.TabIndex = 0;
            this.btn_datetimepick.Text = "dateTimePicker1";
            this.btn_datetimepick.UseVisualStyleBackColor = true;
            this.btn_datetimepick.Click += new System.EventHandler(this.btn_datetimepick_Click);
            // 
            // usrDateTimePicker
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(240)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.usrText );
            this.Controls.Add(this.btn_datetimepick);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.Name = "usrDateTimePicker";
            this.Size = new System.Drawing.Size(100, 24);
            this.ResumeLayout(false);

        }

        #endregion

        private Dorlalix.UserControls.dateTimePicker btn_datetimepick;
        private Dorlalix.UserControls.usrTextBox usrText;
    }
}
