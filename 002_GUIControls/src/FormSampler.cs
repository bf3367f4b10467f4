/*
 * Test form for the controls. Load fills a 1000-row, four-column FancyGrid with random numbers and
 * borders the high values. It then overwrites the top-left cells with a spanned, styled sample and
 * sets column sizes. Resize lays out three group boxes side by side from FlexibleSize.CalcSize.
 * Selecting a calendar date copies it into a text box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GUI_Controls.Sizing;

namespace GUI_Controls
{
    public partial class FormSampler : Form
    {
        /// <summary>
        /// One entry per group box, in the order Resize places them; filled in Load.
        /// </summary>
        private IList<FlexibleSize> listSizes = new List<FlexibleSize>();

        public FormSampler()
        {
            InitializeComponent();
        }

        private void FormSampler_Load(object sender, EventArgs e)
        {
            listSizes.Add(new FlexibleSize("50", "50%", "300"));
            listSizes.Add(new FlexibleSize("50", "30%", "300"));
            listSizes.Add(new FlexibleSize("50", "20%", "400"));

            fancyGridSample.RowHeight = 40;
            fancyGridSample.SuspendCellLayout = true;

            Random rand = new Random();
            // rand.Next(1000) yields 0 to 999, so values 801 to 999, about a fifth, get a border.
            for (int row = 0; row < 1000; ++row)
            {
                for (int column = 0; column < 4; ++column)
                {
                    int rand_value = rand.Next(1000);
                    fancyGridSample.SetCell(row, column, rand_value.ToString());
                    if (rand_value > 800)
                    {
                        Cell cell = fancyGridSample.Rows[row].Cells[column];
                        cell.BorderWidth = new Padding(2);
                        cell.BorderColor = Color.DimGray;
                    }
                }
                // Column 0 is replaced by the row number, stored as an int.
                fancyGridSample.SetCell(row, 0, row);
            }

            fancyGridSample.SetCell(0, 0, "Top-Left");
            fancyGridSample.SetCell(1, 1, "Hello World!");
            fancyGridSample.SetCell(2, 0, "Bottom-Left");
            fancyGridSample.SetCell(1, 3, "Right");
            // Cell (1,1) spans rows 1-2 and columns 1-2, so the three other cells it covers are
            // emptied.
            fancyGridSample.SetCell(1, 2, null);
            fancyGridSample.SetCell(2, 2, null);
            fancyGridSample.SetCell(2, 1, null);

            // Style the sample text:
            fancyGridSample.Rows[1].Cells[1].BackColor = Color.SkyBlue;
            fancyGridSample.Rows[1].Cells[1].BorderWidth = new Padding(4, 2, 2, 4);
            fancyGridSample.Rows[1].Cells[1].BorderColor = Color.SteelBlue;
            fancyGridSample.Rows[1].Cells[1].RowSpan = 2;
            fancyGridSample.Rows[1].Cells[1].ColSpan = 2;

            // Style the sample border:
            fancyGridSample.Rows[1].Cells[3].BackColor = Color.Silver;
            fancyGridSample.Rows[1].Cells[3].BorderWidth = new Padding(2);
            fancyGridSample.Rows[1].Cells[3].BorderColor = Color.DimGray;

            // Style the rows
            fancyGridSample.RowBackColors[0] = Color.DarkGray;
            fancyGridSample.RowBackColors[1] = Color.LightGray;
            // Resumed once after all cells are set, so layout runs a single time.
            fancyGridSample.SuspendCellLayout = false;

            // The grid has four columns because cells were set in columns 0 to 3.
            fancyGridSample.ColSizes[0].SetAll("50", "25%", "200");
            fancyGridSample.ColSizes[1].SetAll("50", "25%", "200");
            fancyGridSample.ColSizes[2].SetAll("50", "25%", "200");
            fancyGridSample.ColSizes[3].SetAll("50", "25%", "200");
        }

        private void FormSampler_Resize(object sender, EventArgs e)
        {
            // Each box starts where the previous one ends, beginning at the left edge.
            int[] sizes = FlexibleSize.CalcSize(listSizes, Width - 10);
            int offset = 0;
            groupBoxSampleCell1.Left = offset;
            groupBoxSampleCell1.Width = sizes[0];
            offset += sizes[0];

            groupBoxSampleCell2.Left = offset;
            groupBoxSampleCell2.Width = sizes[1];
            offset += sizes[1];

            groupBoxSampleCell3.Left = offset;
            groupBoxSampleCell3.Width = sizes[2];
            offset += sizes[2];
        }

        private void calenderSampleOneMonth_SelectedDateChanged(Calender sender, DateTime dtmPrevious, DateTime dtmCurrent)
        {
            // Reading the property gives the same value as dtmCurrent, because the setter stores
            // it before raising the event.
            textBoxSelectedDate.Text = calenderSampleOneMonth.SelectedDate.ToString("yyyy-MM-dd");
        }
    }
}
