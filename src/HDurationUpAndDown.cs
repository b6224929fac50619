/*
 * Spin box for a task duration. The text is parsed by a DurationValidator built from the project
 * file; the number goes into the base Amount and the unit into CurrentDurationUnit, and Display
 * writes both back as text. Leaving the inner text box parses silently, while leaving the whole
 * control parses again and reports a FormatException in a message box. The arrows step by whole
 * numbers through Increment and Decrement, driven by HUpAndDown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Velvario.MPPPCL.support.Validators;
using Velvario.MPPPCL.Mpp;

namespace TalvaDor
{
    public class HDurationUpAndDown : HUpAndDown
    {
        protected MPPFile m_File;
        protected IValidator m_Validator;
        /// <summary>
        /// When true, OnLeave skips parsing, so whatever the user typed stays unchecked.
        /// </summary>
        public bool AllowText = false;
        public HDurationUpAndDown()
        {
        }

        public HDurationUpAndDown(MPPFile file, string appName)
        {
            m_Validator = new DurationValidator(file);
            m_File = file;
            _appName = appName;
        }

        /// <summary>
        /// The unit Display prints. It stays null until it is assigned or a parse returns a unit
        /// with both names, and Display leaves the text untouched while it is null.
        /// </summary>
        public DurationTimeUnits CurrentDurationUnit { get; set; }

        // Events
        protected override void OnLeave(EventArgs e)
        {
            IsValueValid = true;
            // Escape, free-text mode and an empty box keep the text as it is and count as valid,
            // because IsValueValid was just reset to true.
            if (IsEscapePressed || AllowText || Text == "")
            {
                base.OnLeave(e);
                return;
            }

            try
            {
                Duration userInput = m_Validator.GetValidatedUserInput(Text);
                Amount = userInput.Time;

                // A parsed unit lacking either name does not replace the current one, so the
                // previous unit stays in use.
                if (userInput.TimeUnit.SingularTimeUnit != null && userInput.TimeUnit.PluralTimeUnit != null)
                {
                    CurrentDurationUnit = userInput.TimeUnit;
                }
                // Text typed with a question mark is rewritten in normalised form with the '?'
                // kept at the end.
                if (Text.Contains("?"))
                {
                    DisplayOnLeave();
                }                
            }
            catch (FormatException error)
            {
                // The parse threw before Amount was assigned, so Amount and the unit keep their
                // earlier values.
                IsValueValid = false;
                HMessageBox.Show(error.Message, _appName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            // Leave subscribers see the parsed Amount and IsValueValid.
            base.OnLeave(e);
        }

        /// <summary>
        /// Displays the current amount of time, <see cref="Amount"/>,
        /// with the unit of the time duration <see cref="CurrentDurationUnit"/> in the text box.
        /// </summary>
        private void DisplayOnLeave()
        {
            // As in Display, the text stays as typed while there is no unit to print.
            if (CurrentDurationUnit == null)
            {
                return;
            }

            // Only exactly 1 takes the singular name; 0, 1.5 and 2 all take the plural.
            if (Amount.Equals(1))
            {
                Text = Amount + " " + CurrentDurationUnit.SingularTimeUnit + "?";
            }
            else
            {
                Text = Amount + " " + CurrentDurationUnit.PluralTimeUnit + "?";
            }
        }

        /// <summary>
        /// Runs when the inner text box loses focus. It parses the same way as OnLeave, but
        /// swallows a FormatException and never rewrites the text.
        /// </summary>
        protected override void textBox_Leave(object sender, EventArgs e)
        {
            if (Text != "")
            {
                try
                {
                    Duration userInput = m_Validator.GetValidatedUserInput(Text);
                    Amount = userInput.Time;

                    if (userInput.TimeUnit.SingularTimeUnit != null && userInput.TimeUnit.PluralTimeUnit != null)
                    {
                        CurrentDurationUnit = userInput.TimeUnit;
                    }
                }
                catch (FormatException)
                {
                }
            }
        }

        // Methods
        protected override void Display()
        {
            if (CurrentDurationUnit == null)
            {
                return;
            }
                
            if (Amount.Equals(1))
            {
                Text = Amount + " " + CurrentDurationUnit.SingularTimeUnit;
            }
            else
            {
                Text = Amount + " " + CurrentDurationUnit.PluralTimeUnit;
            }
        }

        protected override void Increment()
        {
            // Rounds down after adding one, so 2.5 becomes 3 and 4 becomes 5. MaximumAmount is not
            // checked.
            Amount = (float)Math.Floor(Amount + 1);
        }

        protected override void Decrement()
        {
            // Steps to the next whole number below: 2.5 becomes 2 and 4 becomes 3. A result at or
            // below MinimumAmount is raised to it.
            Amount = (float)(Math.Ceiling(Amount) - 1);

            if (Amount <= MinimumAmount)
            {
                Amount = MinimumAmount;
            }
        }

        public void Initialize(string selectedCell)
        {
            // Has no catch, so a FormatException reaches the caller. The parsed unit replaces the
            // current one only when both its names exist.
            Duration duration = m_Validator.GetValidatedUserInput(selectedCell);
            Amount = duration.Time;

            if (duration.TimeUnit.SingularTimeUnit != null && duration.TimeUnit.PluralTimeUnit != null)
            {
                CurrentDurationUnit = duration.TimeUnit;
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

        private string _appName;

        #endregion
    }
}
