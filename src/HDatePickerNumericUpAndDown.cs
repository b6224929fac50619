/*
 * Spin box for a whole number that wraps: stepping up from MaxValue gives MinValue and stepping
 * down from MinValue gives MaxValue. HTimeEditor uses it for its hours and minutes. Each arrow
 * step raises OnValueChangedByClick; a typed number is taken when the text box is left, or on
 * Enter, if Validator accepts it, and raises OnValueChangedByKeyboardInput; otherwise the previous
 * value is shown again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalvaDor
{
    public class HDatePickerNumericUpAndDown : HUpAndDown
    {
        public new delegate bool IsValueValid(int value);

        public event ChangeEventHandler OnValueChangedByClick;
        public event ChangeEventHandler OnValueChangedByKeyboardInput;
        public event KeyDownHandler OnEnterKeyPressed;

        /// <summary>
        /// Null lets every typed value through.
        /// </summary>
        public IsValueValid Validator { get; set; }
        public int MinValue { get; set; }
        public int MaxValue { get; set; }

        /// <summary>
        /// Shows the number; setting it raises no event.
        /// </summary>
        public int Value
        {
            get { return (int)Amount; }
            set
            {
                Amount = value;
                Display();
            }
        }

        /// <summary>
        /// HUpAndDown's children fill the whole control, so the preferred size that AutoSize
        /// would take from them always exceeds the size and grows it on each layout. The spinner
        /// keeps the size its container gives it instead.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            return Size;
        }

        protected override void Display()
        {
            Text = Value.ToString();
        }

        protected override void Increment()
        {
            Value = Value >= MaxValue ? MinValue : Value + 1;
            OnValueChangedByClick?.Invoke(Value);
        }

        protected override void Decrement()
        {
            Value = Value <= MinValue ? MaxValue : Value - 1;
            OnValueChangedByClick?.Invoke(Value);
        }

        protected override void textBox_Leave(object sender, EventArgs e)
        {
            TakeTypedValue();
        }

        private void TakeTypedValue()
        {
            int value;
            if (!int.TryParse(Text, out value) || (Validator != null && !Validator(value)))
            {
                Display();
                return;
            }
            int previous = Value;
            Value = value;
            if (value != previous)
            {
                OnValueChangedByKeyboardInput?.Invoke(value);
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                TakeTypedValue();
                OnEnterKeyPressed?.Invoke();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
