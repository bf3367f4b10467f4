using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GUI_Controls;
using GUI_Controls.Sizing;
using Xunit;

namespace Tests
{
    public class GUIControlsTests
    {
        [Fact]
        public void FormSamplerFillsTheGridAndReLaysTheGroupBoxesOnResize()
        {
            using (FormSampler form = new FormSampler())
            {
                form.Show();
                Application.DoEvents();
                FancyGrid grid = Ui.Field<FancyGrid>(form, "fancyGridSample");
                Assert.Equal(1000, grid.Rows.Count);
                Cell hello = grid.Rows[1].Cells[1];
                Assert.Equal("Hello World!", hello.Data);
                Assert.Equal(2, hello.RowSpan);
                Assert.Equal(2, hello.ColSpan);

                form.Width = 1000;
                Application.DoEvents();
                GroupBox box1 = Ui.Field<GroupBox>(form, "groupBoxSampleCell1");
                GroupBox box2 = Ui.Field<GroupBox>(form, "groupBoxSampleCell2");
                GroupBox box3 = Ui.Field<GroupBox>(form, "groupBoxSampleCell3");
                Assert.Equal(0, box1.Left);
                Assert.Equal(300, box1.Width);
                Assert.Equal(300, box2.Left);
                Assert.Equal(300, box2.Width);
                Assert.Equal(600, box3.Left);
                Assert.InRange(box3.Width, 380, 390);
            }
        }

        [Fact]
        public void ClickOnACalenderDaySelectsItAndTheSamplerShowsIt()
        {
            using (FormSampler form = new FormSampler())
            {
                form.Show();
                Application.DoEvents();
                Calender calender = Ui.Field<Calender>(form, "calenderSampleOneMonth");
                DateTime raised = DateTime.MinValue;
                calender.SelectedDateChanged += (sender, previous, current) => raised = current;

                // August 2006 starts on a Tuesday: the 13th is the first cell of the third week.
                Ui.ClickCell(Ui.Field<FancyGrid>(calender, "fancyGridCalender"), 3, 0);

                Assert.Equal(new DateTime(2006, 8, 13), calender.SelectedDate);
                Assert.Equal(new DateTime(2006, 8, 13), raised);
                Assert.Equal("2006-08-13", Ui.Field<TextBox>(form, "textBoxSelectedDate").Text);
            }
        }

        [Fact]
        public void CalenderBoldsTheListedDaysOnly()
        {
            Calender calender = new Calender();
            calender.DisplayedMonth = new DateTime(2006, 8, 1);
            calender.BoldedDates = new List<DateTime> { new DateTime(2006, 7, 31), new DateTime(2006, 8, 3), new DateTime(2006, 8, 3), new DateTime(2006, 8, 20) };
            FancyGrid grid = Ui.Field<FancyGrid>(calender, "fancyGridCalender");

            Assert.True(grid.Rows[1].Cells[4].Font.Bold);   // the 3rd
            Assert.False(grid.Rows[1].Cells[5].Font.Bold);  // the 4th
            Assert.True(grid.Rows[4].Cells[0].Font.Bold);   // the 20th
        }

        [Fact]
        public void FancyGridGrowsAndReportsTheSpanningCellAndTheHeaderRow()
        {
            FancyGrid grid = new FancyGrid();
            using (Ui.Show(grid, 400, 300))
            {
                grid.ShowHeaderRow = true;
                grid.SetCell(-1, 0, "Header");
                grid.SuspendCellLayout = true;
                Cell span = grid.SetCell(0, 0, "Span");
                span.RowSpan = 2;
                span.ColSpan = 2;
                grid.SetCell(2, 3, "Last");
                // A header wider than every data row gets its columns too, so it can be painted.
                grid.SetCell(-1, 4, "Wide").ColSpan = 2;
                grid.SuspendCellLayout = false;
                grid.Refresh();
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal(6, grid.ColSizes.Count);

                List<string> clicks = new List<string>();
                grid.CellClicked += (g, row, col, cell) => clicks.Add("cell " + row + "," + col + " " + cell.Data);
                grid.RowClicked += (g, row, therow) => clicks.Add("row " + row);

                Ui.ClickCell(grid, 1, 1);
                Ui.ClickCell(grid, -1, 0);
                Ui.ClickCell(grid, 2, 3);

                Assert.Equal(new[] { "cell 0,0 Span", "row 0", "cell -1,0 Header", "row -1", "cell 2,3 Last", "row 2" }, clicks);
            }
        }

        [Fact]
        public void FlexibleSizeSplitsTheSpaceAsItsCommentWorksOut()
        {
            List<FlexibleSize> sizes = new List<FlexibleSize>
            {
                new FlexibleSize(null, "100", null),
                new FlexibleSize(null, "50%", null),
                new FlexibleSize(null, "50%", "60"),
            };
            Assert.Equal(new[] { 100, 139, 60 }, FlexibleSize.CalcSize(sizes, 300));
        }

        [Fact]
        public void FlexibleSizeKeepsMinimumMaximumAndPercentageRange()
        {
            // A share below its minimum is fixed at the minimum; an absolute size is held under its maximum.
            int[] result = FlexibleSize.CalcSize(new List<FlexibleSize> { new FlexibleSize("80", "10%", null), new FlexibleSize("0", "500", "200") }, 400);
            Assert.Equal(new[] { 80, 200 }, result);
            // Percentage limits are taken against the given space.
            Assert.Equal(50, new FlexibleSize("0", "90%", "25%").CalcPref(200));

            Assert.Throws<ArgumentException>(() => new FlexibleSize(null, "150%", null));
            Assert.Throws<ArgumentException>(() => new FlexibleSize("-5", "50%", null));
        }

        [Fact]
        public void MultilineLabeledFieldTakesTheHeightOfItsWrappedTextAndLinkedCaptionsMatch()
        {
            Panel panel = new Panel();
            MultilineLabeledField shortCaption = new MultilineLabeledField { Label = "To", Dock = DockStyle.Top };
            MultilineLabeledField longCaption = new MultilineLabeledField { Label = "Optional attendees", Dock = DockStyle.Top };
            panel.Controls.Add(shortCaption);
            panel.Controls.Add(longCaption);
            LabelWidthLinker linker = new LabelWidthLinker();
            linker.Link(shortCaption);
            linker.Link(longCaption);
            using (Ui.Show(panel, 300, 400))
            {
                shortCaption.Text = "one";
                int oneLine = shortCaption.Height;
                shortCaption.Text = string.Join(" ", new string('w', 8), new string('w', 8), new string('w', 8), new string('w', 8), new string('w', 8), new string('w', 8));
                Application.DoEvents();

                Assert.True(shortCaption.Height > 2 * oneLine, shortCaption.Height + " vs " + oneLine);
                Assert.Equal(Ui.Field<MultiLineLabel>(shortCaption, "MultiLineLabelFieldText").RequestedHeight, shortCaption.Height);

                Assert.True(longCaption.LabelWidthOverride > 40);
                Assert.Equal(longCaption.LabelWidthOverride, shortCaption.LabelWidthOverride);
            }
        }

        [Fact]
        public void MultiLineLabelWithoutListenerTakesTheHeightOfItsTextAlsoWhenDocked()
        {
            MultiLineLabel label = new MultiLineLabel { Width = 60, Height = 20 };
            label.Text = "a label text that cannot fit on a single line";
            Assert.True(label.Height > 20);
            Assert.Equal(label.RequestedHeight, label.Height);

            // Docked beside a column that appears while the layout is suspended, as in a detail pane.
            Panel panel = new Panel();
            Panel column = new Panel { Dock = DockStyle.Right, Width = 100, Visible = false };
            label.Dock = DockStyle.Top;
            panel.Controls.Add(label);
            panel.Controls.Add(column);
            using (Ui.Show(panel, 260, 300))
            {
                panel.SuspendLayout();
                label.Text += " and grows when the column narrows it";
                column.Visible = true;
                panel.ResumeLayout();
                Application.DoEvents();
                Assert.Equal(panel.ClientSize.Width - 100, label.Width);
                Assert.Equal(label.RequestedHeight, label.Height);
            }
        }

        [Fact]
        public void FancyScrollBarKeepsItsValueInRangeAndStepsOnArrowClicksAndWheel()
        {
            FancyScrollBar bar = new FancyScrollBar { Min = 0, Max = 10, Height = 200 };
            PictureBox down = Ui.Field<PictureBox>(bar, "pictureBoxDown");
            Assert.True(bar.Controls_Content.Contains(down));
            Assert.NotNull(down.Image);

            List<int> scrolled = new List<int>();
            bar.Scroll += (sender, value) => scrolled.Add(value);
            bar.Value = 15;
            bar.Value = -3;
            Ui.Call(bar, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
            bar.PercentValue = 0.57;
            Ui.Call(down, "OnClick", EventArgs.Empty);
            Ui.Call(Ui.Field<PictureBox>(bar, "pictureBoxUp"), "OnClick", EventArgs.Empty);

            Assert.Equal(new[] { 10, 0, 10, 5, 6, 5 }, scrolled);
            Assert.Equal(0.5, bar.PercentValue);
            // A range that shrinks below the value takes the value with it.
            bar.Max = 4;
            Assert.Equal(4, bar.Value);
            Assert.Equal(1, bar.PercentValue);
        }

        [Fact]
        public void EventWrappedListRaisesAnEventForEachChange()
        {
            List<string> events = new List<string>();
            EventWrappedList<string> list = new EventWrappedList<string>();
            list.ItemAdded += (l, item) => events.Add("added " + item);
            list.ItemRemoved += (l, item) => events.Add("removed " + item);
            list.ItemReplaced += (l, previous, current) => events.Add("replaced " + previous + ">" + current);
            list.ListCleared += l => events.Add("cleared");
            list.ListModified += l => events.Add("modified");

            list.Add("a");
            list.Insert(0, "b");
            list[1] = "c";
            list.Remove("x");
            list.Remove("b");
            list.RemoveAt(0);
            list.Add("d");
            list.Clear();

            Assert.Equal(new[] { "added a", "modified", "added b", "modified", "replaced a>c", "modified", "removed b", "modified",
                "removed c", "modified", "added d", "modified", "cleared", "modified" }, events);
            Assert.Empty(list);
        }
    }
}
