namespace Dorlalix.UserControls
{
    partial class usrComboFooterBox
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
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
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.combo = new Dorlalix.UserControls.ComboFooterButton(this.components);
            this.SuspendLayout();
            // 
            // combo
            // 
            this.combo.Location = new System.Drawing.Point(0, 0);
            this.combo.Name = "combo";
            this.combo.Size = new System.Drawing.Size(50, 24);
            this.combo.TabIndex = 0;
            this.combo.Text_ = "";
            this.combo.UseVisualStyleBackColor = true;
            // 
            // usrComboFooterBox
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.combo);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "usrComboFooterBox";
            this.Size = new System.Drawing.Size(50, 24);
            this.ResumeLayout(false);

        }

        #endregion

        private ComboFooterButton combo;
    }
}
