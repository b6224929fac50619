using System.Drawing;
using System.Windows.Forms;
using TalvaDor.Unify;
using Xunit;
using static TalvaDor.Tests.Harness;

namespace TalvaDor.Tests
{
    public class CollapsiblePanelTests
    {
        [Fact]
        public void LeftClickOnTitleCollapsesAndExpandsWithIconAndEvents()
        {
            var panel = new HCollapsiblePanel { Title = "Details", Size = new Size(200, 150) };
            string events = "";
            panel.OnCollapsed += (sender, e) => events += "collapsed ";
            panel.OnExpanded += (sender, e) => events += "expanded ";
            using (Show(panel))
            {
                Control title = panel.Controls["labelTitle"];
                var icon = Child<PictureBox>(panel, "pbCollapseIcon");
                Image expandedIcon = icon.Image;
                Assert.NotNull(expandedIcon);

                Raise(title, "OnMouseDown", Mouse(MouseButtons.Right));
                Assert.Equal(150, ((Control)panel).Height);

                Raise(title, "OnMouseDown", Mouse());
                Assert.True(panel.Collapsed);
                Assert.Equal(19, ((Control)panel).Height);
                Assert.NotSame(expandedIcon, icon.Image);
                Assert.Equal(title.Right - icon.Width, icon.Left);

                Raise(title, "OnMouseDown", Mouse());
                Assert.False(panel.Collapsed);
                Assert.Equal(150, ((Control)panel).Height);
                Assert.Equal("collapsed expanded ", events);
            }
        }
    }
}
