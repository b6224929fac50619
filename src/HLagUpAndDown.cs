/*
 * A duration up-down control for lag values. Its input is checked by a LagValidator built from the
 * project file, and it steps down by whole units. Initialize seeds it from a cell's text: it
 * copies the validated time, and also the unit when the unit has both a singular and a plural
 * name.
 */
namespace TalvaDor
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    using Velvario.MPPPCL.Mpp;
    using Velvario.MPPPCL.support.Validators;

    public class HLagUpAndDown : HDurationUpAndDown
    {
        private IContainer components = null;

        #region Constructors
        public HLagUpAndDown(MPPFile file)
        {
            m_Validator = new LagValidator(file);
            m_File = file;
        }
        #endregion

        /// <summary>
        /// Empty override: base.OnLeave is not called, so no leave handling from the base classes
        /// runs when focus leaves this control.
        /// </summary>
        protected override void OnLeave(EventArgs e) { }

        protected override void Decrement()
        {
            // Rounds up first, so 2.4 gives 3 - 1 = 2 and 3 gives 2; a fractional value lands on
            // the next lower whole number.
            Amount = (float)(Math.Ceiling(Amount) - 1);
        }

        public void Initialize(string selectedCell)
        {
            Duration duration = m_Validator.GetValidatedUserInput(selectedCell);
            Amount = duration.Time;

            if (duration.TimeUnit.SingularTimeUnit != null && duration.TimeUnit.PluralTimeUnit != null)
            {
                CurrentDurationUnit = duration.TimeUnit;
            }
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
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
