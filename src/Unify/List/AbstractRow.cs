/*
 * A list row control that shows normal, hovered, selected or hovered-and-selected background
 * colours and raises select and deselect notifications. Setting Selected or Hovered recolours the
 * row through RefreshRow, which subclasses extend through OnRowRefreshed. On load the row forwards
 * its children's mouse enter, leave, click and double-click to itself, so hover and clicks work
 * over children. A click gives focus to the row's parent.
 */
namespace TalvaDor.Unify.List
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class AbstractRow : UserControl
    {
        #region Fields
        /// <summary>
        /// Plain delegate fields, not events: outside code can also invoke them, or overwrite them
        /// with = and drop other handlers.
        /// </summary>
        public EventHandler RowSelected;
        public EventHandler RowDeselected;

        protected bool m_Selected;
        protected bool m_Highlighted;

        public Color
             BackgroundColor_Normal = Color.White
            ,BackgroundColor_Hovered = Color.FromArgb(217, 235, 249)
            ,BackgroundColor_Selected = Color.FromArgb(188, 220, 244)
            ,BackgroundColor_HoveredSelected = Color.FromArgb(188, 220, 244);
        #endregion Fields.

        #region Properties
        /// <summary>
        /// Each set recolours the row and raises a notification even when the value is unchanged,
        /// so setting true twice fires RowSelected twice.
        /// </summary>
        public Boolean Selected
        {
            get { return m_Selected; }
            set
            {
                m_Selected = value;
                RefreshRow();

                if (m_Selected)
                {
                    RowSelected?.Invoke(this, EventArgs.Empty);
                    OnRowSelected();
                }
                else
                {
                    RowDeselected?.Invoke(this, EventArgs.Empty);
                    OnRowDeselected();
                }
            }
        }

        public Boolean Hovered
        {
            get { return m_Highlighted; }
            set
            {
                m_Highlighted = value;
                RefreshRow();
            }
        }
        #endregion Properties.

        #region Construction
        public AbstractRow()
        {
            // Not selectable, so the row itself does not take focus.
            SetStyle(ControlStyles.Selectable, false);
            this.Click += AbstractRow_Click;
        }
        #endregion Constructors.

        #region Methods
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // Runs once at load, so controls added later are not forwarded. Moving from the row
            // onto a child raises the row's own leave and then the forwarded enter, ending
            // hovered.
            HookChildEvents();

            RefreshColors();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            Hovered = true;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            Hovered = false;
        }

        protected virtual void HookChildEvents()
        {
            foreach (Control control in Controls)
            {
                control.MouseEnter += (s, e) => OnMouseEnter(e);
                control.MouseLeave += (s, e) => OnMouseLeave(e);

                control.Click += (s, e) => this.OnClick(e);
                control.DoubleClick += (s, e) => this.OnDoubleClick(e);
            }
        }

        /// <summary>
        /// HoveredSelected and Selected default to the same colour, so hovering a selected row
        /// shows no change unless one of them is reassigned.
        /// </summary>
        protected virtual void RefreshColors()
        {
            if (Hovered && Selected)
            {
                BackColor = BackgroundColor_HoveredSelected;
            }
            else if (Hovered)
            {
                BackColor = BackgroundColor_Hovered;
            }
            else if (Selected)
            {
                BackColor = BackgroundColor_Selected;
            }
            else
            {
                BackColor = BackgroundColor_Normal;
            }
        }

        protected virtual void OnRowSelected() { }
        protected virtual void OnRowDeselected() { }
        protected virtual void OnRowRefreshed() { }

        public void RefreshRow()
        {
            RefreshColors();
            OnRowRefreshed();
        }
        #endregion Methods.

        #region Events methods
        /// <summary>
        /// Focus goes to the parent because the row cannot take it; clicks on children reach here
        /// through the forwarded OnClick.
        /// </summary>
        private void AbstractRow_Click(object sender, EventArgs e)
        {
            Parent?.Focus();
        }
        #endregion Events methods.
    }
}
