namespace Dorlalix.UserControls
{
	partial class usrComboBox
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
		/// Требуемый метод для поддержки конструктора - не изменяйте 
		/// содержимое этого метода с помощью редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel = new System.Windows.Forms.Panel();
			this.btn_combo = new Dorlalix.UserControls.ComboButton(this.components);
			this.usrText = new Dorlalix.UserControls.usrTextBox();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel
			// 
			this.panel.AutoSize = true;
			this.panel.Controls.Add(this.usrText);
			this.panel.Controls.Add(this.btn_combo);
			this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel.Location = new System.Drawing.Point(0, 0);
			this.panel.Margin = new System.Windows.Forms.Padding(0);
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(146, 24);
			this.panel.TabIndex = 3;
			// 
			// btn_combo
			// 
			this.btn_combo.BackColor = System.Drawing.Color.Transparent;
			this.btn_combo.Dock = System.Windows.Forms.DockStyle.Right;
			this.btn_combo.Location = new System.Drawing.Point(131, 0);
			this.btn_combo.Margin = new System.Windows.Forms.Padding(0);
			this.btn_combo.Name = "btn_combo";
			this.btn_combo.Size = new System.Drawing.Size(15, 24);
			this.btn_combo.TabIndex = 2;
			this.btn_combo.UseVisualStyleBackColor = true;
			// 
			// usrText
			// 
			this.usrText.BackColor = System.Drawing.Color.White;
			this.usrText.Dock = System.Windows.Forms.DockStyle.Top;
			this.usrText.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.usrText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(107)))), ((int)(((byte)(132)))));
			this.usrText.Location = new System.Drawing.Point(0, 0);
			this.usrText.Margin = new System.Windows.Forms.Padding(0);
			this.usrText.Multiline = false;
			this.usrText.Name = "usrText";
			this.usrText.ReadOnly = false;
			this.usrText.Size = new System.Drawing.Size(131, 24);
			this.usrText.TabIndex = 1;
			this.usrText.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.usrText.UseSystemPasswordChar = false;
			// 
			// usrComboBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.panel);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Arial", 8.25F);
			this.Name = "usrComboBox";
			this.Size = new System.Drawing.Size(146, 24);
			this.panel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.Panel panel;
		private Dorlalix.UserControls.usrTextBox usrText;
		private Dorlalix.UserControls.ComboButton btn_combo;
		
		[System.ComponentModel.Category("Custom"),System.ComponentModel.Bindable(true), System.ComponentModel.Browsable(true)]
		public override string Text
		{
			get
			{
				return this.usrText.Text;
			}
			set 
			{
				this.usrText.Text = value;
			}
		}
		
		public string TextChg
		{
			get
			{
				return _text;
			}
		}
		
		public event System.EventHandler TextChanged
		{
		    add
		    {
		    	usrText.TextChanged_ += value;
		    }
		    remove
		    {
		    	usrText.TextChanged_ -= value;
		    }
		}
		
		public event System.EventHandler SelectedIndexChanged
		{
		    add
		    {
		    	_comboBox.SelectedIndexChanged += value;
		    }
		    remove
		    {
		    	_comboBox.SelectedIndexChanged -= value;
		    }
		}
		
		public event System.EventHandler SelectedValueChanged
		{
		    add
		    {
		    	_comboBox.SelectedValueChanged += value;
		    }
		    remove
		    {
		    	_comboBox.SelectedValueChanged -= value;
		    }
		}
		
		public bool FormattingEnabled
		{
			get
			{
				return _comboBox.FormattingEnabled;
			}
			set
			{
				_comboBox.FormattingEnabled = value;
			}
		}
		
		public System.Windows.Forms.ComboBoxStyle DropDownStyle
		{
			get
			{
				return _comboBox.DropDownStyle;
			}
			set
			{
				_comboBox.DropDownStyle = value;
			}
		}
		
		public int SelectedIndex
		{
			get
			{
				return this._comboBox.SelectedIndex;
			}
			set
			{
				if (value <= -1 || this._comboBox.Items.Count == 0)
				{
					this._comboBox.SelectedIndex = -1;
				}
				else
				{
					this._comboBox.SelectedIndex = value;
				}
			}
		}
		
		[System.ComponentModel.Bindable(true),System.ComponentModel.Category("Custom"),System.ComponentModel.Browsable(true)]
		public object SelectedItem
		{
			get
			{
				return _comboBox.SelectedItem;
			}
			set
			{
				_comboBox.SelectedItem = value;
			}
		}
		
		public System.Windows.Forms.ComboBox.ObjectCollection Items
		{
			get
			{
				return _comboBox.Items;
			}
		}

		public object DataSource
		{
			get
			{
				return this._comboBox.DataSource;
			}
			set
			{
				this._comboBox.DataSource = value;
			}
		}
		
		public override System.Drawing.Color ForeColor
		{
			get
			{
				return this._color;
			}
			set
			{
				this._color = value;
			}
		}
	}
}
