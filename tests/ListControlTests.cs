/*
 * Exercises the row list against a scripted data source. Each test assigns a Source to the list's
 * DataSource and shows the list through the harness. It then drives the list with clicks, keys and
 * source events, and inspects the visible row views inside the items panel. Source lets a test set
 * the item count, raise data, state and error events on demand, and count how many row views the
 * list asked it to build.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalvaDor.Unify.List;
using Xunit;
using static TalvaDor.Tests.Harness;
using ListControl = TalvaDor.Unify.List.ListControl;

namespace TalvaDor.Tests
{
    public class ListControlTests
    {
        /// <summary>
        /// A source whose items, state and errors the test sets.
        /// </summary>
        private class Source : AbstractDataSource<AbstractRow>
        {
            /// <summary>
            /// Read through ItemsCount; the object initializer sets it directly, without raising
            /// OnDataChanged, so it only gives the count before the source is attached.
            /// </summary>
            public int Count;
            /// <summary>
            /// Counts OnCreateRowView calls, so a test can bound how many row views the list built
            /// rather than how many are shown.
            /// </summary>
            public int RowsCreated;

            public override event EventHandler OnDataChanged;
            public override event EventHandler<DataSourceStates> OnStateChanged;
            public override event EventHandler<string> OnError;

            public override int ItemsCount
            {
                get { return Count; }
            }

            public override AbstractHeaderRow OnCreateHeaderView()
            {
                return new AbstractHeaderRow { Size = new Size(280, 42) };
            }

            public override AbstractRow OnCreateRowView()
            {
                RowsCreated++;
                return new AbstractRow { Size = new Size(280, 42) };
            }

            public override void OnBindRow(AbstractRow rowView, int position)
            {
                rowView.Text = "Row " + position;
            }

            public override object GetItem(int index)
            {
                return index;
            }

            public void Change(int count)
            {
                // Count is updated before the event fires, so a handler that reads ItemsCount sees
                // the new number.
                Count = count;
                OnDataChanged?.Invoke(this, EventArgs.Empty);
            }

            public void SetState(DataSourceStates state)
            {
                OnStateChanged?.Invoke(this, state);
            }

            public void Fail(string message)
            {
                OnError?.Invoke(this, message);
            }
        }

        /// <summary>
        /// xUnit builds a new instance of the test class for each test, so every test starts with a
        /// fresh 300 by 224 list and a 100-item source.
        /// </summary>
        private readonly ListControl list = new ListControl { Size = new Size(300, 224) };
        private readonly Source source = new Source { Count = 100 };

        private AbstractRow[] Rows()
        {
            return list.Controls["panelItemsContainer"].Controls.OfType<AbstractRow>().Where(row => row.Visible).ToArray();
        }

        private AbstractRow Row(int index)
        {
            // Single throws unless exactly one visible row shows that position's text, so a
            // missing or duplicated row fails the test.
            return Rows().Single(row => row.Text == "Row " + index);
        }

        [Fact]
        public void ListShowsVisibleRowsAndSelectsByClickAndArrowKeys()
        {
            list.DataSource = source;
            using (Show(list))
            {
                // A 42-pixel header and 42-pixel rows in the 224-pixel-high list leave 182 pixels,
                // which is four full rows and part of a fifth, so five rows are visible.
                Assert.Equal(5, Rows().Length);
                // Position 2 sits below the header and rows 0 and 1: 42 + 2 * 42 = 126.
                Assert.Equal(42 + 2 * 42, Row(2).Top);

                Raise(Row(2), "OnClick", EventArgs.Empty);
                Assert.Equal(2, list.SelectedRowIndex);
                Assert.True(Row(2).Selected);
                Key(list, Keys.Down);
                Assert.Equal(3, list.SelectedRowIndex);
                Assert.False(Row(2).Selected);
                Key(list, Keys.Up);
                Key(list, Keys.Up);
                Assert.Equal(1, list.SelectedRowIndex);

                // Twenty Down presses from row 1 reach row 21, far below the first screen, so the
                // list must have scrolled it into full view. At most six visible rows and seven
                // created views show that row views are reused rather than built per item.
                for (int i = 0; i < 20; i++)
                {
                    Key(list, Keys.Down);
                }
                Assert.Equal(21, list.SelectedRowIndex);
                Assert.True(Row(21).Selected);
                Assert.True(list.IsRowFullyVisible(21, out _));
                Assert.True(Rows().Length <= 6);
                Assert.True(source.RowsCreated <= 7, source.RowsCreated + " rows created");
            }
        }

        [Fact]
        public void DataChangeClampsSelection()
        {
            list.DataSource = source;
            using (Show(list))
            {
                // Shrinking to two items while position 3 is selected moves the selection to the
                // last index, 1. With zero items the selection becomes -1, and Down then selects
                // nothing.
                list.SelectRow(3);
                source.Change(2);
                Assert.Equal(1, list.SelectedRowIndex);
                Assert.Equal(2, Rows().Length);
                Assert.True(Row(1).Selected);
                source.Change(0);
                Assert.Equal(-1, list.SelectedRowIndex);
                Key(list, Keys.Down);
                Assert.Equal(-1, list.SelectedRowIndex);
            }
        }

        [Fact]
        public void StateShowsLoadingOverlayAndErrorsOfTheCurrentSourceOnly()
        {
            list.DataSource = source;
            using (Show(list))
            {
                Control overlay = list.Controls["panelListStateIndicators"];
                Control loading = overlay.Controls["pbLoadingIndicator"];
                Control error = overlay.Controls["labelErrorMessage"];
                // Loading shows the overlay with an image in the picture box and the error label
                // hidden; Loaded hides the whole overlay.
                source.SetState(DataSourceStates.Loading);
                Assert.True(overlay.Visible && loading.Visible);
                Assert.False(error.Visible);
                Assert.NotNull(((PictureBox)loading).Image);
                source.SetState(DataSourceStates.Loaded);
                Assert.False(overlay.Visible);

                AbstractRow[] oldRows = Rows();
                var next = new Source { Count = 3 };
                list.DataSource = next;
                // The new source binds only row views it created itself.
                Assert.Equal(3, next.RowsCreated);
                Assert.Empty(Rows().Intersect(oldRows));
                // An error from the replaced source is ignored, while the current source's error
                // shows the overlay with its message in place of the loading picture.
                source.Fail("old source failed");
                Assert.False(overlay.Visible);
                next.Fail("Could not load");
                Assert.True(overlay.Visible && error.Visible);
                Assert.False(loading.Visible);
                Assert.Equal("Could not load", error.Text);
            }
        }
    }
}
