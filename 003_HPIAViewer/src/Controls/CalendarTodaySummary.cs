/*
 * Shows today's calendar entries in a grid, one row per entry, and keeps one row highlighted as
 * the selected entry. ShowToday rebuilds the rows from Data, redraws the marked row and publishes
 * the entry count. PropertyModified triggers the rebuild and clears or restores the highlight as
 * shared properties change. Clicks, arrow keys and SelectRow all store the chosen entry in
 * i_SelectedEntry and in the "DetailedInformationSourceObject" property, and keep its row in
 * i_LastRow so the highlight can be removed later. The cached bold font is shared by the rebuild
 * and the cell painter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HPIA_Viewer.XmlInfo;
using GUI_Controls;
using GUI_Controls.Sizing;

namespace HPIA_Viewer.Controls
{
    /// <summary>
    /// A control that displays a summary of the day's current appointments.
    /// </summary>
    public partial class CalendarTodaySummary : BaseUserControl, ISanitizedKeyboardInterface
    {
        /// <summary>
        /// Create a new CalendarTodaySummary object.
        /// </summary>
        public CalendarTodaySummary()
        {
            this.InitializeComponent();
            
            // Layout is suspended while the colours and columns are replaced, so the grid lays out
            // once when it is switched back on at the end.
            this.fancyGridListOfEntries.SuspendCellLayout = true;

            // Rows cycle through these two colours, which stay visible wherever a row has no
            // BackColor of its own set.
            this.fancyGridListOfEntries.RowBackColors.Clear();
            this.fancyGridListOfEntries.RowBackColors.Add(HPColors.GridAlternatingRow1);
            this.fancyGridListOfEntries.RowBackColors.Add(HPColors.GridAlternatingRow2);

            this.fancyGridListOfEntries.ColSizes.Clear();
            // Seven columns in this order: a 5-wide colour strip, a 100-wide time range, a 5-wide
            // gap, three 16-wide icon columns, and a last column taking 100%. The column indexes 0
            // to 6 used by SetCell in ShowToday follow this order.
            this.fancyGridListOfEntries.ColSizes.Add(new FlexibleSize(null, "5", null));
            this.fancyGridListOfEntries.ColSizes.Add(new FlexibleSize(null, "100", null));
            this.fancyGridListOfEntries.ColSizes.Add(new FlexibleSize(null, "5", null));
            this.fancyGridListOfEntries.ColSizes.Add(new FlexibleSize(null, "16", null));
            this.fancyGridListOfEntries.ColSizes.Add(new FlexibleSize(null, "16", null));
            this.fancyGridListOfEntries.ColSizes.Add(new FlexibleSize(null, "16", null));
            this.fancyGridListOfEntries.ColSizes.Add(new FlexibleSize(null, "100%", null));

            this.fancyGridListOfEntries.SuspendCellLayout = false;
            

        }

        /// <summary>
        /// Display the current entries in the calendar.
        /// </summary>
        private void ShowToday()
        {
            // The rebuild runs with cell layout suspended and resumes it before the row is
            // selected, so rows are laid out once rather than after each SetCell.
            this.fancyGridListOfEntries.SuspendCellLayout = true;
            this.fancyGridListOfEntries.Rows.Clear();
            // The old rows are gone; the loop below finds the remembered row again, if it is there.
            this.i_LastRow = null;
            // Renderers go by column index, so the six nulls leave columns 0 to 5 unchanged and
            // only column 6, the one holding the entry object, is drawn by DrawCalendarCell.
            this.fancyGridListOfEntries.CollumnRenderers.Clear();
            this.fancyGridListOfEntries.CollumnRenderers.Add(null);
            this.fancyGridListOfEntries.CollumnRenderers.Add(null);
            this.fancyGridListOfEntries.CollumnRenderers.Add(null);
            this.fancyGridListOfEntries.CollumnRenderers.Add(null);
            this.fancyGridListOfEntries.CollumnRenderers.Add(null);
            this.fancyGridListOfEntries.CollumnRenderers.Add(null);
            this.fancyGridListOfEntries.CollumnRenderers.Add(
                new FancyGrid.IDrawCellsDelegate(this.DrawCalendarCell));


            // The window runs from today's midnight up to the next one. At 15:30 it starts at
            // 00:00 today and ends at 00:00 tomorrow.
            DateTime checkDateTime = DateTime.Now;
            DateTime lastMidnight = new DateTime(
                    checkDateTime.Year, checkDateTime.Month, checkDateTime.Day, 0, 0, 0);
            DateTime nextMidnight = new DateTime(
                lastMidnight.Year, lastMidnight.Month, lastMidnight.Day, 0, 0, 0);
            nextMidnight = nextMidnight.AddDays(1);
            i_listTodaysEntries = xmlDataEntry.GetEntriesBetween(
                    lastMidnight, nextMidnight, this.Data.entry);
            // The entry shown in the detail view before the rebuild, used below to find its row
            // again.
            object detailObjectStored = this.Properties.GetObjValue("DetailedInformationSourceObject");
            // The bold font is made once and reused; DrawCalendarCell makes it as well in case
            // painting comes first.
            if (i_bold == null)
            {
                i_bold = new Font(Font, FontStyle.Bold);
            }
            for (int i = 0; i < i_listTodaysEntries.Count; i++)
            {
                xmlDataEntry curEntry = i_listTodaysEntries[i];
                DateTime curDateTime = curEntry.startDateTime;
               
                // The colour strip marks the half of the day: an entry starting at 9:00 gets light
                // blue, one starting at 13:00 gets royal blue.
                if (curDateTime.Hour < 12)
                {
                    this.fancyGridListOfEntries.SetCell(i, 0, string.Empty).BackColor = HPColors.LightBlue;
                }
                else
                {
                    this.fancyGridListOfEntries.SetCell(i, 0, string.Empty).BackColor = HPColors.RoyalBlue;
                }
                // Start and end times are joined by " - " and shown bold and right-aligned in
                // column 1.
                string timeString = Format.ToShortTimeString(curDateTime) + " - " + Format.ToShortTimeString(curEntry.endDateTime);
                Cell tempCell = this.fancyGridListOfEntries.SetCell(i, 1, timeString);
                tempCell.Font = i_bold;
                tempCell.Alignment = ContentAlignment.MiddleRight;

                // && binds tighter than ||, so the meeting icon appears when either attendee list
                // is non-null and non-empty.
                if (null != curEntry.requiredAttendees && curEntry.requiredAttendees.Length > 0 ||
                    null != curEntry.optionalAttendees && curEntry.optionalAttendees.Length > 0)
                {
                    tempCell = this.fancyGridListOfEntries.SetCell(
                        i, 3, Utility.GetImage(IconConstants.c_strMeeting[0]));
                    tempCell.ToolTipText = ResourceLoader.GetFormattedString("MEETING");
                }
                // Icon columns are filled only when their condition holds; otherwise the cell is
                // not set.
                if (curEntry.recurring)
                {
                    tempCell = this.fancyGridListOfEntries.SetCell(
                        i, 4, Utility.GetImage(IconConstants.c_strRecurring[0]));
                    tempCell.ToolTipText = ResourceLoader.GetFormattedString("RECURRING_EVENT");
                }
                if (curEntry.PriorityValue > 0)
                {
                    tempCell = this.fancyGridListOfEntries.SetCell(
                        i, 5, Utility.GetImage(IconConstants.c_strHighPriority[0]));
                    tempCell.ToolTipText = ResourceLoader.GetFormattedString("HIGH_PRIORITY");
                }
                // Column 6 stores the entry object itself rather than text; DrawCalendarCell reads
                // it from Data and paints the subject and location.
                tempCell = this.fancyGridListOfEntries.SetCell(
                   i, 6, curEntry);
                string crlf = Environment.NewLine;
                string toolTip = string.Empty;
                // The tooltip has the time range on the first line, then the subject, then the
                // location, wrapped by LimitLineLength at 80.
                toolTip += DisplayTimeRange(curEntry.startDateTime, curEntry.endDateTime, DateTime.Today) + crlf;
                toolTip += curEntry.subject + crlf + curEntry.location;
                                
                tempCell.ToolTipText = Utility.LimitLineLength(toolTip, 80);

                // detailObjectStored is typed object, so this compares references: the highlight
                // is restored only if the same entry instance is still in the new list.
                if (curEntry == detailObjectStored)
                {
                    this.i_LastRow = this.fancyGridListOfEntries.Rows[i];
                    this.i_LastRow.BackColor = HPColors.LightBlue;
                    this.i_SelectedEntry = curEntry;
                }

            }
            this.fancyGridListOfEntries.SuspendCellLayout = false;
            // Exactly one of the grid and the "no events" label is shown, depending on whether any
            // entries were found.
            this.fancyGridListOfEntries.Visible = i_listTodaysEntries.Count > 0;
            this.labelNoEvents.Visible = i_listTodaysEntries.Count == 0;
            this.labelNoEvents.Text = ResourceLoader.GetInstance().GetStringValue("NO_UPCOMING_EVENTS");
            // The count is published as a string; TasksSummary reads it and takes over the
            // selection when it is "0".
            this.Properties["NumberOfTodayEntries"] = i_listTodaysEntries.Count.ToString();
            this.fancyGridListOfEntries.Refresh();
            if (i_listTodaysEntries != null && i_listTodaysEntries.Count > 0)
            {
                // Reselects the remembered row if the loop found it, otherwise the first row. This
                // also republishes the selected entry.
                Row therow = (i_LastRow == null ? fancyGridListOfEntries.Rows[0] : i_LastRow);
                SelectRow(therow.Index, therow);
            }
            else
            {
                // If all is said and done, but there is no data, but you are in the current active view...
                // change the mode to show the tasks:
                if (this.Properties["currentview"] == "Today")
                {
                    Utility.Selection.TodayViewActiveLayout = "Tasks";
                }
            }

        }

        #region Catching the row click event and setting properties accordingly
        /// <summary>
        /// Draw the cell with more complex text drawing for the calendar entries.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="thecell"></param>
        private void DrawCalendarCell(
            Graphics g, int x, int y, int width, int height, Cell thecell)
        {
            // A paint can run before ShowToday has made the bold font.
            if (i_bold == null)
            {
                i_bold = new Font(Font, FontStyle.Bold);
            }
            // Only cells whose Data is an xmlDataEntry are painted; any other cell in this column
            // is left as it is.
            if (thecell != null && thecell.Data != null &&
                typeof(xmlDataEntry).IsAssignableFrom(thecell.Data.GetType()))
            {
                xmlDataEntry curEntry = (xmlDataEntry)thecell.Data;
                
                // The whole cell is filled with the border colour and the inset rectangle with the
                // back colour. The border shows as strips whose widths come from BorderWidth.
                Rectangle border = new Rectangle(x, y, width, height);
                Rectangle inner = new Rectangle(x + thecell.BorderWidth.Left,
                                                y + thecell.BorderWidth.Top,
                                                width - thecell.BorderWidth.Left -
                                                thecell.BorderWidth.Right,
                                                height - thecell.BorderWidth.Top -
                                                thecell.BorderWidth.Bottom);
                g.FillRectangle(Utility.GetBrush(thecell.BorderColor), border);
                g.FillRectangle(Utility.GetBrush(thecell.BackColor), inner);

                // The subject is measured in bold, plus 2 pixels, so the location text can start
                // just after it.
                SizeF subsize = g.MeasureString(curEntry.subject, i_bold);
                int subwidth = (int)subsize.Width + 2;

                Rectangle rect = new Rectangle(inner.Left, inner.Top, inner.Width, inner.Height);
                Brush brush = Utility.GetBrush(thecell.ForeColor);
                StringFormat textprops = new StringFormat();
                textprops.Trimming = StringTrimming.EllipsisCharacter;
                textprops.LineAlignment = StringAlignment.Center;
                // Text stays on one line, centred vertically, and is cut with an ellipsis when it
                // does not fit.
                textprops.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;
                textprops.Alignment = StringAlignment.Near;
                g.DrawString(curEntry.subject, i_bold,
                                 brush, rect, textprops);
                rect = new Rectangle(rect.X + subwidth, rect.Y, rect.Width - subwidth, rect.Height);
                // The location is drawn in parentheses in the cell's normal font, and only when it
                // is not blank after trimming.
                if (null != curEntry.location &&
                    curEntry.location.Trim() != string.Empty)
                {
                    g.DrawString(" (" + curEntry.location + ")", thecell.Font,
                                 brush, rect, textprops);
                }
                textprops.Dispose();
            }
        }

        protected override void PropertyModified(object sender, string strKey, string previous, string current)
        {
            // Rebuilds and row selection happen only when Data has entries; otherwise only the
            // "currentview" switch is handled below.
            if (this.Data != null && null != this.Data.entry
                       && this.Data.entry.Length > 0)
            {
                // Keys are compared with lower-case names, so these branches match only lower-case
                // keys; a null key also triggers a rebuild.
                if (strKey == "Data".ToLower() || strKey == null)
                {
                    this.ShowToday();
                    this.ViewManager.TabCurrent = this;
                }
                if (strKey == "DetailedInformationSourceObject".ToLower())
                {
                    // If another entry is selected, unclick this
                    object tempSelected = this.Properties.GetObjValue("DetailedInformationSourceObject");
                    // Reference comparison: any other object, or none, in the detail property
                    // removes this control's highlight and forgets its selection.
                    if (tempSelected == null || tempSelected != this.i_SelectedEntry)
                    {
                        if (i_LastRow != null)
                        {
                            i_LastRow.BackColor = Color.Empty;
                            this.fancyGridListOfEntries.Refresh();
                        }
                        this.i_SelectedEntry = null;
                    }

                }
                else if (strKey == "currentview".ToLower())
                {
                    // Make sure we don't have a tool tip sitting here.
                    this.fancyGridListOfEntries.ClearToolTip();

                    // Check for the Today view enable
                    if (this.Properties[strKey] == "Today")
                    {
                        // Switching to the Today view rebuilds the list and then moves the
                        // selection to the first row, even if ShowToday restored another.
                        this.ShowToday();
                        this.ViewManager.TabCurrent = this;
                        if (this.fancyGridListOfEntries.Rows.Count > 0)
                        {
                            this.SelectRow(0, this.fancyGridListOfEntries.Rows[0]);
                        }
                    }
                }
                else if (strKey == "TabIndex".ToLower())
                {
                    //Check if this tab is the new front tab and if it is in Today, 
                    //select the first row.
                    bool thisTab = this.Properties.GetObjValue("TabIndex") == this;
                    // When this tab comes to the front with nothing selected, the remembered row
                    // or else the first row is selected.
                    if (thisTab && this.i_SelectedEntry == null && 
                        this.fancyGridListOfEntries.Rows.Count > 0)
                    {
                        Row therow = (i_LastRow == null ? fancyGridListOfEntries.Rows[0] : i_LastRow);
                        SelectRow(therow.Index, therow);                            
                    }
                }
                
            }
            else
            {
                // With no entries, SelectRow selects something only if a list from an earlier
                // ShowToday still has a row 0.
                if (strKey == "currentview".ToLower() && this.Properties[strKey] == "Today")
                {
                    this.SelectRow(0,null);
                    this.ViewManager.TabCurrent = this;
                }

            }
        }


        /// <summary>
        /// Rows are built one per entry in list order, so the clicked row index is also the entry
        /// index.
        /// </summary>
        private void fancyGridListOfEntries_RowClicked(FancyGrid grid, int row, Row therow)
        {
            if (i_listTodaysEntries != null)
            {
                // A click, unlike SelectRow, also switches the Today layout to the calendar.
                Utility.Selection.TodayViewActiveLayout = "Calendar";
                this.i_SelectedEntry = i_listTodaysEntries[row];
                this.Properties.SetObjValue("DetailedInformationSourceObject",this.i_SelectedEntry);
                // unselect the last row, if it was selected.
                if (i_LastRow != null && i_LastRow != therow)
                {
                    this.i_LastRow.BackColor = Color.Empty;
                }
                this.i_LastRow = therow;
                therow.BackColor = HPColors.LightBlue;
                ViewManager.TabCurrent = this;
                this.fancyGridListOfEntries.Refresh();
            }
        }

        private void SelectRow(int row, Row therow)
        {
            // Out-of-range indexes, such as 0 on an empty list, are ignored, so no property is set
            // and nothing is highlighted.
            if (i_listTodaysEntries != null && row > -1 && row < i_listTodaysEntries.Count)
            {
                this.i_SelectedEntry = i_listTodaysEntries[row];
                this.Properties.SetObjValue("DetailedInformationSourceObject", this.i_SelectedEntry);
                // unselect the last row, if it was selected.
                if (i_LastRow != null && i_LastRow != therow)
                {
                    this.i_LastRow.BackColor = Color.Empty;
                }
                this.i_LastRow = therow;
                // A null row still selects the entry but leaves no row highlighted.
                if (therow != null)
                {
                    therow.BackColor = HPColors.LightBlue;
                }
                this.fancyGridListOfEntries.ScrollToRow(row);
                this.fancyGridListOfEntries.Refresh();
            }
        }

        /// <summary>
        /// Returns false in every case, including after the selection has moved.
        /// </summary>
        public bool KeyPressed(SanitizedInput WhatKey, bool Ctrl, bool Shift)
        {
            if (i_listTodaysEntries == null || fancyGridListOfEntries.Rows.Count == 0) 
            {
                return false;
            }

            if(WhatKey == SanitizedInput.Up ||
                WhatKey == SanitizedInput.Down ||
                WhatKey == SanitizedInput.PageDown ||
                WhatKey == SanitizedInput.PageUp)
            {
                // find the currently selected entry:
                bool selected = false;
                // The search leaves currentEntry at the index of the selected entry; when none
                // matches it starts from 0, so Down then selects row 1.
                int currentEntry = -1;
                foreach (xmlDataEntry entry in i_listTodaysEntries)
                {
                    currentEntry++;
                    if (entry == i_SelectedEntry)
                    {
                        selected = true;
                        break;
                    }
                }
                if(!selected)
                {
                    currentEntry = 0;
                }
                if (WhatKey == SanitizedInput.Down)
                {
                    currentEntry++;
                }
                else if (WhatKey == SanitizedInput.Up)
                {
                    currentEntry--;
                }
                else if (WhatKey == SanitizedInput.PageUp)
                {
                    // A page is the number of whole rows that fit. A 140-pixel grid with 24-pixel
                    // rows moves 5 rows.
                    currentEntry -= fancyGridListOfEntries.Height / fancyGridListOfEntries.RowHeight;
                }
                else if (WhatKey == SanitizedInput.PageDown)
                {
                    currentEntry += fancyGridListOfEntries.Height / fancyGridListOfEntries.RowHeight;
                }
                // Clamping keeps the index in range: from entry 2 of 4, PageDown gives 7, which
                // becomes 3.
                currentEntry = Math.Min(i_listTodaysEntries.Count - 1, currentEntry);
                currentEntry = Math.Max(0, currentEntry);
                if (currentEntry > -1 &&
                    fancyGridListOfEntries.Rows.Count > 0)
                {
                    SelectRow(currentEntry, fancyGridListOfEntries.Rows[currentEntry]);
                }
            } 
            return false;
        }


        #endregion

    }

}
