/*
 * A double-buffered panel with a clickable title that folds the panel to a 19-pixel strip and
 * unfolds it to a remembered expanded height. A left click on the title toggles Collapsed, which
 * calls Collapse or Expand; each sets the flag, swaps the icon, reruns layout and raises its
 * event. Height reads as 19 when collapsed and ExpandedHeight otherwise. SetupLayout runs on each
 * resize and writes that value back to the base height, so a resize while collapsed snaps back to
 * the strip. The icon sits at the right end of the title label's preferred width.
 */
namespace TalvaDor.Unify
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using TalvaDor.Properties;

    public class HCollapsiblePanel : HPanelDoubleBuffer
    {
        public event EventHandler OnCollapsed;
        public event EventHandler OnExpanded;

        private const int BaseCollapsedHeight = 19;

        private bool m_Collapsed;

        private IContainer components = null;
        private HLabel labelTitle;
        private HPictureBox pbCollapseIcon;

        private string m_Title = "Title";

        /// <summary>
        /// Before InitializeComponent creates the label, this only stores the text; the constructor
        /// copies it to the label afterwards.
        /// </summary>
        public string Title
        {
            get
            {
                return m_Title;
            }
            set
            {
                m_Title = value;
                if (labelTitle != null)
                {
                    labelTitle.Text = m_Title;
                    SetupLayout();
                }
            }
        }

        /// <summary>
        /// Hides Control.Size, so only code holding an HCollapsiblePanel goes through here; code
        /// holding it as a Control or Panel sets the base size directly.
        /// </summary>
        public new Size Size
        {
            get
            {
                return new Size(Width, Height);
            }
            set
            {
                // When collapsed, only the width is kept; the height becomes the label's height,
                // and the resize layout then sets it to 19.
                if (Collapsed)
                {
                    base.Size = new Size(value.Width, labelTitle.Height);
                }
                else
                {
                    // Remembered before the resize, whose layout pulls the height back to the
                    // expanded height. InitializeComponent's Size assignment goes through here, so
                    // the expanded height starts at 333, not 300.
                    m_ExpandedHeight = value.Height;
                    base.Size = value;
                }
            }
        }

        /// <summary>
        /// Returns the intended height rather than the control's actual one. Setting it while
        /// collapsed discards the value and leaves ExpandedHeight unchanged.
        /// </summary>
        public new int Height
        {
            get
            {
                return (Collapsed ? BaseCollapsedHeight : ExpandedHeight);
            }
            set
            {
                if (!Collapsed)
                {
                    ExpandedHeight = value;
                    base.Height = value;
                }
                else
                {
                    base.Height = BaseCollapsedHeight;
                }
            }
        }

        private int m_ExpandedHeight = 300;
        /// <summary>
        /// Can be set while collapsed; it then takes effect on the next Expand, whose SetupLayout
        /// applies it.
        /// </summary>
        public int ExpandedHeight
        {
            get
            {
                return m_ExpandedHeight;
            }
            set
            {
                m_ExpandedHeight = value;
                if (!Collapsed)
                {
                    base.Height = value;
                }
            }
        }

        public HCollapsiblePanel()
        {
            InitializeComponent();

            pbCollapseIcon.LetMouseEventsPassThrough = true;

            // Needed because InitializeComponent sets the expand image while the panel starts
            // expanded, which calls for the collapse image.
            RefreshCollapseIconState();
            labelTitle.Text = Title;
            SetupLayout();
        }

        /// <summary>
        /// Y centres the icon on the label plus one pixel: a 19-high label and a 12-high icon give
        /// 0 + 9 - 6 + 1 = 4.
        /// </summary>
        private void RefreshCollapseIconPosition()
        {
            pbCollapseIcon.Location = new Point
            {
                X = labelTitle.Left + labelTitle.PreferredWidth - pbCollapseIcon.Width,
                Y = labelTitle.Top + (labelTitle.Height / 2) - (pbCollapseIcon.Height / 2) + 1
            };
        }

        private void SetupLayout()
        {
            // Reapplies the intended height (19 or ExpandedHeight) to the base control; this is
            // what changes the visible size on collapse and expand.
            base.Height = Height;
            labelTitle.Location = new Point(0, 0);
            RefreshCollapseIconPosition();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            SetupLayout();
        }

        public bool Collapsed
        {
            get
            {
                return m_Collapsed;
            }
            set
            {
                // Setting the same value does nothing, so the events fire only on a real change.
                if (m_Collapsed == value)
                {
                    return;
                }

                if (value)
                {
                    Collapse();
                }
                else
                {
                    Expand();
                }
            }
        }

        public void Collapse()
        {
            if (Collapsed)
            {
                return;
            }

            m_Collapsed = true;
            RefreshCollapseIconState();
            SetupLayout();

            // Raised after layout, so handlers see the final height.
            OnCollapsed?.Invoke(this, EventArgs.Empty);
        }

        public void Expand()
        {
            if (!Collapsed)
            {
                return;
            }

            m_Collapsed = false;
            RefreshCollapseIconState();
            SetupLayout();

            OnExpanded?.Invoke(this, EventArgs.Empty);
        }

        private void RefreshCollapseIconState()
        {
            pbCollapseIcon.Image = Collapsed
                ? Resources.ic_expand_16x16
                : Resources.ic_collapse_16x16;
        }

        private void labelTitle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            Collapsed = !Collapsed;
        }

        /// <summary>
        /// The label auto-sizes when its text changes, so the icon moves to the label's new right
        /// edge.
        /// </summary>
        private void labelTitle_TextChanged(object sender, EventArgs e)
        {
            RefreshCollapseIconPosition();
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
            pbCollapseIcon = new HPictureBox();
            labelTitle = new HLabel();
            ((ISupportInitialize)pbCollapseIcon).BeginInit();
            SuspendLayout();

            pbCollapseIcon.Image = Resources.ic_expand_16x16;
            pbCollapseIcon.Location = new Point(31, 4);
            pbCollapseIcon.Name = "pbCollapseIcon";
            pbCollapseIcon.Size = new Size(12, 12);
            pbCollapseIcon.SizeMode = PictureBoxSizeMode.AutoSize;
            pbCollapseIcon.TabIndex = 2;
            pbCollapseIcon.TabStop = false;

            labelTitle.AutoSize = true;
            labelTitle.Cursor = Cursors.Hand;
            labelTitle.FlatStyle = FlatStyle.Flat;
            labelTitle.Font = new Font("Microsoft Sans Serif", 8.25f);
            labelTitle.Location = new Point(0, 0);
            labelTitle.Name = "labelTitle";
            labelTitle.Padding = new Padding(0, 3, 16, 3);
            labelTitle.Size = new Size(43, 19);
            labelTitle.TabIndex = 0;
            labelTitle.Text = "Title";
            labelTitle.TextAlign = ContentAlignment.MiddleLeft;
            labelTitle.TextChanged += new EventHandler(labelTitle_TextChanged);
            labelTitle.MouseDown += new MouseEventHandler(labelTitle_MouseDown);

            BackColor = Color.White;
            Controls.Add(pbCollapseIcon);
            Controls.Add(labelTitle);
            Size = new Size(480, 333);
            ((ISupportInitialize)pbCollapseIcon).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
