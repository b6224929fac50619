/*
 * Shows a scrolling list of 42-pixel rows from an IDataSource and creates row controls only for
 * the indices currently in view. Fill sizes the scroll area for every item and places the source's
 * header above the item panel. RefreshVisibleRows then binds rows for the visible index range and
 * recycles rows that scrolled away through a queue of weak references. Scrolling, wheel,
 * data-change and selection calls all lead back into RefreshVisibleRows, and m_RowsByRowIndex is
 * the index-to-row map they share. A state panel over the items shows a loading image or error
 * text reported by the source, and the Up and Down keys move the single selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TalvaDor.Unify.List
{
    public partial class ListControl : UserControl
    {
        private Int32 m_PreviousFirstVisibleRowIndex;
        private Int32 m_PreviousLastVisibleRowIndex;

        private IDataSource m_DataSource = null;

        /// <summary>
        /// Assigning a source, null included, moves every event subscription to it, discards the
        /// previous source's header and row views, and rebuilds the list.
        /// </summary>
        public IDataSource DataSource
        {
            get { return m_DataSource; } 
            set
            {
                // The previous source is unsubscribed, so its events no longer reach this list.
                if (m_DataSource != null)
                {
                    m_DataSource.OnDataChanged -= DataSource_OnDataChanged;
                    m_DataSource.OnStateChanged -= DataSource_OnStateChanged;
                    m_DataSource.OnError -= DataSource_OnError;
                }

                this.m_DataSource = value;

                if (m_DataSource != null)
                {
                    // Each handler is removed before it is added, so it stays attached exactly
                    // once.
                    DataSource.OnDataChanged -= DataSource_OnDataChanged;
                    DataSource.OnDataChanged += DataSource_OnDataChanged;

                    DataSource.OnStateChanged -= DataSource_OnStateChanged;
                    DataSource.OnStateChanged += DataSource_OnStateChanged;

                    DataSource.OnError -= DataSource_OnError;
                    DataSource.OnError += DataSource_OnError;
                }

                // The header and the row views belong to the source that created them, so they are
                // dropped and Fill asks the new source for its own.
                if (HeaderRow != null)
                {
                    HeaderRow.Parent?.Controls.Remove(HeaderRow);
                    HeaderRow.Dispose();
                    HeaderRow = null;
                }

                // The loop walks a snapshot array, so it does not enumerate the live collection
                // while rows are disposed.
                foreach (Control row in panelItemsContainer.Controls.Cast<Control>().ToArray())
                {
                    row.Dispose();
                }
                // Spare rows in the queue were built by the previous source, so they are forgotten
                // and not reused for the new one.
                m_FreeRowInstances.Clear();

                RefreshList();
            }
        }

        /// <summary>
        /// Maps each data index to the row control currently placed in the item panel for it; only
        /// indices in the visible range have entries.
        /// </summary>
        private  readonly Dictionary<int, AbstractRow> m_RowsByRowIndex = new Dictionary<int, AbstractRow>();

        private AbstractHeaderRow HeaderRow;
        /// <summary>
        /// Data index of the highlighted row, or -1 when nothing is selected.
        /// </summary>
        public int SelectedRowIndex = -1;
        /// <summary>
        /// Rows taken off screen wait here for reuse. Weak references let the garbage collector
        /// reclaim them, and in that case GetRowInstance builds a fresh one.
        /// </summary>
        private Queue<WeakReference<AbstractRow>> m_FreeRowInstances = new Queue<WeakReference<AbstractRow>>();

        public ListControl()
        {
            // Double buffering, with all painting done in WM_PAINT, limits flicker while rows are
            // moved during scrolling.
            SetStyle(ControlStyles.UserPaint
                             | ControlStyles.AllPaintingInWmPaint
                             | ControlStyles.OptimizedDoubleBuffer, 
                     true);

            this.DoubleBuffered = true;

            InitializeComponent();

            Load += ListControl_Load;
            GotFocus += ListControl_GotFocus;

            // Both scrolling and the wheel re-run virtualization, so rows get bound for whichever
            // indices have come into view.
            this.panelItemsContainer.Scroll += PanelItemsContainer_Scroll;
            this.panelItemsContainer.MouseWheel += PanelItemsContainer_MouseWheel;
            this.panelItemsContainer.Focus();
        }

        private void ListControl_Load(object sender, EventArgs e)
        {
            if (DataSource == null)
            {
                return;
            }

            RefreshList();
        }

        private void ListControl_GotFocus(object sender, EventArgs e)
        {
            // Focus is passed on to the item panel; clicked rows do the same, so the user control
            // and the rows do not keep it.
            this.panelItemsContainer.Focus();
        }

        private void PanelItemsContainer_MouseWheel(object sender, MouseEventArgs e)
        {
            RefreshVisibleRows();
        }

        private void PanelItemsContainer_Scroll(object sender, ScrollEventArgs e)
        {
            RefreshVisibleRows();
        }

        private void DataSource_OnError(object sender, String e)
        {
            ShowError(e);
        }

        private void DataSource_OnStateChanged(object sender, DataSourceStates e)
        {
            // Loading first hides the whole indicator panel and the error text, so an earlier
            // error message does not stay visible, and then shows the loading image.
            if (e == DataSourceStates.Loading)
            {
                this.panelListStateIndicators.Visible = false;
                this.labelErrorMessage.Visible = false;
                this.pbLoadingIndicator.Visible = false;

                ShowLoading();
            }
            else if (e == DataSourceStates.Loaded)
            {
                // Hiding the indicator panel also hides any error text on it and turns item
                // scrolling back on.
                ShowLoading(false);
            }
        }

        private void DataSource_OnDataChanged(object sender, EventArgs e)
        {
            // The selection is clamped to the new item count before the rebuild. An empty source
            // clears it, and an index past the end moves to the last item, so selected 9 with 5
            // items left becomes 4.
            if (DataSource.ItemsCount == 0)
            {
                SelectedRowIndex = -1;
            }

            if (SelectedRowIndex != -1 && SelectedRowIndex >= DataSource.ItemsCount)
            {
                SelectedRowIndex = (DataSource.ItemsCount - 1);
            }

            RefreshList();

            // After the rebuild the clamped selection is scrolled into view; RefreshVisibleRows
            // marks it selected when its row is bound.
            if (SelectedRowIndex != -1)
            {
                EnsureVisible(SelectedRowIndex);
            }
        }

        /// <summary>
        /// Reconciles m_RowsByRowIndex with the current scroll window. Rows outside the
        /// first-to-last index range are recycled and missing indices inside it are bound, so each
        /// visible index has at most one control.
        /// </summary>
        private void RefreshVisibleRows()
        {
            // Without a header the row geometry is unknown, so nothing is done until Fill has
            // created one.
            if (DataSource == null || HeaderRow == null)
            {
                return;
            }

            var currentFirstVisibleRowIndex = GetFirstVisibleRowIndex();
            var currentLastVisibleRowIndex = GetLastVisibleRowIndex();

            // The query is turned into an array so entries can be removed from the dictionary
            // during the loop that follows.
            var rowsToRemove = (from p in m_RowsByRowIndex
                                where p.Key < currentFirstVisibleRowIndex
                                   || p.Key > currentLastVisibleRowIndex
                                select p).ToArray();

            foreach (var row in rowsToRemove)
            {
                m_RowsByRowIndex.Remove(row.Key);
                RecycleRow(row.Value);
            }            

            // The last visible index is not clamped to the item count, so the loop also stops at
            // ItemsCount.
            for (int rowIndex = currentFirstVisibleRowIndex; rowIndex <= currentLastVisibleRowIndex && rowIndex < DataSource.ItemsCount; rowIndex++)
            {
                if (!m_RowsByRowIndex.ContainsKey(rowIndex))
                {
                    var abstractRow = GetRowInstance();

                    DataSource.OnBindRow(abstractRow, rowIndex);

                    this.panelItemsContainer.Controls.Add(abstractRow);

                    // Rows use panel client coordinates, which shift by the negative scroll
                    // position. With a 42-pixel header, row 3 and 100 pixels scrolled, y = 42 +
                    // 126 - 100 = 68.
                    abstractRow.Location = new Point(0,  HeaderRow.Height + (42 * rowIndex) + this.panelItemsContainer.AutoScrollPosition.Y);
                    abstractRow.Visible = true;
                    // A reused row may still carry the highlight of its previous index, so the
                    // flag is set on every row that gets bound.
                    abstractRow.Selected = rowIndex == SelectedRowIndex;

                    m_RowsByRowIndex.Add(rowIndex, abstractRow);
                }
            }
            

            m_PreviousFirstVisibleRowIndex = currentFirstVisibleRowIndex;
            m_PreviousLastVisibleRowIndex = currentLastVisibleRowIndex;
        }

        /// <summary>
        /// Index of the first row touching the top of the panel: the scrolled distance divided by
        /// the row height. For example, 100 pixels scrolled gives 100 / 42 = 2.
        /// </summary>
        private int GetFirstVisibleRowIndex()
        {
            var result = (-this.panelItemsContainer.AutoScrollPosition.Y)/42;

            return Math.Max(0, result);
        }

        /// <summary>
        /// Index of the last row that fits in the panel below the header, and HeaderRow must
        /// already exist. With no scroll, a 224-pixel panel and a 42-pixel header this is (0 + 224
        /// - 42) / 42 = 4, which may exceed the item count.
        /// </summary>
        private int GetLastVisibleRowIndex()
        {
            return (-this.panelItemsContainer.AutoScrollPosition.Y 
                    + this.panelItemsContainer.Height 
                    - HeaderRow.Height) / 42;
        }

        /// <summary>
        /// Compares the row's span, measured with a fixed 42-pixel header, against the visible
        /// window below the header. The offset is positive for a row above the window, negative for
        /// one below it and 0 when the row is fully visible. With no scroll and a 224-pixel panel,
        /// row 5 spans 252 to 294, giving 224 - 294 = -70.
        /// </summary>
        public bool IsRowFullyVisible(int rowIndex, out int scrollAdjustOffsetY)
        {
            var rowStartY = 42  +  (rowIndex * 42);
            var rowEndY = rowStartY + 42;

            var scollPositionStartY = -this.panelItemsContainer.AutoScrollPosition.Y + 42;
            var scollPositionEndY = -this.panelItemsContainer.AutoScrollPosition.Y + this.panelItemsContainer.Height;

            if (rowStartY < scollPositionStartY)
            {
                scrollAdjustOffsetY = (scollPositionStartY - rowStartY);
                
                return false;
            }
    
            if (rowEndY > scollPositionEndY)
            {
                scrollAdjustOffsetY = (scollPositionEndY - rowEndY);

                return false;
            }

            scrollAdjustOffsetY = 0;
            
            return true;
        }

        public void EnsureVisible(int rowIndex)
        {
            var firstVisibleRowIndex = GetFirstVisibleRowIndex();
            var lastVisibleRowIndex = GetLastVisibleRowIndex();

            int adjustOffsetY;

            if (IsRowFullyVisible(rowIndex, out adjustOffsetY) == false)
            {
                // Subtracting the offset scrolls by exactly the overlap: -70 scrolls down 70
                // pixels, and a positive offset scrolls up.
                this.panelItemsContainer.VerticalScroll.Value += -adjustOffsetY;

                RefreshVisibleRows();
            }
        }

        /// <summary>
        /// Out-of-range indices leave the selection unchanged, and that includes -1 from a row that
        /// could not be matched to an index.
        /// </summary>
        public  void SelectRow(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= DataSource.ItemsCount)
            {
                return;
            }

            // Deselect existing selected row
            if (SelectedRowIndex > -1  && m_RowsByRowIndex.ContainsKey(SelectedRowIndex))
            {
                var abstractRow = m_RowsByRowIndex[SelectedRowIndex];

                if (abstractRow != null)
                {
                    abstractRow.Selected = false;    
                }
                
            }

            // The selection is cleared before scrolling so rows bound during EnsureVisible are not
            // highlighted under the old index; the new row is flagged explicitly below.
            SelectedRowIndex = -1;

            EnsureVisible(rowIndex);
     
            // Select new row
            if (m_RowsByRowIndex.ContainsKey(rowIndex) == false)
            {
                // If the row is still unbound after scrolling, the method ends with no selection
                // at all.
                return;
            }

            m_RowsByRowIndex[rowIndex].Selected = true;
            SelectedRowIndex = rowIndex;
        }

        /// <summary>
        /// Hides the row, takes it out of the panel and queues it for reuse; rows already disposed
        /// are dropped instead.
        /// </summary>
        private void RecycleRow(AbstractRow row)
        {
            if (row == null || row.IsDisposed)
            {
                return;
            }

            row.Visible = false;

            if (row.Parent != null)
            {
                row.Parent.Controls.Remove(row);    
            }

            m_FreeRowInstances.Enqueue(new WeakReference<AbstractRow>(row));
        }

        private AbstractRow CreateRowInstance()
        {
            var result = DataSource.OnCreateRowView();

            SetupRowInstanceEvents(result);

            return result;
        }

        /// <summary>
        /// Takes the oldest queued spare row. When the queue is empty or that one row has been
        /// collected, a new row is created through the source.
        /// </summary>
        private AbstractRow GetRowInstance()
        {
            AbstractRow result = null;

            if (m_FreeRowInstances.Count == 0)
            {
                return CreateRowInstance();
            }
       
            if (m_FreeRowInstances.Dequeue().TryGetTarget(out result) == false)
            {
                return CreateRowInstance();
            }

            return result;
        }

        /// <summary>
        /// Each handler is removed before it is added, so a row never raises the same handler
        /// twice.
        /// </summary>
        private void SetupRowInstanceEvents(AbstractRow rowInstance)
        {
            if (rowInstance == null)
            {
                return;
            }

            rowInstance.GotFocus -= RowInstance_GotFocus;
            rowInstance.GotFocus += RowInstance_GotFocus;

            rowInstance.Click  -= RowInstance_Click;
            rowInstance.Click += RowInstance_Click;

            rowInstance.DoubleClick -= RowInstance_DoubleClick;
            rowInstance.DoubleClick += RowInstance_DoubleClick;
        }

        /// <summary>
        /// Finds the data index of a bound row by a linear search of the map. It returns -1 when
        /// the row is not bound or its index is no longer below ItemsCount.
        /// </summary>
        private  int GetRowIndexByRowInstance(AbstractRow rowInstance)
        {
            if (rowInstance == null)
            {
                return -1;
            }

            if (m_RowsByRowIndex.ContainsValue(rowInstance) == false)
            {
                return -1;
            }

            var tmpRowIndex = m_RowsByRowIndex.First(p => p.Value == rowInstance).Key;

            if (tmpRowIndex >= 0 && DataSource != null && tmpRowIndex < DataSource.ItemsCount)
            {
                return tmpRowIndex;
            }

            return -1;
        }

        private void RowInstance_DoubleClick(object sender, EventArgs e)
        {
            if ((sender is AbstractRow) == false)
            {
                return;
            }

            var rowIndex = GetRowIndexByRowInstance(sender as AbstractRow);

            OnItemDoubleClicked(rowIndex, e as MouseEventArgs);
        }

        private void RowInstance_Click(object sender, EventArgs e)
        {
            if ((sender is AbstractRow) == false)
            {
                return;
            }

            var rowIndex = GetRowIndexByRowInstance(sender as AbstractRow);

            // The event arguments are passed on as MouseEventArgs, which is null when the click
            // did not carry mouse data.
            OnItemClicked(rowIndex, e as MouseEventArgs);
        }

        private void RowInstance_GotFocus(object sender, EventArgs e)
        {
            panelItemsContainer.Focus();    
        }
      

        #region Refresh methods

        /// <summary>
        /// Pulls every control out of the item panel, recycling rows and disposing anything else,
        /// then rebuilds through Fill. The header lives on the user control itself, so here it is
        /// only redrawn.
        /// </summary>
        public void RefreshList()
        {
            if (HeaderRow != null)
            {
                HeaderRow.Refresh(); 
            }
            
            // The controls are copied out first because the collection is cleared before they are
            // processed.
            var ar = new ArrayList();

            ar.AddRange(panelItemsContainer.Controls);
            panelItemsContainer.Controls.Clear();

            foreach (Control row in ar)
            {
                var abstractRow = row as AbstractRow;

                if (abstractRow != null)
                {
                    RecycleRow(abstractRow);
                }
                else
                {
                    row.Dispose();    
                }
                
            }

            Fill();
        }

        #endregion

        #region Fill methods

        /// <summary>
        /// Returns early without a source. Otherwise it clears the index map to match the emptied
        /// panel, creates the header once per source, sets the scroll height for all items and
        /// binds the visible rows.
        /// </summary>
        protected void Fill()
        {
            if (DataSource == null)
            {
                return;
            }

            m_RowsByRowIndex.Clear();
            
            SuspendLayout();

            if (HeaderRow == null)
            {
                HeaderRow = DataSource.OnCreateHeaderView();
            }

            HeaderRow.Location = new Point(0, 0);

            panelItemsContainer.AutoScroll = true;
            
             // The header is added to the user control, not the item panel, so it stays fixed
             // while items scroll; BringToFront below keeps it above the docked panel.
             if (HeaderRow != null && !Controls.Contains(HeaderRow))
            {
                Controls.Add(HeaderRow);
            }

            var headerHeight = HeaderRow.Height;

            // The scroll height covers the header plus 42 pixels per item but is never less than
            // the panel; a 42-pixel header and 10 items give 462.
            var scrollableHeight = Math.Max(panelItemsContainer.Height, headerHeight + (DataSource.ItemsCount * 42));

            panelItemsContainer.AutoScrollMinSize = new Size(0, scrollableHeight);
            panelItemsContainer.PerformLayout();

            RefreshVisibleRows();
            
            HeaderRow.BringToFront();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region Misc

        /// <summary>
        /// Keeps the indicator panel covering the item area below a 42-pixel header strip and
        /// centres the loading image in it. A 723×224 area with a 32×32 image gives a 723×182 panel
        /// with the image at (345, 75).
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            panelListStateIndicators.Width = panelItemsContainer.Width;
            panelListStateIndicators.Height = panelItemsContainer.Height - 42;

            panelListStateIndicators.Location = new Point(0, 42);

            pbLoadingIndicator.Location = new Point((panelListStateIndicators.Width / 2) - (pbLoadingIndicator.Width / 2),
                                                     (panelListStateIndicators.Height / 2) - (pbLoadingIndicator.Height / 2));
          
        }

        /// <summary>
        /// While loading, the indicator panel is shown above the items and item scrolling is turned
        /// off; passing false reverses both.
        /// </summary>
        protected  void ShowLoading(Boolean enabled = true)
        {
            panelListStateIndicators.Visible = enabled;

            if (enabled)
            {
                panelListStateIndicators.BringToFront();
            }

            pbLoadingIndicator.Visible = enabled; 
            panelItemsContainer.AutoScroll = !enabled;
        }

        /// <summary>
        /// The message replaces the loading image and item scrolling stops. The error stays up
        /// until the source reports a new loading state.
        /// </summary>
        protected void ShowError(String errorMessage)
        {
            panelListStateIndicators.Visible = true;

            pbLoadingIndicator.Visible = false;
            labelErrorMessage.Visible = true; 

            labelErrorMessage.Text = errorMessage;

            
            panelItemsContainer.AutoScroll = false;
        }

        /// <summary>
        /// Derived lists can override click handling; the base version selects the clicked row.
        /// </summary>
        protected virtual void OnItemClicked(int rowIndex, MouseEventArgs args)
        {
            SelectRow(rowIndex);
        }

        protected virtual void OnItemDoubleClicked(int rowIndex, MouseEventArgs args)
        {

        }
        #endregion

        #region Key processing

        /// <summary>
        /// Down with no selection (-1) selects row 0, and Up stops at row 0. Both keys are reported
        /// as handled even when the selection cannot move, so they are not processed further.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            
            if (keyData == Keys.Down)
            {
                if (DataSource != null && SelectedRowIndex < DataSource.ItemsCount - 1)
                {
                    SelectRow(SelectedRowIndex + 1);
                }

                return true;
            }
            else if (keyData == Keys.Up)
            {
                if (DataSource != null && SelectedRowIndex > 0)
                {
                    SelectRow(SelectedRowIndex - 1);    
                }

                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion
    }
}
