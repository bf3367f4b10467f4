/*
 * Shows three consecutive months in three calendars and keeps one selected date in step across
 * them. The view is stacked vertically or laid out side by side, depending on the control's shape.
 * The previous and next buttons shift all three months together, and the keyboard moves the
 * selection by a day or a month. Each selection change, whether from a click or a key, goes
 * through one handler. That handler copies the date to every calendar, writes it to the shared
 * Properties and makes this control the current tab. Whenever the data key changes, the days
 * covered by the entries in Data are marked in bold.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GUI_Controls;
using HPIA_Viewer.XmlInfo;

namespace HPIA_Viewer.Controls
{
    public partial class ThreeMonthView : BaseUserControl, ISanitizedKeyboardInterface
    {
        /// <summary>
        /// The first day of the month shown in calender1. The other two calendars show the
        /// following months.
        /// </summary>
        private DateTime i_dtmFirstDisplayedMonth;
        /// <summary>
        /// Set while calender_SelectedDateChanged runs, so that a call made during that work
        /// returns without doing anything.
        /// </summary>
        private bool i_blnIgnoreUpdates = false;

        public DateTime FirstDisplayedMonth
        {
            get
            {
                return i_dtmFirstDisplayedMonth;
            }
            set
            {
                // Moves the value back to the 1st of its month while keeping its time of day. For
                // example, the 17th becomes the 17th minus 16 days, which is the 1st.
                i_dtmFirstDisplayedMonth = value.AddDays(-1 * value.Day + 1);

                calender1.DisplayedMonth = i_dtmFirstDisplayedMonth;
                calender2.DisplayedMonth = i_dtmFirstDisplayedMonth.AddMonths(1);
                calender3.DisplayedMonth = i_dtmFirstDisplayedMonth.AddMonths(2);
            }
        }

        public ThreeMonthView()
        {
            InitializeComponent();

            // Starting one month back puts the current month in the middle calendar.
            FirstDisplayedMonth = DateTime.Now.AddMonths(-1);
        }

        void ThreeMonthView_Resize(object sender, EventArgs e)
        {
            // A control wider than tall is laid out horizontally, with the arrows at the sides.
            // Otherwise the calendars are stacked, with the arrows at the top and bottom.
            if (Width > Height)
            {
                buttonPreviousMonth.Image = Utility.GetImage(IconConstants.c_strArrow[2]);
                buttonNextMonth.Image = Utility.GetImage(IconConstants.c_strArrow[3]);

                buttonPreviousMonth.Dock = DockStyle.Left;
                calender1.Dock = DockStyle.Left;
                calender2.Dock = DockStyle.Left;
                calender3.Dock = DockStyle.Left;
                buttonNextMonth.Dock = DockStyle.Right;

                buttonPreviousMonth.Width = 15;
                buttonNextMonth.Width = 15;

                // Each calendar takes a third of the panel width after 20 pixels are removed. A
                // 470-pixel panel gives (470 - 20) / 3 = 150. Integer division drops any
                // remainder.
                calender1.Width = (panelCalendars.Width - 20) / 3;
                calender2.Width = (panelCalendars.Width - 20) / 3;
                calender3.Width = (panelCalendars.Width - 20) / 3;
            }
            else
            {
                buttonPreviousMonth.Image = Utility.GetImage(IconConstants.c_strArrow[0]);
                buttonNextMonth.Image = Utility.GetImage(IconConstants.c_strArrow[1]);

                buttonPreviousMonth.Dock = DockStyle.Top;
                // With docking turned off, the explicit Top, Left, Width and Height set below
                // decide where each calendar sits.
                calender1.Dock = DockStyle.None;
                calender2.Dock = DockStyle.None;
                calender3.Dock = DockStyle.None;
                buttonNextMonth.Dock = DockStyle.Bottom;

                buttonPreviousMonth.Height = 15;
                buttonNextMonth.Height = 15;

                // A 510-pixel panel gives 170 per calendar.
                int calenderHeight = panelCalendars.Height / 3;

                calender1.Height = calenderHeight;
                calender1.Width = panelCalendars.Width;
                calender1.Top = 0;
                calender1.Left = 0;

                calender2.Height = calenderHeight;
                calender2.Width = panelCalendars.Width;
                calender2.Top = calenderHeight;
                calender2.Left = 0;

                calender3.Height = calenderHeight;
                calender3.Width = panelCalendars.Width;
                calender3.Top = calenderHeight * 2;
                calender3.Left = 0;
            }
        }

        /// <summary>
        /// Ctrl or PageUp/PageDown moves the selection by a month, and a plain arrow moves it by a
        /// day. With Ctrl held, only Up, Left, Down and Right move the selection. The move goes
        /// through calender_SelectedDateChanged, so all three calendars and Properties are updated.
        /// </summary>
        public new bool KeyPressed(SanitizedInput WhatKey, bool Ctrl, bool Shift)
        {
            // Before any date has been chosen, the move starts from today.
            DateTime dtmSelected = SelectedDateOrToday();

            //--------------------------------------
            if (Ctrl || WhatKey == SanitizedInput.PageDown || WhatKey == SanitizedInput.PageUp)
            {
                if (WhatKey == SanitizedInput.Up || WhatKey == SanitizedInput.Left || WhatKey == SanitizedInput.PageUp)
                {
                    calender_SelectedDateChanged(this.calender1, DateTime.MinValue, dtmSelected.AddMonths(-1));
                }
                else if (WhatKey == SanitizedInput.Down || WhatKey == SanitizedInput.Right || WhatKey == SanitizedInput.PageDown)
                {
                    calender_SelectedDateChanged(this.calender1, DateTime.MinValue, dtmSelected.AddMonths(1));
                }
            }
            else
            {
                if (WhatKey == SanitizedInput.Up || WhatKey == SanitizedInput.Left)
                {
                    calender_SelectedDateChanged(this.calender1, DateTime.MinValue, dtmSelected.AddDays(-1));
                }
                else if (WhatKey == SanitizedInput.Down || WhatKey == SanitizedInput.Right)
                {
                    calender_SelectedDateChanged(this.calender1, DateTime.MinValue, dtmSelected.AddDays(1));
                }
            }

            // Re-centres so the selected month sits in the middle calendar; this runs even when no
            // key matched, and then, with no date selected yet, centres on today.
            FirstDisplayedMonth = SelectedDateOrToday().AddMonths(-1);

            // Always returns false, whatever key was pressed.
            return false;
        }

        /// <summary>
        /// Years before 1601 count as no selection. The designer starts every calendar at tick 0,
        /// which is year 1, so today is used until a date is picked.
        /// </summary>
        private DateTime SelectedDateOrToday()
        {
            DateTime dtmSelected = this.calender1.SelectedDate;
            return dtmSelected.Year < 1601 ? DateTime.Today : dtmSelected;
        }

        /// <summary>
        /// Shared by all three calendars and by KeyPressed. Neither the sender nor dtmPrevious
        /// affects the result.
        /// </summary>
        private void calender_SelectedDateChanged(Calender sender, DateTime dtmPrevious, DateTime dtmCurrent)
        {
            if (!i_blnIgnoreUpdates)
            {
                // Set before the SelectedDate assignments, so that any nested call made through
                // them returns at once.
                i_blnIgnoreUpdates = true;

                calender1.SelectedDate = dtmCurrent;
                calender2.SelectedDate = dtmCurrent;
                calender3.SelectedDate = dtmCurrent;

                Properties.SetObjValue(DataConstants.c_strSelectedDate, dtmCurrent);
                Properties.SetObjValue(LayoutConstants.c_strDoNotChangeFocus, true);

                //	Update the view in other tabs.
                Properties["currentview"] = LayoutConstants.c_strCalendarView;

                ViewManager.TabCurrent = this;

                i_blnIgnoreUpdates = false;
            }
        }

        private void buttonPreviousMonth_Click(object sender, EventArgs e)
        {
            // The FirstDisplayedMonth setter moves all three calendars together.
            FirstDisplayedMonth = FirstDisplayedMonth.AddMonths(-1);
        }

        private void buttonNextMonth_Click(object sender, EventArgs e)
        {
            FirstDisplayedMonth = FirstDisplayedMonth.AddMonths(1);
        }

        /// <summary>
        /// Each hour from an entry's start up to, but not including, its end marks its day. An
        /// entry from 22:00 to 02:00 marks both days. An entry from 23:30 to 00:15 marks only the
        /// first day, because the next step, 00:30, is already past the end. An entry whose end is
        /// not after its start marks nothing.
        /// </summary>
        protected override void PropertyModified(object sender, string strKey, string previous, string current)
        {
            // A null key also rebuilds the marked days; the key is compared with DataConstants.c_strDataKey in
            // lower case.
            if ((strKey == DataConstants.c_strDataKey.ToLower()) || strKey == null)
            {
                // When Data or its entries are null, the bold dates already set are left
                // unchanged.
                if (Data != null)
                {
                    if (Data.entry != null)
                    {
                        // Sorting happens on this copy, so the order of Data.entry itself stays as
                        // it was.
                        List<xmlDataEntry> listEntries = new List<xmlDataEntry>(Data.entry);
                        List<DateTime> listDates = new List<DateTime>();

                        listEntries.Sort();

                        DateTime dtmCurrentDay = DateTime.MinValue;

                        foreach (xmlDataEntry Entry in listEntries)
                        {
                            for (DateTime dtm = Entry.startDateTime, endTime = Entry.endDateTime; dtm < endTime; dtm = dtm.AddHours(1))
                            {
                                // A day is added only when it differs from the last day added, so
                                // a day appears twice only if another day was added in between.
                                if ((dtm.Year != dtmCurrentDay.Year) || (dtm.Month != dtmCurrentDay.Month) || (dtm.Day != dtmCurrentDay.Day))
                                {
                                    dtmCurrentDay = new DateTime(dtm.Year, dtm.Month, dtm.Day, 0, 0, 0);
                                    listDates.Add(dtmCurrentDay);
                                }
                            }
                        }

                        // All three calendars receive the same list instance.
                        calender1.BoldedDates = listDates;
                        calender2.BoldedDates = listDates;
                        calender3.BoldedDates = listDates;
                    }
                }
            }
        }

        /// <summary>
        /// The hover colour is set on enter and put back to MidnightBlue on leave.
        /// </summary>
        private void buttonPreviousMonth_MouseEnter(object sender, EventArgs e)
        {
            buttonPreviousMonth.BackColor = HPColors.DarkBlue;
        }

        private void buttonPreviousMonth_MouseLeave(object sender, EventArgs e)
        {
            buttonPreviousMonth.BackColor = HPColors.MidnightBlue;
        }

        private void buttonNextMonth_MouseEnter(object sender, EventArgs e)
        {
            buttonNextMonth.BackColor = HPColors.DarkBlue;
        }

        private void buttonNextMonth_MouseLeave(object sender, EventArgs e)
        {
            buttonNextMonth.BackColor = HPColors.MidnightBlue;
        }
    }
}
