/*
 * The library's example: one form that holds one of each control, so a person can try them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalvaDor;
using TalvaDor.Unify;
using TalvaDor.Unify.List;
using ListControl = TalvaDor.Unify.List.ListControl;
using Velvario.MPPPCL.Mpp;
using Velvario.MPPPCL.support.Validators;

namespace Example
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new ExampleForm());
        }
    }

    internal class ExampleForm : Form
    {
        public ExampleForm()
        {
            Text = "TalvaDor controls";
            ClientSize = new Size(1000, 660);
            var file = new MPPFile();

            var checkedList = new HCheckedListBox { Location = new Point(10, 130), Size = new Size(150, 60) };
            checkedList.Items.AddRange(new object[] { "Design", "Build", "Test" });

            // A combo-style frame painted by HUtils on a double-buffered panel, hovered under the mouse.
            var flatFrame = new HPanelDoubleBuffer { BackColor = Color.White, Location = new Point(10, 230), Size = new Size(150, 21) };
            bool flatFrameHovered = false;
            flatFrame.Paint += (sender, e) => HUtils.PaintFlatControl(e.Graphics, 17, flatFrame.Width, flatFrame.Height, flatFrame.Enabled, flatFrameHovered, Color.White);
            flatFrame.MouseEnter += (sender, e) => { flatFrameHovered = true; flatFrame.Invalidate(); };
            flatFrame.MouseLeave += (sender, e) => { flatFrameHovered = false; flatFrame.Invalidate(); };

            var tabs = new HTabControl { Location = new Point(520, 10), Size = new Size(230, 120) };
            tabs.TabPages.Add("General");
            tabs.TabPages.Add("Advanced");
            tabs.TabPages.Add("Locked");
            tabs.TabPages[2].Enabled = false;

            var collapsiblePanel = new HCollapsiblePanel { Title = "Details", Location = new Point(770, 10), Size = new Size(220, 120) };
            collapsiblePanel.Controls.Add(new HLabel { Text = "Click the title to collapse.", Location = new Point(5, 30), AutoSize = true });

            var duration = new HDurationUpAndDown(file, "Example") { Location = new Point(520, 190), Size = new Size(120, 22) };
            duration.Initialize("3 days");
            duration.UpdateText();
            var lag = new HLagUpAndDown(file) { Location = new Point(520, 220), Size = new Size(120, 22) };
            lag.Initialize("-1 day");
            lag.UpdateText();
            var material = new HUnitsUpAndDown("tons", MPPResourceTypeEnum.MPP_RESOURCE_TYPE_MATERIAL, Lang.English) { Location = new Point(520, 250), Size = new Size(120, 22) };
            material.Inititialize("5 tons");
            material.UpdateText();
            var percent = new HUnitsUpAndDown(Lang.English) { Location = new Point(520, 280), Size = new Size(120, 22) };
            percent.Inititialize("50%");
            percent.UpdateText();

            Controls.AddRange(new Control[]
            {
                new HButton { Text = "Button", Location = new Point(10, 10), Size = new Size(100, 24) },
                new HDropDownButton { Location = new Point(120, 10), Size = new Size(20, 24) },
                new HCheckBox { Text = "Check box", Location = new Point(10, 45), Size = new Size(150, 20) },
                new HRadioButton { Text = "First choice", Checked = true, Location = new Point(10, 70), Size = new Size(150, 20) },
                new HRadioButton { Text = "Second choice", Location = new Point(10, 95), Size = new Size(150, 20) },
                checkedList,
                new HTextBox { Text = "Text box", Location = new Point(10, 200), Size = new Size(150, 20) },
                flatFrame,
                new HDatePickerPopUp { Location = new Point(260, 10) },
                tabs,
                collapsiblePanel,
                new HSimpleUpAndDown { Amount = 5, Location = new Point(520, 160), Size = new Size(120, 22) },
                duration,
                lag,
                material,
                percent,
                new ListControl { DataSource = new ExampleDataSource(), Location = new Point(10, 320), Size = new Size(500, 224) },
            });
        }
    }

    /// <summary>
    /// Fifty rows of text under a header, as a caller of the list writes its source.
    /// </summary>
    internal class ExampleDataSource : AbstractDataSource<TextRow>
    {
#pragma warning disable 67 // the example's items never change, load or fail
        public override event EventHandler OnDataChanged;
        public override event EventHandler<DataSourceStates> OnStateChanged;
        public override event EventHandler<string> OnError;
#pragma warning restore 67

        public override int ItemsCount
        {
            get { return 50; }
        }

        public override AbstractHeaderRow OnCreateHeaderView()
        {
            var header = new AbstractHeaderRow { Size = new Size(480, 42), BackColor = Color.Gainsboro };
            header.Controls.Add(new HLabel { Text = "Task", Location = new Point(10, 14), AutoSize = true });
            return header;
        }

        public override AbstractRow OnCreateRowView()
        {
            return new TextRow();
        }

        public override void OnBindRow(TextRow rowView, int position)
        {
            rowView.Label.Text = (string)GetItem(position);
        }

        public override object GetItem(int index)
        {
            return "Task " + (index + 1);
        }
    }

    internal class TextRow : AbstractRow
    {
        public readonly HLabel Label = new HLabel { Location = new Point(10, 14), AutoSize = true };

        public TextRow()
        {
            Size = new Size(480, 42);
            Controls.Add(Label);
        }
    }
}
