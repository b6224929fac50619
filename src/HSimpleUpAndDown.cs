/*
 * Spin box for a plain number. The arrows move Amount by IncrementValue within MinimumAmount and
 * MaximumAmount, and leaving the text box parses the typed number and raises ValueChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TalvaDor
{
    public class HSimpleUpAndDown : HUpAndDown
    {        
        public float IncrementValue { get; set; } = 1;

        public HSimpleUpAndDown()
        {
            InitializeComponent();
        }

        private float _amount;
        /// <summary>
        /// Hides the base Amount, and this setter also writes the number into the text box. Code
        /// that holds an HUpAndDown reference reads the base field, not this one.
        /// </summary>
        public float Amount {
            get { return _amount; }
            set { _amount = value; Text = _amount.ToString(); }
        }

        protected override void Decrement()
        {
            // The step is skipped rather than clamped when it would pass the minimum: with step 1
            // and minimum 0, 0.5 stays 0.5.
            if(Amount - IncrementValue >= MinimumAmount)
                Amount = Amount - IncrementValue;
        }

        protected override void Display()
        {
            Text = Amount.ToString();            
        }

        protected override void Increment()
        {
            // The same rule applies at the top: with the default maximum of 100, 99.5 stays 99.5.
            if(Amount + IncrementValue <= MaximumAmount)
                Amount = Amount + IncrementValue;
        }

        protected override void textBox_Leave(object sender, EventArgs e)
        {
            try
            {
                if (Text != "")
                {
                    // Parses with the current culture. On a FormatException, Amount and
                    // ValueChanged are left untouched.
                    Amount = float.Parse(Text);
                    if (ValueChanged != null)
                        ValueChanged(this, new EventArgs());
                }
            }
            catch (FormatException)
            {
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
