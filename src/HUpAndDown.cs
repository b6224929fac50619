/*
 * Base spin box made of a text box and two arrow buttons. Subclasses supply parsing
 * (textBox_Leave), formatting (Display) and stepping (Increment, Decrement) around the shared
 * Amount and range. Pressing a button steps once, redisplays and selects the text, and starts a
 * 100 ms timer that keeps stepping while the button is held. Releasing the button, or leaving it while
 * held, stops the timer and raises ValueChanged. SetComponentsSizes places the text box on the left and the
 * two buttons stacked on the right whenever the size changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalvaDor
{
    public abstract class HUpAndDown : UserControl
    {
        private float _amount;
        private float m_MinimumAmount;
        private float m_MaximumAmount;

        /// <summary>
        /// These are Windows Forms timers, so Tick runs on the UI thread; there is one per
        /// direction.
        /// </summary>
        private Timer m_TimerDown;
        private Timer m_TimerUp;
        /// <summary>
        /// A tick counter shared by both timers and reset on each press. The first tick after a
        /// press only increments it, which gives a pause before repeating starts.
        /// </summary>
        private int m_ConstantForClick;
        /// <summary>
        /// The getters return these cached values, not the text box's live selection, so the two
        /// differ once the user moves the caret.
        /// </summary>
        private int m_SelectionStart;
        private int m_SelectionLength;

        /// <summary>
        /// A public delegate field rather than an event. It is raised on every mouse-up on a button,
        /// and on a mouse-leave from a button only when the leave ends a press that is still held.
        /// </summary>
        public Action<object, EventArgs> ValueChanged;

        /// <summary>
        /// Neither flag is changed in this class; subclasses and callers set and read them.
        /// </summary>
        public bool IsValueValid { get; set; }
        public bool IsEscapePressed { get; set; }
        public HUpAndDown()
        {
            InitializeComponent();
            // The default range is 0 to 100. Subclasses may ignore the maximum.
            MinimumAmount = 0;
            MaximumAmount = 100;
            
            m_TimerDown = new Timer();
            m_TimerDown.Tick += new EventHandler(timerDown_Tick);
            m_TimerUp = new Timer();
            m_TimerUp.Tick += new EventHandler(timerUp_Tick);

            this.buttonUp.MouseDown += new MouseEventHandler(buttonUp_MouseDown);
            this.buttonUp.KeyDown += new KeyEventHandler(button_KeyDown);
            this.buttonUp.MouseUp += new MouseEventHandler(buttonUp_MouseUp);
            this.buttonUp.GotFocus += new System.EventHandler(buttonUp_GotFocus);

            this.buttonDown.MouseDown += new MouseEventHandler(buttonDown_MouseDown);
            this.buttonDown.KeyDown += new KeyEventHandler(button_KeyDown);
            this.buttonDown.MouseUp += new MouseEventHandler(buttonDown_MouseUp);
            this.buttonDown.GotFocus += new System.EventHandler(buttonDown_GotFocus);

            this.buttonUp.MouseLeave += buttonUp_MouseLeave;
            this.buttonDown.MouseLeave += buttonDown_MouseLeave;

            // Subclasses parse the typed text in their textBox_Leave override.
            this.textBox.Leave += new EventHandler(textBox_Leave);
        }

        private void buttonUp_MouseLeave(object sender, EventArgs e)
        {
            bool isPressed = m_TimerUp.Enabled;
            StopTimerUp();
            if(isPressed && ValueChanged != null)
                ValueChanged(this, new EventArgs());
        }

        private void buttonDown_MouseLeave(object sender, EventArgs e)
        {
            bool isPressed = m_TimerDown.Enabled;
            StopTimerDown();
            if(isPressed && ValueChanged != null)
                ValueChanged(this, new EventArgs());
        }

        protected void button_KeyDown(object sender, KeyEventArgs e)
        {
            // Passes keys pressed while a button has focus on to this control's own key-down
            // handling.
            OnKeyDown(e);
        }

        public HUpAndDown(System.Drawing.Size size) 
            : this()
        {
            // The default constructor has built the children, timers and handlers, so the size is
            // applied last and kept.
            this.Size = size;
            SetComponentsSizes(this.Size);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Lays out the children on every size change. The Size assignment in
            // InitializeComponent also arrives here, which gives the children their first layout.
            SetComponentsSizes(this.Size);
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Bindable(true)]
        public override string Text
        {
            get
            {
                // Text is the inner text box's text, so subclasses display values by assigning
                // Text.
                return this.textBox.Text;
            }
            set
            {
                textBox.Text = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Bindable(true)]
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            // The base is not called: with AutoScaleMode.Font it would rescale the control and its
            // children past the layout of SetComponentsSizes. The text box keeps its own font.
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            // Only the text box follows ForeColor; the arrows keep their fixed grey.
            textBox.ForeColor = this.ForeColor;
            buttonDown.ForeColor = Color.FromArgb(96, 96, 96);
            buttonUp.ForeColor = Color.FromArgb(96, 96, 96);
        }


        /// <summary>
        /// Update Text
        /// </summary>
        public void UpdateText()
        {
            // Redisplays the current Amount, focuses the text box and selects all of its text.
            DisplayAndSelect();
        }

        #region Buttons' events

        private void buttonUp_GotFocus(object sender, System.EventArgs e)
        {
            // Tells the button it is not the default button, so focusing it with a click does not
            // give it the default-button look.
            buttonUp.NotifyDefault(false);
        }

        private void buttonDown_GotFocus(object sender, System.EventArgs e)
        {
            buttonDown.NotifyDefault(false);
        }

        private void buttonDown_MouseDown(object sender, MouseEventArgs e)
        {
            StartTimerDown();
        }

        public void StartTimerDown()
        {
            // Steps once immediately, then the timer steps every 100 ms while the button is held.
            // Holding for 500 ms gives the press step plus about four more, from the ticks at
            // roughly 200 to 500 ms. Called directly, this method raises no ValueChanged.
            m_TimerDown.Enabled = true;
            m_TimerDown.Interval = 100;
            m_TimerDown.Start();
            m_ConstantForClick = 0;
            Decrement();
            DisplayAndSelect();
        }

        private void buttonDown_MouseUp(object sender, MouseEventArgs e)
        {
            StopTimerDown();
            if (ValueChanged != null)
                ValueChanged(this, new EventArgs());
        }
        
        public void StopTimerDown()
        {
            m_TimerDown.Stop();
        }

        private void timerDown_Tick(object sender, EventArgs e)
        {
            // Skips the first tick after a press, so a held button waits one extra interval before
            // repeating.
            if (m_ConstantForClick != 0)
            {
                Decrement();
                DisplayAndSelect();                
            }
            m_ConstantForClick++;
        }

        private void buttonUp_MouseDown(object sender, MouseEventArgs e)
        {
            StartTimerUp();            
        }

        public void StartTimerUp()
        {
            m_TimerUp.Enabled = true;
            m_TimerUp.Interval = 100;
            m_TimerUp.Start();
            m_ConstantForClick = 0;
            Increment();
            DisplayAndSelect();
        }

        private void DisplayAndSelect()
        {
            Display();
            // Moves focus from the pressed button to the text box and selects all of its text, so
            // typing replaces the value. When focus later leaves the text box, textBox_Leave runs.
            textBox.Focus();
            textBox.SelectAll();
        }

        private void buttonUp_MouseUp(object sender, MouseEventArgs e)
        {
            StopTimerUp();
            if (ValueChanged != null)
                ValueChanged(this, new EventArgs());
        }

        public void StopTimerUp()
        {
            m_TimerUp.Stop();
        }

        private void timerUp_Tick(object sender, EventArgs e)
        {
            if (m_ConstantForClick != 0)
            {
                Increment();
                DisplayAndSelect();
            }
            m_ConstantForClick++;            
        }

        #endregion        

        protected abstract void textBox_Leave(object sender, EventArgs e);

        public float Amount 
        { 
            get
            { 
                return _amount; 
            } 
            set 
            { 
                _amount = value; 
            } 
        }
        public float MinimumAmount 
        { 
            get 
            { 
                return m_MinimumAmount; 
            } 
            set 
            { 
                m_MinimumAmount = value; 
            } 
        }

        public float MaximumAmount 
        { 
            get 
            { 
                return m_MaximumAmount; 
            } 
            set 
            { 
                m_MaximumAmount = value; 
            } 
        }

        public int SelectionStart
        {
            get
            {
                return m_SelectionStart;
            }
            set
            {
                // Writes through to the text box; the getter returns this cached value.
                m_SelectionStart = value;
                textBox.SelectionStart = m_SelectionStart;
            }
        }

        public int SelectionLength
        {
            get
            {
                return m_SelectionLength;
            }
            set
            {
                m_SelectionLength = value;
                textBox.SelectionLength = m_SelectionLength;
            }
        }

        public void SetCaretAtMousePosition(int x)
        {
            // x is in the text box's coordinates, and y = 0 picks the first line. The selection
            // then collapses to a caret at that character.
            int currentCharIndex = textBox.GetCharIndexFromPosition(new Point(x, 0));
            SelectionStart = currentCharIndex;
            SelectionLength = 0;
        }

        protected abstract void Display();
        protected abstract void Increment();
        protected abstract void Decrement();

        #region TextBox Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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

        #endregion                

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonUp = new TalvaDor.HButton();
            this.buttonDown = new TalvaDor.HButton();
            this.textBox = new TalvaDor.HTextBox();
            this.SuspendLayout();

            // 
            // textBox
            // 
            this.textBox.TabIndex = 3;
            this.textBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            
            // 
            // buttonUp
            // 
            this.buttonUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 5.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonUp.Text = "▲";
            this.buttonUp.TabIndex = 5;
            this.buttonUp.BackColor = Color.FromArgb(237, 237, 237);
            this.buttonUp.ForeColor = Color.FromArgb(96, 96, 96);
            this.buttonUp.FlatStyle = FlatStyle.Flat;
            this.buttonUp.FlatAppearance.BorderColor = Color.FromArgb(172, 172, 172);

            // 
            // buttonDown
            // 
            this.buttonDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 5.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDown.Text = "▼";
            this.buttonDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonDown.TabIndex = 4;
            this.buttonDown.BackColor = Color.FromArgb(237, 237, 237);
            this.buttonDown.ForeColor = Color.FromArgb(96, 96, 96);
            this.buttonDown.FlatStyle = FlatStyle.Flat;
            this.buttonDown.FlatAppearance.BorderColor = Color.FromArgb(172, 172, 172);

            // 
            // UpAndDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonUp);
            this.Controls.Add(this.buttonDown);         
            this.Controls.Add(this.textBox);
            this.Name = "UpAndDown";
            this.Size = new System.Drawing.Size(221, 45);

            this.ResumeLayout(false);
            this.PerformLayout();

            this.Controls.SetChildIndex(this.textBox, 0);
            this.Controls.SetChildIndex(this.buttonUp, 1);
            this.Controls.SetChildIndex(this.buttonDown, 2);
        }

        private const int buttonWidth = 14; // width of the buton Down and Up

        private HButton buttonUp;
        private HButton buttonDown;
        private HTextBox textBox;

        private void SetComponentsSizes(Size size)
        {            
            // At the designer size of 221x45, the text box is 206 wide and full height, and each
            // button is 14x22, with the up button at (207,0).
            int textBoxWidth = size.Width - buttonWidth - 1;
            int buttonHeight = (size.Height - 1) / 2;

            buttonUp.Location = new System.Drawing.Point(textBoxWidth + 1, 0);
            buttonUp.Name = "buttonUp";            
            buttonUp.Size = new System.Drawing.Size(buttonWidth, buttonHeight);           

            // The down button is shifted down by the odd pixel left over. At height 45 it sits at
            // y = 23 (22 + 45 - 44), so it ends at the bottom edge. A one-pixel column stays
            // between the text box and the buttons.
            buttonDown.Location = new System.Drawing.Point(textBoxWidth + 1, buttonHeight + (Height - 2 * buttonHeight));
            buttonDown.Name = "buttonDown";
            buttonDown.Size = new System.Drawing.Size(buttonWidth, buttonHeight);            

            textBox.Location = new System.Drawing.Point(0, 0);
            textBox.Name = "textBox";
            textBox.Size = new System.Drawing.Size(textBoxWidth, size.Height);
            // AutoSize is off so that the text box keeps the full control height set above.
            textBox.AutoSize = false;            
        }
        #endregion
    }
}
