/*
 * Header strip of the date picker: two borderless arrow buttons at the left and right edges and a
 * centred month-and-year label between them; it has no behaviour of its own, and the popup wires
 * the arrow clicks and sets the label text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TalvaDor
{
    public class HDatePickerHeader : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        public Button buttonLeftArrow;
        public Button buttonRightArrow;
        public HLabel labelMonthAndYear;

        public HDatePickerHeader()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer, true);
            this.DoubleBuffered = true;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonLeftArrow = new Button();
            this.buttonRightArrow = new Button();
            this.labelMonthAndYear = new HLabel();
            this.SuspendLayout();
            // 
            // buttonLeftArrow
            // 
            this.buttonLeftArrow.Location = new Point(0, 0);
            this.buttonLeftArrow.Margin = new Padding(0);
            this.buttonLeftArrow.Name = "buttonLeftArrow";
            this.buttonLeftArrow.Size = new Size(22, 22);
            this.buttonLeftArrow.TabIndex = 0;
            this.buttonLeftArrow.Text = "◀";
            this.buttonLeftArrow.ForeColor = HUtils.ForeColorHeaderButton;
            this.buttonLeftArrow.FlatStyle = FlatStyle.Flat;
            this.buttonLeftArrow.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.buttonLeftArrow.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.buttonLeftArrow.FlatAppearance.BorderSize = 0;
            this.buttonLeftArrow.UseVisualStyleBackColor = true;
            // 
            // buttonRightArrow
            // 
            this.buttonRightArrow.Location = new Point(210, 0);
            this.buttonRightArrow.Margin = new Padding(0);
            this.buttonRightArrow.Name = "buttonRightArrow";
            this.buttonRightArrow.Size = new Size(22, 22);
            this.buttonRightArrow.TabIndex = 0;
            this.buttonRightArrow.Text = "▶";
            this.buttonRightArrow.ForeColor = HUtils.ForeColorHeaderButton;
            this.buttonRightArrow.FlatStyle = FlatStyle.Flat;
            this.buttonRightArrow.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.buttonRightArrow.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.buttonRightArrow.FlatAppearance.BorderSize = 0;
            this.buttonRightArrow.UseVisualStyleBackColor = true;
            // 
            // labelMonthAndYear
            // 
            this.labelMonthAndYear.Location = new Point(40, 0);
            this.labelMonthAndYear.Name = "labelMonthAndYear";
            this.labelMonthAndYear.Size = new Size(145, 22);
            this.labelMonthAndYear.TabIndex = 1;
            this.labelMonthAndYear.Text = "Month + Year";
            this.labelMonthAndYear.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // DatePickerHeader
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.labelMonthAndYear);
            this.Controls.Add(this.buttonRightArrow);
            this.Controls.Add(this.buttonLeftArrow);
            this.Name = "DatePickerHeader";
            this.Size = new Size(409, 22);
            this.ResumeLayout(false);
        }
    }
}
