/*
 * Drives the hour and minute spin boxes of the time editor through arrows, typing, the AM switch
 * and Enter. It then checks Hours24, Minutes and the values reported by OnTimeChanged. The
 * constructor subscribes before each test, and changes records the int passed as the event's
 * sender, so the tests can assert the exact sequence of reported values.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;
using static TalvaDor.Tests.Harness;

namespace TalvaDor.Tests
{
    public class TimeEditorTests
    {
        private readonly HTimeEditor editor = new HTimeEditor();
        private readonly List<int> changes = new List<int>();

        /// <summary>
        /// Both spin boxes are found by name among the editor's child controls.
        /// </summary>
        private Control Hours
        {
            get { return editor.Controls["hoursNumericUpAndDown"]; }
        }

        private Control Minutes
        {
            get { return editor.Controls["minutesNumericUpAndDown"]; }
        }

        public TimeEditorTests()
        {
            editor.OnTimeChanged += sender => changes.Add((int)sender);
        }

        [Fact]
        public void ArrowsTypingSwitchAndEnterSetTheTime()
        {
            using (Show(editor))
            {
                // The same time is set three times with a Pump between each before the bounds are
                // checked, so a layout shift that built up with each update would fail them.
                for (int i = 0; i < 3; i++)
                {
                    editor.Hours24 = 11;
                    editor.Minutes = 30;
                    Pump();
                }
                Assert.Equal(new System.Drawing.Rectangle(7, 0, 35, 60), Hours.Bounds);
                Assert.Equal(new System.Drawing.Rectangle(59, 0, 35, 60), Minutes.Bounds);
                changes.Clear();
                // From 11:30 the up arrow reports two changes, 1 and then 12, in that order.
                Arrow(Hours, "buttonUp");
                Assert.Equal(12, editor.Hours24);
                Assert.Equal("12", Hours.Controls["textBox"].Text);
                Assert.Equal(new[] { 1, 12 }, changes);

                Type(Minutes, "45");
                Assert.Equal(45, editor.Minutes);
                Assert.Equal(45, changes[changes.Count - 1]);

                // The AM switch turns 12 into 0 in 24-hour terms.
                Raise(editor.Controls["switchButtonAm"], "OnClick", System.EventArgs.Empty);
                Assert.Equal(0, editor.Hours24);
                Assert.Equal(0, changes[changes.Count - 1]);

                int entered = 0;
                editor.OnEnterKeyPressed += () => entered++;
                // The text is set without leaving the box, and Enter both raises OnEnterKeyPressed
                // and commits the typed 7.
                Minutes.Controls["textBox"].Text = "7";
                Key(Minutes.Controls["textBox"], Keys.Enter);
                Assert.Equal(1, entered);
                Assert.Equal(7, editor.Minutes);
            }
        }

        [Fact]
        public void ArrowsWrapAndFlipAmPmOnlyBetweenElevenAndTwelve()
        {
            using (Show(editor))
            {
                editor.Hours24 = 23;
                // Up from 23 wraps to 0, and down from 1 passes through 0 back to 23. Down from 13
                // gives 12.
                Arrow(Hours, "buttonUp");
                Assert.Equal(0, editor.Hours24);
                Arrow(Hours, "buttonUp");
                Assert.Equal(1, editor.Hours24);
                Arrow(Hours, "buttonDown");
                Arrow(Hours, "buttonDown");
                Assert.Equal(23, editor.Hours24);

                editor.Hours24 = 13;
                Arrow(Hours, "buttonDown");
                Assert.Equal(12, editor.Hours24);

                editor.Minutes = 59;
                Arrow(Minutes, "buttonUp");
                Assert.Equal(0, editor.Minutes);
                Arrow(Minutes, "buttonDown");
                Assert.Equal(59, editor.Minutes);
            }
        }

        [Fact]
        public void TypedHourKeepsAmPmAndOutOfRangeEntriesAreRefused()
        {
            using (Show(editor))
            {
                editor.Hours24 = 15;
                // With 15 set, typing 7 gives 19, so a typed hour keeps the PM half of the day.
                Type(Hours, "7");
                Assert.Equal(19, editor.Hours24);

                changes.Clear();
                // Hours 13 and 0, a non-number and minute 60 are all refused, leaving the time,
                // both texts and the change list as they were.
                Type(Hours, "13");
                Type(Hours, "0");
                Type(Hours, "seven");
                Type(Minutes, "60");
                Assert.Equal(19, editor.Hours24);
                Assert.Equal("7", Hours.Controls["textBox"].Text);
                Assert.Equal("0", Minutes.Controls["textBox"].Text);
                Assert.Empty(changes);
            }
        }
    }
}
