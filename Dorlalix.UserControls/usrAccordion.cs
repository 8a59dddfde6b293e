/*
 * Builds a collapsible header strip: a 30-pixel panel holding a caption label and a toggle button,
 * with a separate content control shown beside it when opened. Clicking either the button or the
 * panel flips the open state and redocks every visible sibling accordion in the parent. Siblings
 * before this one in the parent's Controls collection dock to the bottom, while this one and later
 * ones dock to the top. The content control, inserted at child index 0, fills the space between
 * them. It is found later by the name OnLoad gives it.
 */
#pragma warning disable 1591

using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Dorlalix.UserControls
{
    public class usrAccordion : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Bird btn_combo;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Label label;

        private int _panelHeight;
        private System.Drawing.Color _color;
        /// <summary>
        /// Flipped by ComboButtonClick; the public IsAccordionOpen setter only changes this flag
        /// and moves no controls.
        /// </summary>
        private bool _isAccordionOpen;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel = new System.Windows.Forms.Panel();
            this.label = new System.Windows.Forms.Label();
            this.btn_combo = new Dorlalix.UserControls.Bird(this.components);
            this.panel.SuspendLayout();
            this.SuspendLayout();
            
            this.panel.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(223)))), ((int)(((byte)(237)))));
            this.panel.BackgroundImage = global::Dorlalix.UserControls.Properties.Resources.mhead_L2_rubber;
            this.panel.Controls.Add(this.label);
            this.panel.Controls.Add(this.btn_combo);
            this.panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Margin = new System.Windows.Forms.Padding(0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(200, 30);
            this.panel.TabIndex = 0;
            
            this.label.AutoSize = true;
            this.label.BackColor = global::System.Drawing.Color.Transparent;
            this.label.Font = new global::System.Drawing.Font("Arial", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            this.label.Location = new global::System.Drawing.Point(4, 9);
            this.label.Name = "label";
            this.label.Size = new global::System.Drawing.Size(35, 14);
            this.label.TabIndex = 1;
            this.label.Text = "label1";
            
            this.btn_combo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btn_combo.isOPENQS = false;
            this.btn_combo.Location = new System.Drawing.Point(174, 4);
            this.btn_combo.Margin = new System.Windows.Forms.Padding(13);
            this.btn_combo.Name = "btn_combo";
            this.btn_combo.Size = new System.Drawing.Size(24, 24);
            this.btn_combo.TabIndex = 0;
            this.btn_combo.Text = "bird1";
            this.btn_combo.UseVisualStyleBackColor = true;
            
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.Name = "usrAccordion";
            this.Size = new System.Drawing.Size(200, 30);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Forwards subscriptions to the header panel's Click, the same event the constructor wires
        /// to the toggle handler.
        /// </summary>
        public event EventHandler OnClick_
        {
            add { panel.Click += value; }
            remove { panel.Click -= value; }
        }
        public event EventHandler OnSizeChanged_
        {
            add { panel.SizeChanged += value; }
            remove { panel.SizeChanged -= value; }
        }
        [System.ComponentModel.DefaultValue(false)]
        public bool IsAccordionOpen
        {
            get { return _isAccordionOpen; }
            set { _isAccordionOpen = value; }
        }
        [System.ComponentModel.Browsable(true)]
        public string TextValue
        {
            get { return label.Text; }
            set { label.Text = value; }
        }
        private int _height = 30;
        private Color _foreColor = Color.FromArgb(30, 57, 91);

        public override Color ForeColor {
            get { return _color; }
            set { _color = value; label.ForeColor = value; }
        }
        /// <summary>
        /// Content shown when opened; OnLoad names it Accordion, and ComboButtonClick finds and
        /// removes it by that key.
        /// </summary>
        public UserControl OuterControl{ get; set; }
        public usrAccordion()
        {
            InitializeComponent();
            Init();
            
            // Both the button and the panel around it toggle the accordion.
            btn_combo.Click += new EventHandler(ComboButtonClick);

            // Goes through the ForeColor override, so the label also gets this caption color.
            ForeColor = _foreColor;
            panel.Click += new EventHandler(ComboButtonClick);

        }
        /// <summary>
        /// Field initializers run before the constructor body, so _height is already 30 here and
        /// the height is pinned to it while the width is kept.
        /// </summary>
        private void Init()
        {
            this.Size = new Size(this.Width, _height);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Dock = DockStyle.Top;
            label.Text = TextValue;
            _panelHeight = panel.Height;

            // OuterControl is optional at load; if set, it is made to fill and named so the toggle
            // code can find it by key.
            if (OuterControl != null)
            {
                OuterControl.Dock = DockStyle.Fill;
                OuterControl.Name = "Accordion";
            }
        }
        /// <summary>
        /// Expects a parent whose children include the sibling accordions. It flips the flag, then
        /// redocks everything between SuspendLayout and ResumeLayout so the parent lays out once.
        /// </summary>
        private void ComboButtonClick(object sender, EventArgs e)
        {
            //приостанавливаем выполнение методов класса LayoutEngine, которые привязаны к пересчету размещения дочерних элементов на форме
            this.Parent.SuspendLayout();
            _isAccordionOpen = !_isAccordionOpen;

            if (_isAccordionOpen)
            {
                // Visible accordions met before this one in the collection take Bottom; from this
                // one on, Top.
                DockStyle doc = DockStyle.Bottom;

                int len = this.Parent.Controls.Count;
                

                for (int i = 0; i < len; i++)
                {
                    usrAccordion usr = this.Parent.Controls[i] as usrAccordion;

                    if (usr != null && usr.Visible)
                    {
                        if (usr == this)
                        {
                            // Any content control named Accordion is removed first; the count and
                            // the index both drop by one because the collection just shrank.
                            if (this.Parent.Controls.ContainsKey("Accordion"))
                            {
                                this.Parent.Controls.RemoveByKey("Accordion");
                                len--;
                                i--;
                            }
                            
                            doc = DockStyle.Top;
                        }
                        else if (usr.IsAccordionOpen)
                        {
                            // Only the flag is cleared; the sibling's layout changes solely
                            // through the Dock assignment below.
                            usr.IsAccordionOpen = false;
                        }

                        usr.Dock = doc;
                    }
                }

                this.Parent.Controls.Add(OuterControl);
                // Index 0 puts the content at the front of the z-order, which WinForms docks last,
                // so Fill takes the space left between the Bottom and Top accordions.
                this.Parent.Controls.SetChildIndex(OuterControl, 0);
            }
            else
            {
                DockStyle doc = DockStyle.Top;

                // Closing removes the shown content by name, then docks every accordion, visible
                // or not, to the top and clears any open flag left on a sibling.
                this.Parent.Controls.RemoveByKey("Accordion");

                foreach (usrAccordion accordion in this.Parent.Controls.OfType<usrAccordion>())
                {
                    if (accordion.IsAccordionOpen)
                    {
                        accordion.IsAccordionOpen = false;
                    }

                    accordion.Dock = doc;
                }
                
            }
            //Восстанавливаем после приостановки выполнение методов, и вычисляется размер элементов
            this.Parent.ResumeLayout();

        }
    }
}
