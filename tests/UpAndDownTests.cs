/*
 * Tests the spin boxes by pressing their arrow buttons, typing text and leaving the box. It then
 * checks Amount, the displayed Text, and how many ValueChanged calls were made. HSimpleUpAndDown
 * handles plain numbers. HDurationUpAndDown and HLagUpAndDown parse a number with a time unit
 * against an MPPFile, and HUnitsUpAndDown handles material units and percentages. SizedSpin
 * derives from HUpAndDown with minimal overrides, so the base class's layout and arrow wiring can
 * be checked on their own.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Velvario.MPPPCL.Mpp;
using Velvario.MPPPCL.support.Validators;
using Xunit;
using static TalvaDor.Tests.Harness;

namespace TalvaDor.Tests
{
    public class UpAndDownTests
    {
        [Fact]
        public void SimpleArrowsStepWithinRangeAndTypedNumberIsTakenOnLeave()
        {
            var spin = new HSimpleUpAndDown { IncrementValue = 2, MinimumAmount = 0, MaximumAmount = 5, Amount = 1 };
            int changes = 0;
            spin.ValueChanged = (sender, e) => changes++;
            using (Show(spin))
            {
                // With step 2 between 0 and 5, up goes 1, 3, 5, and a third press stays at 5. Down
                // goes 3, 1, and then stays at 1, since -1 is out of range. All six presses count
                // as changes.
                Arrow(spin, "buttonUp");
                Arrow(spin, "buttonUp");
                Arrow(spin, "buttonUp");
                Assert.Equal(5, spin.Amount);
                Assert.Equal("5", spin.Text);
                Arrow(spin, "buttonDown");
                Arrow(spin, "buttonDown");
                Arrow(spin, "buttonDown");
                Assert.Equal(1, spin.Amount);
                Assert.Equal(6, changes);

                // A typed 2.5 is kept even though it is off the step grid, and it counts one
                // change; a non-number is ignored and counts none.
                Type(spin, "2.5");
                Assert.Equal(2.5f, spin.Amount);
                Assert.Equal(7, changes);
                Type(spin, "two");
                Assert.Equal(2.5f, spin.Amount);
                Assert.Equal(7, changes);
            }
        }

        [Fact]
        public void ArrowLeaveReportsAChangeOnlyWhenItEndsAHeldPress()
        {
            var spin = new HSimpleUpAndDown();
            int changes = 0;
            spin.ValueChanged = (sender, e) => changes++;
            using (Show(spin))
            {
                Control up = spin.Controls["buttonUp"];
                // Entering and leaving without a press reports nothing, and a leave after a
                // completed press adds nothing. A leave during a held press reports a change, and
                // the two steps leave Amount at 2.
                Raise(up, "OnMouseEnter", EventArgs.Empty);
                Raise(up, "OnMouseLeave", EventArgs.Empty);
                Assert.Equal(0, changes);

                Arrow(spin, "buttonUp");
                Raise(up, "OnMouseLeave", EventArgs.Empty);
                Assert.Equal(1, changes);

                Raise(up, "OnMouseDown", Mouse());
                Raise(up, "OnMouseLeave", EventArgs.Empty);
                Assert.Equal(2, changes);
                Assert.Equal(2, spin.Amount);
            }
        }

        [Fact]
        public void DurationIsParsedSteppedAndABadEntryShowsAMessageOnLeave()
        {
            var spin = new HDurationUpAndDown(new MPPFile(), "Planner");
            using (Show(spin))
            {
                Type(spin, "3 days");
                Assert.Equal(3, spin.Amount);
                Assert.Equal("days", spin.CurrentDurationUnit.PluralTimeUnit);
                Arrow(spin, "buttonUp");
                Assert.Equal("4 days", spin.Text);

                // Stepping down from 2.5 lands on 2, not 1.5. At 1 the unit turns singular, and
                // stepping down stops at 0 days.
                Type(spin, "2.5");
                Arrow(spin, "buttonDown");
                Assert.Equal("2 days", spin.Text);
                Arrow(spin, "buttonDown");
                Assert.Equal("1 day", spin.Text);
                Arrow(spin, "buttonDown");
                Arrow(spin, "buttonDown");
                Assert.Equal("0 days", spin.Text);

                // Leaving with an unknown unit opens a modal message box, which blocks Raise. The
                // timer fires inside that modal loop, records the caption and closes the box, so
                // the test can continue.
                spin.Text = "3 parsecs";
                string caption = null;
                var closer = new Timer { Interval = 50 };
                closer.Tick += (sender, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal);
                    if (box != null)
                    {
                        caption = box.Text;
                        box.Close();
                    }
                };
                closer.Start();
                Raise(spin, "OnLeave", EventArgs.Empty);
                closer.Stop();
                // The caption is the name given to the constructor, and the bad entry leaves the
                // value invalid with Amount at 0.
                Assert.Equal("Planner", caption);
                Assert.False(spin.IsValueValid);
                Assert.Equal(0, spin.Amount);
            }
        }

        [Fact]
        public void DurationWithAQuestionMarkAndNoUnitYetIsKeptOnLeave()
        {
            var spin = new HDurationUpAndDown(new MPPFile(), "Planner");
            using (Show(spin))
            {
                // A number followed by a question mark and no unit is kept as typed and still
                // counts as valid.
                Type(spin, "3?");
                Raise(spin, "OnLeave", EventArgs.Empty);
                Assert.Equal(3, spin.Amount);
                Assert.Equal("3?", spin.Text);
                Assert.True(spin.IsValueValid);
            }
        }

        /// <summary>
        /// A spin box built through HUpAndDown's size constructor.
        /// </summary>
        private class SizedSpin : HUpAndDown
        {
            public SizedSpin(System.Drawing.Size size) : base(size)
            {
            }

            /// <summary>
            /// Leaving does nothing here, so typed text is never parsed; the other overrides do
            /// only what the arrow test needs.
            /// </summary>
            protected override void textBox_Leave(object sender, EventArgs e)
            {
            }

            protected override void Display()
            {
                Text = Amount.ToString();
            }

            protected override void Increment()
            {
                Amount++;
            }

            protected override void Decrement()
            {
                Amount--;
            }
        }

        [Fact]
        public void SizeConstructorKeepsTheSizeAndWiresTheArrows()
        {
            var spin = new SizedSpin(new System.Drawing.Size(100, 31));
            int changes = 0;
            spin.ValueChanged = (sender, e) => changes++;
            using (Show(spin))
            {
                Assert.Equal(new System.Drawing.Size(100, 31), spin.Size);
                // Each arrow is 14 pixels wide at the right edge (100 - 14 = 86), and the 31-pixel
                // height splits into two 15-pixel buttons with a one-pixel gap at y 15.
                Assert.Equal(new System.Drawing.Rectangle(86, 0, 14, 15), spin.Controls["buttonUp"].Bounds);
                Assert.Equal(new System.Drawing.Rectangle(86, 16, 14, 15), spin.Controls["buttonDown"].Bounds);
                // Up, up, down from 0 ends at 1, with one change per press.
                Arrow(spin, "buttonUp");
                Arrow(spin, "buttonUp");
                Arrow(spin, "buttonDown");
                Assert.Equal("1", spin.Text);
                Assert.Equal(3, changes);
            }
        }

        [Fact]
        public void DurationInitializeKeepsTheParsedUnit()
        {
            var spin = new HDurationUpAndDown(new MPPFile(), "Planner");
            // Initialize with a bare number keeps the unit from the previous input, so 5 is shown
            // in weeks.
            spin.Initialize("3 weeks");
            spin.UpdateText();
            Assert.Equal("3 weeks", spin.Text);
            spin.Initialize("5");
            spin.UpdateText();
            Assert.Equal("5 weeks", spin.Text);
        }

        [Fact]
        public void LagIsParsedAndStepsBelowZero()
        {
            // Unlike a duration, a lag may go below zero: -1 day steps down to -2 days, and three
            // ups pass through 0 to reach 1 day.
            var spin = new HLagUpAndDown(new MPPFile());
            using (Show(spin))
            {
                Type(spin, "2 days");
                Assert.Equal(2, spin.Amount);
                spin.Initialize("-1 day");
                Assert.Equal(-1, spin.Amount);
                Assert.Equal("day", spin.CurrentDurationUnit.SingularTimeUnit);
                Arrow(spin, "buttonDown");
                Assert.Equal("-2 days", spin.Text);
                Arrow(spin, "buttonUp");
                Arrow(spin, "buttonUp");
                Arrow(spin, "buttonUp");
                Assert.Equal("1 day", spin.Text);
            }
        }

        [Fact]
        public void UnitsStepMaterialByHalvesAndPercentBy50UpTo1000()
        {
            var material = new HUnitsUpAndDown("tons", MPPResourceTypeEnum.MPP_RESOURCE_TYPE_MATERIAL, Lang.English);
            var percent = new HUnitsUpAndDown(Lang.English);
            using (Show(material, percent))
            {
                // Material amounts step by 0.5 in the named unit, and text in another unit is
                // refused.
                Type(material, "5 tons");
                Assert.Equal(5, material.Amount);
                Arrow(material, "buttonUp");
                Assert.Equal("5.5 tons", material.Text);
                Arrow(material, "buttonDown");
                Arrow(material, "buttonDown");
                Assert.Equal("4.5 tons", material.Text);
                Type(material, "5 kilos");
                Assert.Equal(4.5f, material.Amount);

                Type(percent, "50%");
                Assert.Equal(50, percent.Amount);
                Arrow(percent, "buttonUp");
                Assert.Equal("100%", percent.Text);
                // Percent steps by 50. A typed 37.2 becomes 38, and stepping down from it ends at
                // 0%. From 980, two ups end at 1000%, which is never passed.
                Type(percent, "37.2");
                Assert.Equal(38, percent.Amount);
                Arrow(percent, "buttonDown");
                Assert.Equal("0%", percent.Text);
                Type(percent, "980");
                Arrow(percent, "buttonUp");
                Arrow(percent, "buttonUp");
                Assert.Equal("1000%", percent.Text);
            }
        }
    }
}
