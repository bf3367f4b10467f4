/*
 * Month-view calendar control built on a FancyGrid. Setting DisplayedMonth, SelectedDate or
 * BoldedDates stores the value and calls RecalcGrid, which rebuilds every cell from those three
 * fields. RecalcGrid then resizes the control and recolors the today, selected and last-clicked
 * cells. A click on a day cell routes back through the SelectedDate setter, so clicks and code
 * take the same path. The cell references, the day count and the first weekday are shared state,
 * rebuilt on each recalculation.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Globalization;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace GUI_Controls
{
    /// <summary>
    /// Simple calender control.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance")]
    public partial class Calender : UserControl
    {
        /// <summary>
        /// Signature of both date events; it carries the value before and after the change.
        /// </summary>
        public delegate void DateChangedDelegate(Calender sender, DateTime dtmPrevious, DateTime dtmCurrent);

        // Public Constructors:
        public Calender()
        {
            // Must run first, because the DisplayedMonth setter below already calls RecalcGrid,
            // which uses the designer-created grid and labels.
            InitializeComponent();

            // DEFAULTS:
            DisplayedMonth = DateTime.Now;

            // Until SelectedDate is set it holds default(DateTime), which falls in no displayed
            // month, so no cell is selected at first.
            RecalcGrid();
        }

        #region Public Properties
        // PUBLIC PROPERTIES:
        public DateTime DisplayedMonth
        {
            get
            {
                return i_dtmDisplayedMonth;
            }
            set
            {
                DateTime dtmPrevious = i_dtmDisplayedMonth;
                // Stored as the first day of the month at midnight, so the day and time of the
                // value are dropped. The event fires with this value before the grid is rebuilt,
                // even if the month did not change.
                i_dtmDisplayedMonth = new DateTime(value.Year, value.Month, 1, 0, 0, 0);
                if (DisplayedMonthChanged != null)
                    DisplayedMonthChanged(this, dtmPrevious, i_dtmDisplayedMonth);
                RecalcGrid();
            }
        }

        public DateTime SelectedDate
        {
            get
            {
                return i_dtmSelectedDate;
            }
            set
            {
                DateTime dtmPrevious = i_dtmSelectedDate;
                // The value is kept with its time, but RecalcGrid matches only year, month and
                // day.
                i_dtmSelectedDate = value;
                if (SelectedDateChanged != null)
                    SelectedDateChanged(this, dtmPrevious, value);
                RecalcGrid();
            }
        }

        public IList<DateTime> BoldedDates
        {
            get
            {
                return i_listBoldedDates;
            }
            set
            {
                // RecalcGrid reads this list in ascending order and matches exact midnight values,
                // so dates must be sorted and carry no time to be bolded.
                i_listBoldedDates = value;
                RecalcGrid();
            }
        }
        #endregion

        #region Public Events
        public event DateChangedDelegate DisplayedMonthChanged;
        public event DateChangedDelegate SelectedDateChanged;
        #endregion

        #region Private Functions Members
        // PRIVATE FUNCTION MEMBERS
        private static Cell CellStyle(Cell cell, Font font, ContentAlignment alignment)
        {
            // Returns the same cell so it can wrap a SetCell call directly.
            cell.Font = font;
            cell.Alignment = alignment;
            return cell;
        }

        private void RecalcGrid()
        {
            // Cell changes stay inside this suspend/resume pair so the grid is laid out once at
            // the end.
            fancyGridCalender.SuspendCellLayout = true;

            fancyGridCalender.Rows.Clear();
            int intFindNextBold = 0;
            // Recalculation finds these references again; only cells in the displayed month are
            // set.
            TodaysCell = null;
            LastDayClicked = null;

            // The previous grid's bold font goes with its cleared rows.
            if (i_fontBold != null) i_fontBold.Dispose();
            Font fontBold = i_fontBold = new Font("Futura", Font.Size, FontStyle.Bold);
            ContentAlignment alignment = ContentAlignment.MiddleCenter;
            string[] strHeaders = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortestDayNames;
            // ShortestDayNames begins with Sunday, which matches the DayOfWeek numbering used for
            // the columns below.
            for (int index = 0; index < 7; ++index)
                CellStyle(fancyGridCalender.SetCell(0, index, strHeaders[index]), fontBold, alignment);

            // The same size object is added for all seven columns, each about one seventh of the
            // width.
            GUI_Controls.Sizing.FlexibleSize sizeCell = new GUI_Controls.Sizing.FlexibleSize("20", "14.28%", null);
            fancyGridCalender.ColSizes.Clear();
            for (int index = 0; index < 7; ++index)
                fancyGridCalender.ColSizes.Add(sizeCell);

            labelYear.Text = i_dtmDisplayedMonth.Year.ToString();
            labelMonth.Text = i_dtmDisplayedMonth.ToString("MMMM");

            // Style the header summary.
            fancyGridCalender.Rows[0].BackColor = Color.FromArgb(0, 51, 102);
            fancyGridCalender.Rows[0].ForeColor = Color.White;

            // Setup row styles:
            fancyGridCalender.RowBackColors[0] = Color.White;
            fancyGridCalender.RowBackColors[1] = Color.White;

            // Setup individual cells:
            Calendar calender = CultureInfo.CurrentUICulture.Calendar;

            i_intNumDays = DateTime.DaysInMonth(i_dtmDisplayedMonth.Year, i_dtmDisplayedMonth.Month);
            // Sunday is 0, so this is the column of day 1.
            i_intFirstDay = (int)calender.GetDayOfWeek(i_dtmDisplayedMonth);
            bool currentMonth = (DateTime.Now.Month == i_dtmDisplayedMonth.Month) && (DateTime.Now.Year == i_dtmDisplayedMonth.Year);
            bool selectedMonth = (i_dtmSelectedDate.Month == i_dtmDisplayedMonth.Month) && (i_dtmSelectedDate.Year == i_dtmDisplayedMonth.Year);
            for (int day = 1; day <= i_intNumDays; ++day)
            {
                DateTime dtm = new DateTime(i_dtmDisplayedMonth.Year, i_dtmDisplayedMonth.Month, day, 0, 0, 0);

                // Day N goes to row (N + first - 1) / 7 + 1, under header row 0. With the 1st on a
                // Tuesday (2): day 1 goes to row 1, column 2; day 5 to row 1, column 6; day 6 to
                // row 2, column 0.
                Cell cell = fancyGridCalender.SetCell((day + i_intFirstDay - 1) / 7 + 1,
                    (day - 1 + i_intFirstDay) % 7, dtm.Day);
                cell.Alignment = ContentAlignment.MiddleCenter;

                if (currentMonth)
                    if (day == DateTime.Now.Day)
                        TodaysCell = cell;

                if (selectedMonth && day == i_dtmSelectedDate.Day)
                {
                    SelectedCell = cell;
                }
                if (i_listBoldedDates != null)
                {
                    DateTime dtmBold = DateTime.MinValue;
                    // intFindNextBold persists across days, so the list is walked once per month.
                    // Entries earlier than the current day are skipped; the loop stops on the
                    // first entry not before it.
                    while ((intFindNextBold < i_listBoldedDates.Count) && ((dtm > (dtmBold = i_listBoldedDates[intFindNextBold]))))
                        ++intFindNextBold;
                    if (dtm == dtmBold)
                        cell.Font = fontBold;
                }
            }

            AdjustHeightForNumberOfDays();
            UpdateDateColors();
            fancyGridCalender.SuspendCellLayout = false;
        }

        /// <summary>
        /// Adjusts the height to fit the number of days in the month
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            AdjustHeightForNumberOfDays();
            base.OnResize(e);
        }

        private void AdjustHeightForNumberOfDays()
        {
            // Rows = (days + first - 1) / 7 + 3. A 31-day month starting Tuesday gives 32 / 7 = 4,
            // plus 3, so 7 rows of 24 pixels plus the font height. Before any recalculation both
            // fields are 0, and -1 / 7 truncates to 0, giving 3 rows.
            int newHeight = (((i_intNumDays + i_intFirstDay) - 1) / 7 + 3) * fancyGridCalender.RowHeight + Font.Height;
            // Height is left alone when docking decides it (Fill, Left, Right).
            if ((Height != newHeight) && (Dock != DockStyle.Fill) && (Dock != DockStyle.Left) && (Dock != DockStyle.Right))
            {
                Height = newHeight;
            }
        }

        private void UpdateDateColors()
        {
            if (LastDayClicked != null)
            {
                // Clearing runs first so a cell that is also today or selected gets its highlight
                // back afterwards.
                LastDayClicked.BackColor = Color.Empty;
                LastDayClicked.BorderWidth = Padding.Empty;
            }
            if (TodaysCell != null)
            {
                TodaysCell.BorderColor = Color.FromArgb(102, 153, 204);
                TodaysCell.BorderWidth = new Padding(2);
            }
            if (SelectedCell != null)
            {
                SelectedCell.BackColor = Color.FromArgb(153, 204, 255);
            }
            // The days are drawn by the grid's inner control, which a refresh of this control does
            // not repaint under Mono, so the grid is refreshed itself.
            fancyGridCalender.Refresh();
        }
        #endregion

        #region Private Data members
        // PRIVATE DATA MEMBERS:
        private DateTime i_dtmDisplayedMonth;
        private DateTime i_dtmSelectedDate;
        private IList<DateTime> i_listBoldedDates = null;

        /// <summary>
        /// Cells of the current grid; the rebuilt rows replace them on each RecalcGrid.
        /// </summary>
        private Cell LastDayClicked = null;
        private Cell TodaysCell = null;
        private Cell SelectedCell = null;
        /// <summary>
        /// Day count and Sunday-based first weekday of the displayed month, kept for
        /// AdjustHeightForNumberOfDays.
        /// </summary>
        private int i_intNumDays;
        private int i_intFirstDay;
        /// <summary>
        /// Owned by this control; disposed and replaced on each recalculation.
        /// </summary>
        private Font i_fontBold;
        #endregion

        private void fancyGridCalender_CellClicked(FancyGrid grid, int row, int column, Cell thecell)
        {
            if ((thecell != null) && (thecell.Data != null))
            {
                // Row 0 holds the weekday headers, so only day rows select a date.
                if (row > 0)
                {
                    LastDayClicked = SelectedCell;
                    // Data holds the day number, so day N maps to the first of the month plus N -
                    // 1 days.
                    SelectedDate = i_dtmDisplayedMonth.AddDays((int)thecell.Data - 1);
                }
            }
        }
    }
}
