using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using HPIA_Viewer.XmlInfo;
using GUI_Controls;
using GUI_Controls.Sizing;
 
namespace HPIA_Viewer.Controls
{
	public class  OutlookStyleCalendar: BaseUserControl, ISanitizedKeyboardInterface
	{
	#region CellChange Private Members
		private GUI_Controls.Cell CurrentlySelectedCell = null;
		private HPIA_Viewer.XmlInfo.xmlDataEntry CurrentlySelectedEntry = null;
		private IList<HPIA_Viewer.XmlInfo.xmlDataEntry> i_listClickableEvents = new List<HPIA_Viewer.XmlInfo.xmlDataEntry>();
		private IDictionary<HPIA_Viewer.XmlInfo.xmlDataEntry, GUI_Controls.Cell> i_dictCellLocations = new Dictionary<HPIA_Viewer.XmlInfo.xmlDataEntry, GUI_Controls.Cell>();
        private IList<IList<HPIA_Viewer.XmlInfo.xmlDataEntry>> i_listGrid = new List<IList<HPIA_Viewer.XmlInfo.xmlDataEntry>>();
        
        
		private void SelectPrevDisplayedEntry()
		{
			if (i_PrevDisplayedEntry == null)
			{
				this.Properties.SetObjValue("DetailedInformationSourceObject", null);
			}
			else
			{
				// Clearing the current selection makes SelectCell treat the entry as new, so it
				// republishes it and repaints the new cell even when the entry object is
				// unchanged.
				if (CurrentlySelectedEntry == i_PrevDisplayedEntry)
				{
					CurrentlySelectedEntry = null;
					CurrentlySelectedCell = null;
				}
				SelectCell(i_PrevDisplayedEntryCell, i_PrevDisplayedEntry);
			}
		}
		
		/// <summary>
		/// An event counts as all-day when it lasts at least 1440 minutes, whatever its start time.
		/// Seconds are ignored: 09:00 to 09:00 the next day gives 1440 and counts, 09:00 to 08:59
		/// the next day gives 1439 and does not.
		/// </summary>
		private static bool IsAllDayEvent(xmlDataEntry entry)
		{
			bool ret = false;
			if (entry == null) { return ret; }
			TimeSpan dif = new TimeSpan();
			int minutesInDay = 1440;
			int difMinutes = 0;
            DateTime startDay = entry.startDateTime;
            DateTime endday = entry.endDateTime;
           	dif = endday.Subtract(startDay);
            difMinutes = dif.Days * 24 * 60 + dif.Hours * 60 + dif.Minutes;
            if (difMinutes >= minutesInDay)
            {
            	ret = true;
            }
            return ret;
		}
		
		/// <summary>
		/// Counts entries that IsAllDayEvent accepts. An empty list gives 0.
		/// </summary>
		private int GetAllDayCount(IList<xmlDataEntry> listEntries)
		{
			int result = 0;
			foreach (xmlDataEntry entry in listEntries)
			{
	            if (IsAllDayEvent(entry))
	            {
	            	result++;
	            }
			}
			return result;
		}
		
		/// <summary>
		/// Keeps the input order, so all-day row n shows the n-th all-day entry in listEntries.
		/// </summary>
		private IList<xmlDataEntry> GetAllDayList(IList<xmlDataEntry> listEntries)
		{
			IList<xmlDataEntry> result = new List<xmlDataEntry>();
			foreach (xmlDataEntry thiswon in listEntries)
			{
	            if (IsAllDayEvent(thiswon))
	            {
	            	result.Add(thiswon);
	            }
			}
			return result;
		}
		
		/// <summary>
		/// Puts one all-day entry per grid row, starting at row 0. Row n holds listAllDay[n] from
		/// column 5 across the pixel columns, and the label cells on the left span all of those
		/// rows.
		/// </summary>
		private void PutAllDayCells(IList<xmlDataEntry> listAllDay)
		{
            // Columns from 5 onward are one pixel wide, so this span is the event area's width in
            // pixels. For a grid 215 wide it is 112.
            int widthWithExtraPadding = this.fancyGridEvents.Size.Width - 103; // regular width 102, border:1 margin 0-left 1
   			string colText = String.Empty;
			int counter = -1;	
			if (i_bold == null)
			{
				i_bold = new Font(this.Font, FontStyle.Bold);
			}
			foreach (xmlDataEntry entry in listAllDay)
			{
				counter++;
				colText = entry.subject;
				Cell thecell = null;
				// counter is the grid row. Timed entries are placed below these rows because
				// PutInGrid and the row-label loop add the all-day count.
				thecell = this.fancyGridEvents.SetCell(counter, 5, colText);
				thecell.ColSpan = widthWithExtraPadding;
				thecell.Font = i_bold;
				thecell.Alignment = ContentAlignment.MiddleLeft;
				thecell.BackColor = HPColors.LightYellow;
				thecell.BorderColor = HPColors.Grey;
				thecell.Data = entry;
				thecell.Owner = this;
				// Only the last all-day row gets a bottom border, which separates the block from
				// the timed rows.
				if (counter == (listAllDay.Count-1))
				{
					thecell.BorderWidth = new Padding(0, 0, 1, 1);				
				}
				else
				{
					thecell.BorderWidth = new Padding(0, 0, 1, 0);
				}			

				thecell.Tag = entry;
				if (entry.subject != null && String.Empty != entry.subject)
				{
					thecell.ToolTipText = entry.subject + Environment.NewLine;
					if (entry.location != null && String.Empty != entry.location)
					{
						thecell.ToolTipText = thecell.ToolTipText + entry.location + Environment.NewLine;
					}
					thecell.ToolTipText = Utility.LimitLineLength(thecell.ToolTipText, 80);
				}
				// Add throws if an entry is already in the map. RedoGrid clears the map before
				// calling this.
				i_dictCellLocations.Add(entry, thecell);
			}
			{
				string allDayText = ResourceLoader.GetInstance().GetStringValue("ALL_DAY");
				Cell thecell1 = this.fancyGridEvents.SetCell(0, 1, allDayText);
				thecell1.Font = i_bold;
				// counter ends at listAllDay.Count - 1, so RowSpan covers every all-day row.
				thecell1.RowSpan = counter + 1;
				thecell1.ColSpan = 2;
				thecell1.Alignment = ContentAlignment.MiddleRight;
				thecell1.BackColor = HPColors.LightYellow;
				thecell1.BorderColor = HPColors.Grey;
				thecell1.BorderWidth = new Padding(0, 0, 0, 1);
				{
					Cell thecell2 = this.fancyGridEvents.SetCell(0, 3, allDayText);
					thecell2.Font = i_bold;
					thecell2.RowSpan = counter + 1;
					thecell2.ColSpan = 1;
					thecell2.Alignment = ContentAlignment.MiddleRight;
					thecell2.BackColor = HPColors.LightYellow;
					thecell2.BorderColor = HPColors.Grey;
					thecell2.BorderWidth = new Padding(0, 0, 0, 1);
					{
						Cell thecell3 = this.fancyGridEvents.SetCell(0, 4, null);
						thecell3.RowSpan = counter + 1;
						thecell3.ColSpan = 1;
						thecell3.Alignment = ContentAlignment.MiddleRight;
						thecell3.BackColor = HPColors.LightYellow;
						thecell3.BorderColor = HPColors.Grey;
						thecell3.BorderWidth = new Padding(1, 0, 1, 1);
						{
							// Overrides the alternating row colours for the all-day rows only.
							for (int counter1 = 0; counter1 <= counter; counter1++)
							{
								this.fancyGridEvents.Rows[counter1].BackColor = HPColors.White;
							}
						}
					}
				}
			}
		}
	#endregion CellChange Private Members

		public  OutlookStyleCalendar()
		{
			InitializeComponent();
			this.fancyGridEvents.RowBackColors.Clear();
			this.fancyGridEvents.RowBackColors.Add(HPColors.GridAlternatingRow1);
			this.fancyGridEvents.RowBackColors.Add(HPColors.GridAlternatingRow2);
		}
		
		/// <summary>
		/// Keys arrive lower-cased, so each literal is lower-cased before it is compared. A null
		/// key is handled like a date change: the grid is rebuilt and scrolled back to the top.
		/// </summary>
		protected override void PropertyModified(object sender, string strKey, string previous, string current)
		{
			if ((null == strKey) || ("SelectedDate".ToLower() == strKey))
			{
				// Resets the lane scroll. RedoGrid clamps this value, so 0 always shows the first
				// lanes.
				i_intScroll = 0;//back to top
				fancyGridEvents.ScrollToRow(0);
				RedoGrid();
				SelectPrevDisplayedEntry();
			}
			else if ("DetailedInformationSourceObject".ToLower() == strKey)
			{
				//when notified that current object has changed, check to see whether we should highlight ourselves
				if (this.Properties.GetObjValue("DetailedInformationSourceObject") != CurrentlySelectedEntry)
	            {
	            	// Another view published a different object, so the remembered entry is
	            	// highlighted and published again.
	            	SelectCell(i_PrevDisplayedEntryCell, i_PrevDisplayedEntry);
	            }
			}
			else if ("currentview".ToLower() == strKey)
			{
				// Stops a tooltip from the hidden view staying on screen when the view switches.
				fancyGridEvents.ClearToolTip();
				if (this.Properties["currentview"] == "Calendar")
				{
					SelectPrevDisplayedEntry();
					
					// DoNotChangeFocus works as a one-shot flag. Focus is taken unless it is true,
					// and it is then stored as false.
					object objDoNotChangeFocus = this.Properties.GetObjValue("DoNotChangeFocus");
					if (null == objDoNotChangeFocus || !((bool) objDoNotChangeFocus))
					{
						this.ViewManager.TabCurrent = this;
						this.Properties.SetObjValue("DoNotChangeFocus", false);//in case it was true, set back to false after using
					}
				}//end if "Calendar"
				
			}
		}
		
		/// <summary>
		/// Properties can be null while the control is still being built. The grid cannot be laid
		/// out then, because RedoGrid reads SelectedDate from it.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			if (null == this.Properties)
			{
				return;
			}
			
			// All widths depend on the grid width, so any resize rebuilds the whole layout.
			RedoGrid();
			SelectPrevDisplayedEntry();
		}
		
		/// <summary>
		/// Gap in pixels left after each event cell, also added by AddSmallPadding.
		/// </summary>
		private const int c_intExtraSpace = 1;
		/// <summary>
		/// Added to a height so that ConfineToBounds clips the location text to the cell's own
		/// bottom edge.
		/// </summary>
		private const int c_intBigNumber = 2000;
		private static double g_dblEarlyMorning = 6.0;
		private static double g_dblLateEvening = 20.0;
		private static int g_intMinuteInterval = 15;
		/// <summary>
		/// Marks the filler entries PutInGrid uses to reserve slots. Entries with this body are
		/// never drawn.
		/// </summary>
		private const string c_strFillerText = "do not show on calendar";
		private int i_intScroll;
		private int i_intLastScroll;
		/// <summary>
		/// Number of side-by-side lanes shown at once. The scroll bar picks the first lane shown.
		/// </summary>
		private const int c_intVisibleRows = 4;
		private Cell i_PrevDisplayedEntryCell;
		private xmlDataEntry i_PrevDisplayedEntry;
		private Font i_bold;
		
		/// <summary>
		/// Reads display limits from settings once per process. The hours are decimal, so 6.5 means
		/// 06:30.
		/// </summary>
		static  OutlookStyleCalendar()
		{
			string setting = Constants.GetValue("EarliestHourToDisplayOnCalendar");
			if (null != setting)
			{
				// Changes "." to the current culture's separator so that a value like "6.5" also
				// parses where the decimal separator is a comma.
				setting = setting.Replace(".", System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator);
				g_dblEarlyMorning = System.Double.Parse(setting);
			}
			setting = Constants.GetValue("LatestHourToDisplayOnCalendar");
			if (null != setting)
			{
				setting = setting.Replace(".", System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator);
				g_dblLateEvening = System.Double.Parse(setting);
			}
			
			setting = Constants.GetValue("CalendarRowMinuteInterval");
			if (null != setting)
			{
				setting = setting.Replace(".", System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator);
				// Int32.Parse throws on a value like "15.0", so the interval must be a whole
				// number of minutes. Every row and span is computed with it.
				g_intMinuteInterval = System.Int32.Parse(setting);
			}
		}
		
		/// <summary>
		/// Rebuilds the grid for the selected date, or for today when no date is set.
		/// i_listGrid[lane][slot] holds the lane layout. Only c_intVisibleRows lanes, starting at
		/// i_intScroll, become cells, and each cell is placed in the grid row equal to its slot
		/// index.
		/// </summary>
		private void RedoGrid()
		{
			int totalOtherCols = 4;
			// Example: width 215 gives 118 pixels for events and a default ColSpan of 118 / 4 =
			// 29.
			int widthWithExtraPadding = this.fancyGridEvents.Size.Width - 97; // regular width 96, margin 1 each side		
			int defaultColSpan = widthWithExtraPadding / totalOtherCols;
			// The remembered selection is dropped here and chosen again near the end, because the
			// old Cell objects are discarded by Rows.Clear.
			i_PrevDisplayedEntryCell = null;
			i_PrevDisplayedEntry = null;
			
			// Must be set back to false before Refresh at the end, or the grid stays frozen.
			fancyGridEvents.SuspendCellLayout = true;//don't let it refresh until we're done laying out the cells
			fancyGridEvents.Rows.Clear();
			IList<short> listCountOnRow = new List<short>();
			IList<int> listRowsRemainingSize = new List<int>();
			this.CurrentlySelectedCell = null;
            
            //determine the date to use, either today's date or the selected date (if set)
            DateTime dtmGridDate;
            object objDate = this.Properties.GetObjValue("SelectedDate");
            if (objDate == null)
            {
            	dtmGridDate = DateTime.Now;
            }
            else
            {
            	dtmGridDate = (DateTime) objDate;
            }


            //compute the actual date and starting time for grid entries
			DateTime startEvening = new DateTime(dtmGridDate.Year, dtmGridDate.Month, dtmGridDate.Day,
			                                          (int) Math.Floor(g_dblEarlyMorning), (int) ((g_dblEarlyMorning % 1.0)*60.0), 0);
			// The evening end is built on the grid date. Example: 20.0 gives 20:00, and 20.5 would
			// give 20:30.
			DateTime endEvening = new DateTime(dtmGridDate.Year, dtmGridDate.Month, dtmGridDate.Day,
			                                          (int) Math.Floor(g_dblLateEvening), (int) ((g_dblLateEvening % 1.0)*60.0), 0);
			DateTime startDay = startEvening;
			DateTime endday = endEvening;				
			i_listGrid.Clear();
			
			IList<xmlDataEntry> listAllDay = new List<xmlDataEntry>();
			
			// Expand the visible time range if we have events that fall outside.
			// First the early hours, checking to see if any items extend those early hours
	        if (null != this.Data && null != this.Data.entry)
	        {
	        	// Takes the entries that touch the grid date, from midnight to midnight, including
	        	// those that start on the previous day or end on the next.
	        	IList<xmlDataEntry> listEntries = xmlDataEntry.GetEntriesBetween(startEvening.Date, startEvening.Date.AddDays(1), this.Data.entry);
	            listAllDay = GetAllDayList(listEntries);
				this.i_listClickableEvents.Clear();
	        	List<xmlDataEntry> temp = new List<xmlDataEntry>();
	        	temp.AddRange(listEntries);
	        	// A copy in the order GetEntriesBetween returned. The keyboard steps through this
	        	// order.
	        	this.i_listClickableEvents = temp;
				if (null != listEntries && listEntries.Count > 0)
				{
					DateTime minstart = startEvening;
					foreach (xmlDataEntry entry in listEntries)
					{
						// The start moves earlier to the whole hour of the earliest timed event.
						// Example: a 05:40 event with a 6.0 setting starts the grid at 05:00.
						if (!listAllDay.Contains(entry) && entry.startDateTime < minstart)
						{
							minstart = new DateTime(entry.startDateTime.Year, 
							                        entry.startDateTime.Month,
							                        entry.startDateTime.Day,
							                        entry.startDateTime.Hour, 0, 0);
						}
					}
					// An event that started on an earlier day makes the grid start at midnight.
					if (minstart.Date < startEvening.Date)
					{
						startEvening = startEvening.Date;
					}
					else
					{
						startEvening = minstart;
					}
		            // now check the late hours
		            foreach (xmlDataEntry entry in listEntries)
		            {
						// The end moves later and is rounded up to the whole hour. Example: 21:10
						// becomes 22:00.
						if (!listAllDay.Contains(entry) && entry.endDateTime > endday)
						{
							endday = new DateTime(entry.endDateTime.Year,
							                      entry.endDateTime.Month,
							                      entry.endDateTime.Day,
							                      entry.endDateTime.Hour, 0, 0);
							if (entry.endDateTime.Minute != 0)
							{
								endday = endday.AddHours(1);
							}
						}
		            }
		            // An event that runs past midnight makes the grid end at midnight of the next
		            // day.
		            if (endday.Date > endEvening.Date)
		            {
		            	endday = endEvening.Date.AddDays(1);
		            }
		            else if (endday.Hour > 19 || (endday.Hour == 19 && endday.Minute > 0))
		            {
		            	if ((endday.Hour == 23 && endday.Minute < 30) || (endday.Hour < 24))
		            	{
		            		endday = endday.AddMinutes(30);
		            	}
		            }
				}
				
				listCountOnRow = new List<short>();
				listRowsRemainingSize = new List<int>();
	            // Sized for a whole day plus some spare slots. At 15 minutes this is 100 slots, of
	            // which 96 cover a day, so the lookups by row below stay in range for events that
	            // fit in the day.
	            for (int counter = 0; counter < 1500 / g_intMinuteInterval; counter++)
	            {
	            	listCountOnRow.Add((short) 0);
	            	listRowsRemainingSize.Add(widthWithExtraPadding);
	            }
	            // Put all non-all day items in a row/col list
	            PutInGrid(i_listGrid, listCountOnRow, listEntries, (startEvening.Hour * 60 + startEvening.Minute) / g_intMinuteInterval, startEvening);
	       		// Cleared here because PutAllDayCells and the loop below refill it with the cells
	       		// of this layout only.
	       		i_dictCellLocations.Clear();
	       		if (listAllDay.Count > 0)
	    		{
	    			this.PutAllDayCells(listAllDay);
	    		}
	        	
	            // Translate said list into the fancy calendar
	  			i_intScroll = Math.Max(Math.Min(i_intScroll, (this.i_listGrid.Count - c_intVisibleRows)), 0);
	            for (int i = 0; (i + i_intScroll) < i_listGrid.Count && i < c_intVisibleRows; i ++)
	            {
	            	// Despite its name, this is lane i + i_intScroll. Its index j is the slot, and
	            	// therefore the grid row.
	            	IList<xmlDataEntry> curRow = i_listGrid[i + i_intScroll]; 
	            	for (int j = 0; j < curRow.Count; j++)
	            	{
	            		xmlDataEntry curEntry = curRow[j];
	            		// Slots are null when empty and hold the filler for the rest of an event's
	            		// span. A real cell is made only at the event's first slot.
	            		if (null != curEntry && c_strFillerText != curEntry.body)
	            		{
	            			// The column is the pixel offset already used in this row, plus 4,
	            			// past the fixed columns.
	            			Cell thecell = this.fancyGridEvents.SetCell(j, widthWithExtraPadding - listRowsRemainingSize[j] + 4, curEntry);
	            			i_dictCellLocations.Add(curEntry, thecell);
	            			thecell.BorderWidth = new Padding(1);
	            			thecell.Tag = curEntry;
	            			thecell.ColSpan = defaultColSpan;
	            			thecell.Alignment = ContentAlignment.TopLeft;
	            			thecell.Owner = this;
	            			
	            			thecell.ToolTipText = thecell.ToolTipText + DisplayTimeRange(curEntry.startDateTime, curEntry.endDateTime, startDay.Date) + Environment.NewLine;
	            			thecell.ToolTipText = thecell.ToolTipText + curEntry.subject + Environment.NewLine;
	            			thecell.ToolTipText = thecell.ToolTipText + curEntry.location + Environment.NewLine;
	            			if (curEntry.recurring)
	            			{
	            				thecell.ToolTipText = thecell.ToolTipText + ResourceLoader.GetFormattedString("RECURRING_EVENT") + Environment.NewLine;
	            			}
	            			if (curEntry.optionalAttendees != null && curEntry.optionalAttendees.Length > 0
	            			    || curEntry.requiredAttendees != null && curEntry.requiredAttendees.Length > 0)
	            			{
	            				thecell.ToolTipText = thecell.ToolTipText + ResourceLoader.GetFormattedString("MEETING") + Environment.NewLine;
	            			}
	            			if (curEntry.PriorityValue < 0)
	            			{
	            				thecell.ToolTipText = thecell.ToolTipText + ResourceLoader.GetFormattedString("LOW_PRIORITY") + Environment.NewLine;
	            			}
	            			if (curEntry.PriorityValue > 0)
	            			{
	            				thecell.ToolTipText = thecell.ToolTipText + ResourceLoader.GetFormattedString("HIGH_PRIORITY") + Environment.NewLine;
	            			}
	            			
	            			thecell.ToolTipText = Utility.LimitLineLength(thecell.ToolTipText, 80);
	            			
	            			// Compute the row spans
	            			DateTime curStart = curEntry.startDateTime;
	            			DateTime workingStart = curStart;
	            			DateTime curEnd = curEntry.endDateTime;

	            			// For an event that began on an earlier day and ends today, the span
	            			// is counted from the grid start.
	            			if (curStart.Month != startDay.Month || curStart.Day != startDay.Day)
	            			{
	            				//  if we're here, we know the event is on a different day
	            				//  and the event's day is at the middle of the event
	            				if (curEnd.Day == startDay.Day && curEnd.Month == startDay.Month)
	            				{
	            					workingStart = startEvening;
	            				}
	            			}
	            			TimeSpan rowCountSpan = (curEnd.Subtract(workingStart));
	            			// Rounds up, so a 20-minute event at 15-minute slots spans 2 rows.
	            			int rowSpan = (int) (Math.Ceiling(rowCountSpan.TotalMinutes / (double) g_intMinuteInterval));
	            			TimeSpan timeToEndOfDay = endday.Subtract(startEvening);
	            			// Cuts the span so it does not run past the last grid row. Example:
	            			// 06:00 to 20:00 at 15 minutes allows 57 rows, counted from row j.
	            			rowSpan = (Math.Min((int) ((timeToEndOfDay.TotalMinutes/g_intMinuteInterval)) + 1, rowSpan + j) - j);
	            			thecell.RowSpan = Math.Max(1, rowSpan);
	            			
	            			// Compute the row backcolors
	            			thecell.BackColor = HPColors.White;
							thecell.BorderColor = Color.DimGray;
	            			
	            			int maxItemInRow = 1; // count the appointment, minimum. additional
	            			// is determined on col value
	            			for (int counter4 = j; counter4 < (j + rowSpan); counter4++)
	            			{
	            				// Finds the largest number of overlapping events on any row this
	            				// cell covers.
	            				maxItemInRow = Math.Max(maxItemInRow, listCountOnRow[counter4]);
	            			}
	            			maxItemInRow = Math.Min(maxItemInRow, c_intVisibleRows); // clamp the upper bound to the displayed rows.
	            			int thisMemberWidth = 0;
	            			if ((maxItemInRow - i) >= 1)
	            			{
	            				// Divides the width left on this row among the lanes still to be
	            				// placed. Example: 118 pixels left with 3 more lanes gives 39.
	            				thisMemberWidth = listRowsRemainingSize[j] / (maxItemInRow - i);
	            			}
	            			else
	            			{
	            				thisMemberWidth = 0;
	            			}
	            			// Never narrower than the default span. The 1 + 4 taken here is given
	            			// back when the used width is recorded below.
	            			thecell.ColSpan = Math.Max(Math.Min(thisMemberWidth, widthWithExtraPadding), defaultColSpan) - c_intExtraSpace - 4;

	            			for (int counter4 = j; counter4 < (j + rowSpan); counter4++)
	            			{
	            				// Records the width used on every row the cell covers, so later
	            				// lanes on those rows start further right. The value never goes
	            				// below 0.
	            				listRowsRemainingSize[counter4] = Math.Max(listRowsRemainingSize[counter4] - (thecell.ColSpan + c_intExtraSpace + 4), 0);
	            			}
	            			
	            		}
	            	}
	            }
	            
	            
	            // Picks a default selection: the first timed entry when one exists, otherwise the
	            // first entry.
	            if (this.i_PrevDisplayedEntry == null && listEntries.Count > 0)
	            {
	            	try
	            	{
	            		int offset = 0;
	            		if (listEntries.Count > listAllDay.Count)
	            		{
	            			offset = listAllDay.Count;
	            		}
						// Throws KeyNotFoundException when that entry is in a lane that is
						// scrolled out of view. Nothing is then selected.
						CurrentlySelectedCell = i_dictCellLocations[listEntries[offset]];
						i_PrevDisplayedEntry = listEntries[offset];
						i_PrevDisplayedEntryCell = i_dictCellLocations[listEntries[offset]];
					}
					catch (KeyNotFoundException)
					{
					}
	            }
	        }
			
			DateTime compareTime = DateTime.Now;
			if (i_bold == null)
			{
				i_bold = new Font(this.Font, FontStyle.Bold);
			}
			
			//compute the row values
			int rowIndex = listAllDay.Count > 0 ? listAllDay.Count - 1 : -1;
			DateTime rowTime = startEvening;
            while (rowTime < endday)
            {
            	rowIndex++;
            	string curText = Format.ToShortTimeString(rowTime);
			
				// Only the row that contains the current time, and only on today's date, gets the
				// marker.
				if (  rowTime <= compareTime
				   && rowTime.AddMinutes(g_intMinuteInterval) > compareTime
				   && rowTime.Date == compareTime.Date)
				{
					//this cell needs a point saying where it should be
					SizeF labelSize = new SizeF(0f, 0f);
					try
					{
						Graphics g;
						if (TopLevelControl == null)
						{
							// Before the control has a top-level window, a bitmap supplies a
							// Graphics to measure text with.
							g = Graphics.FromImage(new Bitmap(100, 100));
						}
						else 
						{
							g = Graphics.FromHwnd(TopLevelControl.Handle);
						}
						labelSize = g.MeasureString(curText, i_bold);
						g.Dispose();
					}
					catch (Exception)
					{
					}
					Cell markerCell = this.fancyGridEvents.SetCell(rowIndex, 0, string.Empty);
					// The marker sits 65 pixels left of the label width. Its Y offset is the
					// fraction of the row that has passed: 10 minutes into a 15-minute row of
					// height 24 gives 16.
					markerCell.Tag = new Point(65 - (int) labelSize.Width, (int) Math.Round((compareTime.Subtract(rowTime).TotalMinutes / g_intMinuteInterval) * this.fancyGridEvents.RowHeight));
				}
				
				Cell thecell = this.fancyGridEvents.SetCell(rowIndex, 2, curText);
				thecell.Data = rowTime;
				thecell.Font = i_bold;
				thecell.Alignment = ContentAlignment.MiddleRight;
				thecell.BackColor = Color.Transparent;
				Cell thecell2 = this.fancyGridEvents.SetCell(rowIndex, 1, string.Empty);
				// Morning rows get a lighter side bar than afternoon rows.
				if (rowTime.Hour < 12)
				{
					thecell2.BackColor = HPColors.MediumBlue;
				}
				else
				{
					thecell2.BackColor = HPColors.DarkBlue;
				}
				// Draws a filler cell where a row's remaining width equals this value.
				if (listRowsRemainingSize != null && listRowsRemainingSize.Count > rowIndex && listRowsRemainingSize[rowIndex] == 24)
				{
					Cell thecell4 = this.fancyGridEvents.SetCell(rowIndex, 4, null);
					thecell4.Alignment = ContentAlignment.MiddleRight;
					thecell4.BackColor = HPColors.White;
					thecell4.BorderColor = HPColors.Grey;
					thecell4.BorderWidth = new Padding(1, 0, 1, 0);
				}
				rowTime = rowTime.AddMinutes(g_intMinuteInterval);
            }
            {
            	// ColSizes and CollumnRenderers must stay in step, one renderer per column. There
            	// are 5 fixed columns, then one 1-pixel column for each pixel of the event area.
            	fancyGridEvents.ColSizes.Clear();
    			fancyGridEvents.ColSizes.Add(new FlexibleSize(null, "0", null));// all padding
    			fancyGridEvents.ColSizes.Add(new FlexibleSize(null, "5", null));// now the cell drawers
    			fancyGridEvents.ColSizes.Add(new FlexibleSize(null, "60", null));
    			fancyGridEvents.ColSizes.Add(new FlexibleSize(null, "10", null));
    			fancyGridEvents.ColSizes.Add(new FlexibleSize(null, "7", null));
    			
    			fancyGridEvents.CollumnRenderers.Clear();
    			fancyGridEvents.CollumnRenderers.Add(DrawCurrentTimeCell);
    			fancyGridEvents.CollumnRenderers.Add(null);
    			fancyGridEvents.CollumnRenderers.Add(DrawTimeCell);
    			fancyGridEvents.CollumnRenderers.Add(this.DrawBlankCell);
    			fancyGridEvents.CollumnRenderers.Add(this.DrawBlankCell);
    			for (int counter = 0; counter < widthWithExtraPadding; counter++)
    			{		
    				fancyGridEvents.ColSizes.Add(new FlexibleSize("1","1","1"));
    				fancyGridEvents.CollumnRenderers.Add(DrawCalendarCell);
    			}
    			
    			fancyGridEvents.SuspendCellLayout = false;
    			this.fancyGridEvents.Refresh();//refresh the fancy grid since we powered down the refreshes when adding cells
    			// The lane scroll bar appears only when there are more lanes than fit.
    			if (this.i_listGrid.Count <= c_intVisibleRows)
    			{
    				HScrollBarFirstCollumselector.Visible = false;
    			}
    			else
    			{
    				this.HScrollBarFirstCollumselector.Visible = true;
    				// Value is reset before Maximum changes so it is never outside the range, then
    				// restored and clamped to the new Maximum.
    				HScrollBarFirstCollumselector.Value = 0;
					HScrollBarFirstCollumselector.Maximum = this.i_listGrid.Count - c_intVisibleRows;
					HScrollBarFirstCollumselector.Value = Math.Min(i_intScroll, HScrollBarFirstCollumselector.Maximum);
    			}
            }
		}
	#region PRIVATE_METHODS_AND_OBJECTS
		/// <summary>
		/// Places every timed entry into the first lane whose slots over its span are free, adding
		/// a lane when none is free. The filler reserves the whole span, and the entry itself goes
		/// into the first slot. countOnRow is increased for every slot the entry covers.
		/// </summary>
		private void PutInGrid(IList<IList<xmlDataEntry>> listGrid, IList<short> countOnRow, IList<xmlDataEntry> listEntries, int halfhouroffset, DateTime dtmGridDate)
		{
			xmlDataEntry fillerEntry = new xmlDataEntry();
			fillerEntry.body = c_strFillerText;
			
			int allDayCount = 0;
			allDayCount = this.GetAllDayCount(listEntries);
			
	        foreach (xmlDataEntry entry in listEntries)
	        {
	        	DateTime curStart = entry.startDateTime;
	        	// An entry that began on an earlier day is laid out as if it began at midnight.
	        	if (curStart.Day < dtmGridDate.Day)
	        	{
	        		curStart = new DateTime(dtmGridDate.Year, dtmGridDate.Month, dtmGridDate.Day, 0, 0, 0);
	        	}
	        	DateTime workingStart = curStart;
	        	DateTime curEnd = entry.endDateTime;
	        	if (allDayCount <= 0 || !IsAllDayEvent(entry))
	        	{
			        // Example: a 09:30 start at 15 minutes is slot 38. With the grid starting at
			        // slot 24 and 2 all-day rows it lands on row 16.
			        int curRow = (curStart.Hour * 60 + curStart.Minute) / g_intMinuteInterval - halfhouroffset + allDayCount;
			        	
					if (curStart.Month != dtmGridDate.Month || curStart.Day != dtmGridDate.Day)
					{
					//  if we're here, we know the event is on a different day
					//  and the event's day is at the middle of the event
						curRow = 0;
						if (curEnd.Month == dtmGridDate.Month && curEnd.Day == dtmGridDate.Day)
						{
							workingStart = new DateTime(dtmGridDate.Year, dtmGridDate.Month, dtmGridDate.Day, 0, 0, 0);
						}
					}	        	        	
		        	int rowCount = (int) Math.Ceiling(curEnd.Subtract(workingStart).TotalMinutes / g_intMinuteInterval);
		        	// A zero-length event still takes one slot.
		        	rowCount = Math.Max(rowCount, 1);
		        	// Entries that would land above the first row are not placed.
		        	if (curRow >= 0)
		        	{
			        	int col = -1;
						for (int counter = 0; counter < listGrid.Count; counter++)
						{
							IList<xmlDataEntry> column = listGrid[counter];
							bool IsUnoccupiedSpace = true;
							// Slots past the end of a lane count as free, because lanes only grow
							// as far as they are written.
							for (int counter2 = curRow; (counter2 < column.Count && counter2 < (rowCount + curRow)); counter2++)
							{
								if (column[counter2] != null)
								{
									IsUnoccupiedSpace = false;
									break;
								}
							}
							if (IsUnoccupiedSpace)
							{
								col = counter;
								break;
							}
						}
						if (col == -1)
						{
							col = listGrid.Count;
						}
						
			            // The filler goes in first, then the entry overwrites the first slot. The
			            // order matters: reversed, the filler would hide the entry.
			            SetCell(listGrid, col, curRow, 1, rowCount, fillerEntry);
			            SetCell(listGrid, col, curRow, entry);
			            
						if (null != countOnRow)	//once we lay out the grid, we need to blank all the rows with an entry for them
						{
							for (int counter2 = curRow; counter2 < (curRow + rowCount) && counter2 < countOnRow.Count; counter2++)
							{
								countOnRow[counter2] = (short) (countOnRow[counter2] + 1);
							}
						}
		        	}
	        	}
	        }
		}
		
		/// <summary>
		/// Grows the lane list and the lane with null slots as needed, so any index can be written.
		/// </summary>
		private void SetCell(IList<IList<xmlDataEntry>> listGrid, int col, int row, xmlDataEntry value)
		{
			while (listGrid.Count <= col)
			{
				listGrid.Add(new List<xmlDataEntry>());
			}
			IList<xmlDataEntry> column = listGrid[col];
			while (column.Count <= row)
			{
				column.Add(null);
			}
			column[row] = value;
		}
		
		private void SetCell(IList<IList<xmlDataEntry>> listGrid, int col, int row, int colspan, int rowspan, xmlDataEntry value)
		{
			for (int counter1 = col; counter1 < (col + colspan); counter1++)
			{
				for (int counter2 = row; counter2 < (row + rowspan); counter2++)
				{
					SetCell(listGrid, counter1, counter2, value);
				}
			}
		}
		
		private class AdjacentSearchResults
		{
	           public int MinRow = 0;
	           public int MaxRow = 0;
	           public int MinCol = 0;
	           public int MaxCol = 0;
	           public IList<xmlDataEntry> listEntries = new List<xmlDataEntry>();
		}
		
		private AdjacentSearchResults FindAdjacentEntries(IList<IList<xmlDataEntry>> listGrid, int col, int row, int direction)
		{
			AdjacentSearchResults ret = new AdjacentSearchResults();
			ret.MinCol = col;
			ret.MaxCol = col;
			ret.MaxRow = row;
			ret.MinRow = row;
			
			if (direction != 1 && direction != -1)
			{
				throw new ArgumentException(ResourceLoader.GetInstance().GetStringValue("WRONGDIRECTIONEXC"));
			}
			int curCol = col;
			bool done = false;
			while (!done)
			{
				curCol = curCol + direction;
				if (direction == 1)
				{
					done = (curCol >= listGrid.Count);
				}
				else
				{
					done = (curCol <= 0);
				}
				if (!done && listGrid[row][curCol] != null)
				{
					ret.MinRow = Math.Min(row, ret.MinRow);
				}
				ret.MinCol = Math.Min(curCol, ret.MinCol);
				ret.MaxRow = Math.Max(row, ret.MaxRow);
				ret.MinCol = Math.Max(curCol, ret.MaxCol);
			}
			return ret;
		}
		
		/// <summary>
		/// Widens and heightens the rectangle by c_intExtraSpace, keeping its top-left corner.
		/// </summary>
		private static Rectangle AddSmallPadding(Rectangle input)
		{
			return AddSmallPadding(input, c_intExtraSpace, c_intExtraSpace);
		}
		private static Rectangle AddSmallPadding(Rectangle input, int width, int height)
		{
			return new Rectangle(input.Left, input.Top,
			                     input.Width + width, input.Height + height);
		}
		
		/// <summary>
		/// Clips input to bounds but always keeps at least 1 pixel each way. Example: input 10 wide
		/// starting 95 inside bounds 0..100 gives width 5.
		/// </summary>
		private static Rectangle ConfineToBounds(Rectangle input, Rectangle bounds)
		{
			int fulcrumLeft = Math.Max(input.Left, bounds.Left);
			int fulcrumTop = Math.Max(input.Top, bounds.Top);
			int fulcrumWidth = Math.Max(Math.Min(input.Width, bounds.Width - (fulcrumLeft - bounds.Left)), 1);
			int fulcrumHeight = Math.Max(Math.Min(input.Height, bounds.Height - (fulcrumTop - bounds.Top)), 1);
			return new Rectangle(fulcrumLeft, fulcrumTop, fulcrumWidth, fulcrumHeight);
		}
		
		/// <summary>
		/// The border colour fills the whole cell, then the back colour fills it inset by
		/// BorderWidth, so only the border strips keep the first colour. The subject is drawn bold,
		/// and the location goes beside it when both fit, otherwise below it.
		/// </summary>
		private static void DrawAllDayCell(Graphics g, int x, int y, int width, int height, Cell thecell)
		{
			if (null == thecell || null == thecell.Tag || !typeof(xmlDataEntry).IsAssignableFrom(thecell.Tag.GetType()))
			{
				return;
			}
			xmlDataEntry entry = (xmlDataEntry) thecell.Tag;
			Rectangle rectFancyBounds = new Rectangle(x, y, width, height);
			Rectangle rect = new Rectangle(x + thecell.BorderWidth.Left, y + thecell.BorderWidth.Top, width - (thecell.BorderWidth.Left + thecell.BorderWidth.Right),
			                               height - (thecell.BorderWidth.Top + thecell.BorderWidth.Bottom));
			g.FillRectangle(Utility.GetBrush(thecell.BorderColor), rectFancyBounds);
			g.FillRectangle(Utility.GetBrush(thecell.BackColor), rect);
			Font bold = new Font(thecell.Font, FontStyle.Bold);
			Brush theTextBrush = Utility.GetBrush(thecell.ForeColor);
			
			Rectangle rects = rect;
			
			SizeF textSize = g.MeasureString(entry.subject + ", ", bold, rect.Width);
			Size subjectSize = new Size((int) textSize.Width + c_intExtraSpace, Math.Max(thecell.Font.Height, (int) textSize.Height) + c_intExtraSpace);
			textSize = g.MeasureString(entry.location + "", thecell.Font, rect.Width);
			Size locSize = new Size((int) textSize.Width + c_intExtraSpace, Math.Max(thecell.Font.Height, (int) textSize.Height) + c_intExtraSpace);
			Size finalSize = subjectSize;
			StringFormat format = new StringFormat();
			format.Trimming = StringTrimming.EllipsisCharacter;
			format.FormatFlags = StringFormatFlags.LineLimit;
			format.LineAlignment = StringAlignment.Center;
			format.Alignment = StringAlignment.Near;
			string subjectText = entry.subject;
			if (entry.location != null && string.Empty != entry.location)
			{
				subjectText = subjectText + ", ";
			}
			g.DrawString(subjectText, bold, theTextBrush, ConfineToBounds(AddSmallPadding(rects), rect), format);
			if ((subjectSize.Width + locSize.Width) > rect.Width || subjectSize.Height >= (bold.GetHeight() * 2))
			{
				// put it below 
				rects = new Rectangle(rect.Left, rect.Top + finalSize.Height, rect.Width, rect.Height - finalSize.Height);
			}
			else
			{
				// put it to the right
				rects = new Rectangle(rect.Left + finalSize.Width, rect.Top, rect.Width - finalSize.Width, rect.Height - thecell.Font.Height);
			}
			finalSize = subjectSize;
			g.DrawString(entry.location, thecell.Font, theTextBrush, ConfineToBounds(AddSmallPadding(rects, c_intExtraSpace, c_intBigNumber), rect), format);
		}
		
		/// <summary>
		/// Draws a timed entry. The availability tile strip and the icons take space from the left,
		/// and the subject, location and time range share what is left.
		/// </summary>
		private static void DrawCalendarCell(Graphics g, int x, int y, int width, int height, Cell thecell)
		{
			if (null == thecell || null == thecell.Data || !typeof(xmlDataEntry).IsAssignableFrom(thecell.Data.GetType()))
			{
				return;
			}
			xmlDataEntry entry = (xmlDataEntry) thecell.Data;
			// check to see if it's an all-day event
			// if so, draw it full width
			if (IsAllDayEvent(entry))
			{
				DrawAllDayCell(g, x, y, width, height, thecell);
				return;
			}
			bool singleRow = (thecell.RowSpan == 1);
			int offset = 0;
			string strTileImage;
			Brush thebrush;
			switch(entry.busyStatus)
			{
				case xmlDataEntryBusyStatus.free:
					strTileImage = IconConstants.c_strTimeAvailabilityTiles[0];
					thebrush = Utility.GetBrush(HPColors.Grey);
					break;
				case xmlDataEntryBusyStatus.busy:
					strTileImage = IconConstants.c_strTimeAvailabilityTiles[2];
					thebrush = Utility.GetBrush(HPColors.RoyalBlue);
					break;
				case xmlDataEntryBusyStatus.ooo:
					thebrush = Utility.GetBrush(HPColors.Purple);
					strTileImage = IconConstants.c_strTimeAvailabilityTiles[3];
					break;
				case xmlDataEntryBusyStatus.tentative:
					thebrush = Utility.GetBrush(HPColors.Grey);
					strTileImage = IconConstants.c_strTimeAvailabilityTiles[1];
					break;
				default:
					thebrush = Utility.GetBrush(HPColors.RoyalBlue);
					strTileImage = IconConstants.c_strTimeAvailabilityTiles[2];
					break;
			}
			// The selection colour set by SelectCell also changes the border brush.
			if (thecell.BackColor == HPColors.LightBlue)
			{
				thebrush = Utility.GetBrush(HPColors.MediumBlue);
			}
			Rectangle rectFancyBounds = new Rectangle(x, y, width, height);
			Rectangle rect = new Rectangle(x + thecell.BorderWidth.Left, y + thecell.BorderWidth.Top, width - (thecell.BorderWidth.Left + thecell.BorderWidth.Right),
			                               height - (thecell.BorderWidth.Top + thecell.BorderWidth.Bottom));
			g.FillRectangle(thebrush, rectFancyBounds);
			g.FillRectangle(Utility.GetBrush(thecell.BackColor), rect);

			Image availImg = Utility.GetImage(strTileImage);
			if (null != availImg)
			{
				Rectangle rectTileBorder = new Rectangle(rect.Left - 1, rect.Top - 1, (availImg.Width + 1), rect.Height + 1);
				// Tiles the availability image down the full height of the cell.
				for (int counter = rect.Top; counter < rect.Bottom; counter += availImg.Height)
				{
					Rectangle rectTile = new Rectangle(rect.Left, counter, availImg.Width, Math.Min(rect.Bottom - counter, availImg.Height));
					g.DrawImageUnscaledAndClipped(availImg, rectTile);
				}				
				rect = new Rectangle(rect.Left + availImg.Width, rect.Top, rect.Width - availImg.Width, rect.Height);
				// Draw rectangle.
				if (thecell.BackColor != HPColors.LightBlue)
				{
					g.DrawRectangle(new Pen(thebrush), rectTileBorder);
				}
			}
			IList<Image> icons = new List<Image>();
			Image recurr;
			if (entry.recurring)
			{
				recurr = Utility.GetImage(IconConstants.c_strRecurring[0]);
				if (null != recurr)
				{
					icons.Add(recurr);
					offset += recurr.Height;
				}
			}
			
			if ((entry.requiredAttendees != null && entry.requiredAttendees.Length > 0)
			    || (entry.optionalAttendees != null && entry.optionalAttendees.Length > 0))
			{
				Image imgMeeting = Utility.GetImage(IconConstants.c_strMeeting[0]);
				if (null != imgMeeting)
				{
					icons.Add(imgMeeting);
					offset += imgMeeting.Height;
				}
			}
			if (entry.PriorityValue > 0)
			{
				Image exclamationPoint = Utility.GetImage(IconConstants.c_strHighPriority[0]);
				if (null != exclamationPoint)
				{
					icons.Add(exclamationPoint);
					offset += exclamationPoint.Height;
				}			
			}
			// Icons stack down the left side when their total height fits, otherwise they run
			// across the top.
			if (offset < rect.Height)
			{
				int top = rect.Top;
				int maxWidth = 0;
				foreach (Image img in icons)
				{
					g.DrawImageUnscaled(img, rect.Left, top);
					top += img.Height;
					if (img.Width > maxWidth)
					{
						maxWidth = img.Width;
					}
				}
				rect = new Rectangle(rect.Left + maxWidth, rect.Top, rect.Width - maxWidth, rect.Height);
			}
			else
			{
				int left = rect.Left;
				foreach (Image img in icons)
				{
					g.DrawImageUnscaled(img, left, rect.Top);
					left += img.Width;
				}
				rect = new Rectangle(left, rect.Top, rect.Width - (left - rect.Left), rect.Height);
			}
			DateTime compareTime = DateTime.MinValue;
			// Uses the owner's selected date so times on other days are shown relative to that
			// date.
			if (thecell.Owner != null && typeof(OutlookStyleCalendar).IsAssignableFrom(thecell.Owner.GetType()))
			{
				OutlookStyleCalendar calendar = (OutlookStyleCalendar) thecell.Owner;
				object objSelDate = calendar.Properties.GetObjValue("SelectedDate");
	            if (objSelDate == null)
	            {
	            	compareTime = DateTime.Now;
	            }
	            else
	            {
	            	compareTime = (DateTime) objSelDate;
	            }
			}			
			string rowLoc = "(" + DisplayTimeRange(entry.startDateTime, entry.endDateTime, compareTime.Date) + ")";
			string concatAppt = entry.subject;
			string concatLoc = entry.location;
			bool hasAppt = null != concatAppt && concatAppt.Trim() != "";
			bool hasLoc = null != concatLoc && concatLoc.Trim() != "";
			bool hasRow = null != rowLoc && rowLoc.Trim() != "";
			if (hasAppt && (hasLoc || hasRow))
			{
				// put a comma between
				concatAppt = concatAppt + ",";
			}
			Rectangle rectApptLeft = rect;
			Rectangle rectLocRight = rect;
			Rectangle rectRowBottom = rect;
			Font subjectFont = new Font(thecell.Font, FontStyle.Bold);
			Brush theTextBrush = Utility.GetBrush(thecell.ForeColor);
			Size apptSize = new Size();
			Size locSize = new Size();
			Size rowSize = new Size();
			if (hasAppt)
			{
				SizeF textSize = g.MeasureString(concatAppt, subjectFont);
				apptSize = new Size((int) textSize.Width + c_intExtraSpace, Math.Max(thecell.Font.Height, (int) textSize.Height) + c_intExtraSpace);
			}
			if (hasLoc)
			{
				SizeF textSize = g.MeasureString(concatLoc, thecell.Font);
				locSize = new Size((int) textSize.Width + c_intExtraSpace, Math.Max(thecell.Font.Height, (int) textSize.Height) + c_intExtraSpace);
			}				
			if (hasRow)
			{
				SizeF textSize = g.MeasureString(rowLoc, thecell.Font);
				rowSize = new Size((int) textSize.Width, (int) textSize.Height);
			}				
			StringFormat format = new StringFormat();
			format.Trimming = StringTrimming.EllipsisCharacter;
			format.FormatFlags = StringFormatFlags.LineLimit;
			rectApptLeft.Height = subjectFont.Height;
			// Fits the subject, location and time range in order. Whatever does not fit is
			// switched off, and a single-row cell never wraps to a second line.
			if (apptSize.Width < rect.Width)
			{
				// the appointment subject fits on the first line
				if (locSize.Width < (rect.Width - apptSize.Width))
				{
					// fits next to appointment subject
					rectLocRight = new Rectangle(rect.Left + apptSize.Width, rect.Top, rect.Width - apptSize.Width, thecell.Font.Height);
					if (rowSize.Width < (rect.Width - apptSize.Width - locSize.Width) || singleRow)
					{
						// fit third object next to the location
						rectRowBottom = new Rectangle(rect.Left + apptSize.Width + locSize.Width, rect.Top, rect.Width - apptSize.Width - locSize.Width, thecell.Font.Height);
					}
					else if (rowSize.Height < (rect.Height - apptSize.Height)) // rows drawn over 2 lines, one nice tall line
					{
						rectRowBottom = new Rectangle(rect.Left, rect.Top + apptSize.Height, rect.Width, rowSize.Height);
					}
					else // no more room
					{
						hasRow = false;
					}
				}
				else if (singleRow) // would go above the bottom border
				{
					rectLocRight = new Rectangle(rect.Left + apptSize.Width, rect.Top, rect.Width - apptSize.Width, apptSize.Height);
					hasRow = false;
				}
				else if (locSize.Height < (rect.Height - apptSize.Height))
				{
					rectLocRight = new Rectangle(rect.Left, rect.Top + apptSize.Height, rect.Width, locSize.Height);
					// appointment subject is on top, location fits on second row, bottom line...where does row go?
					if (rowSize.Width < (rect.Width - locSize.Width))
					{
						// fit third object next to the location
						rectRowBottom = new Rectangle(rect.Left + apptSize.Width + locSize.Width, rect.Top, rect.Width - locSize.Width, rowSize.Height);
					}
					else if (rowSize.Height < (rect.Height - apptSize.Height - locSize.Height))
					{
						rectRowBottom = new Rectangle(rect.Left, rect.Top + apptSize.Height + locSize.Height, rect.Width, rowSize.Height);
					}
					else // no more room
					{
						hasRow = false;
					}
				}
				else // no more room
				{
					hasLoc = false;
					hasRow = false;
				}
			}
			else if (singleRow) // would go above the bottom border
			{
				hasLoc = false;
				hasRow = false;
			}
			else if (locSize.Height < (rect.Height - apptSize.Height)) // appt will use bottom of first row for the line
			{
				rectLocRight = new Rectangle(rect.Left, rect.Top + apptSize.Height, rect.Width, thecell.Font.Height);
				// now figure out where the location goes
				if (rowSize.Width < (rect.Width - locSize.Width))
				{
					// fit third object next to the location
					rectRowBottom = new Rectangle(rect.Left + apptSize.Width + locSize.Width, rect.Top + apptSize.Height, rect.Width - locSize.Width, rowSize.Height);
				}
				else if (rowSize.Height < (rect.Height - apptSize.Height - locSize.Height))
				{
					rectRowBottom = new Rectangle(rect.Left, rect.Top + apptSize.Height + locSize.Height, rect.Width, rowSize.Height);
				}
				else // no more room
				{
					hasRow = false;
				}
			}
			else
			{
				hasLoc = false;
				hasRow = false;
			}
			if (hasAppt)
			{
				Rectangle finalBounds = ConfineToBounds(AddSmallPadding(rectApptLeft), rect); 
				g.DrawString(concatAppt, subjectFont, theTextBrush, finalBounds, format);
			}
			if (hasLoc)	
			{
				Rectangle finalBounds = ConfineToBounds(AddSmallPadding(rectLocRight), rect);
				g.DrawString(concatLoc, thecell.Font, theTextBrush, finalBounds, format);
			}
			if (hasRow)
			{
				Rectangle finalBounds = ConfineToBounds(AddSmallPadding(rectRowBottom), rect);
				g.DrawString(rowLoc, thecell.Font, theTextBrush, finalBounds, format);
			}
		}
		
		/// <summary>
		/// Entry cells are passed on to DrawCalendarCell. Other cells paint their border and
		/// background.
		/// </summary>
		private void DrawBlankCell(Graphics g, int x, int y, int width, int height, Cell thecell)
		{
			if (null != thecell && null != thecell.Data && typeof(xmlDataEntry).IsAssignableFrom(thecell.Data.GetType()))
			{
				DrawCalendarCell(g, x, y, width, height, thecell);
				return;
			}
			if (null != thecell)
			{
				int x2 = x;
				int y2 = y;
				Rectangle rectFancyBounds = new Rectangle(x, y, width, height);
				Rectangle rect = new Rectangle(x2 + thecell.BorderWidth.Left, y2 + thecell.BorderWidth.Top, width - (thecell.BorderWidth.Left + thecell.BorderWidth.Right),
				                               height - (thecell.BorderWidth.Top + thecell.BorderWidth.Bottom));
				Padding bdrs = thecell.BorderWidth;
				bool bordersDrawn = bdrs.Left > 0 || bdrs.Right > 0 || bdrs.Top > 0 || bdrs.Bottom > 0;
				if (bordersDrawn)
				{
					Brush brush = Utility.GetBrush(thecell.BorderColor);
					g.FillRectangle(brush, rectFancyBounds);
				}
				if (bordersDrawn || thecell.BackColor != thecell.Row.BackColor || thecell.BackColor != Color.Transparent)
				{
					Brush brush = Utility.GetBrush(thecell.BackColor);
					g.FillRectangle(brush, rect);
				}
			}
		}
		
		/// <summary>
		/// Draws a 2-pixel bar for the current-time marker, using the Point placed in the tag by
		/// RedoGrid.
		/// </summary>
		private static void DrawCurrentTimeCell(Graphics g, int x, int y, int width, int height, Cell thecell)
		{
			if (null != thecell.Tag && thecell.Tag.GetType() == typeof(Point))
			{
				Point pt = (Point) thecell.Tag;
				Brush fontBrush = Utility.GetBrush(HPColors.DarkBlue);
				g.FillRectangle(fontBrush, new Rectangle(x, y + pt.Y, pt.X, 2));
			}
		}
		
		private static void DrawTimeCell(Graphics g, int x, int y, int width, int height, Cell thecell)
		{
			if (null == thecell.Data || thecell.Data.GetType() != typeof(DateTime))
			{
				return;
			}
			DateTime curTime = (DateTime) thecell.Data;
			string txt = string.Empty;
			
			bool useSubscriptFont = false;
			string bigTime = string.Empty;
			string lilTime = string.Empty;
			// At 12:00 and 0:00, when the culture's time pattern shows AM or PM, the hour is drawn
			// large and the designator in a 5.25-point font after it.
			if (curTime.Hour == 12 || curTime.Hour == 0)
			{
				if (curTime.Minute == 0)
				{
					bigTime = Format.ToHourString(curTime);
					if (curTime.Hour == 12)
					{
						lilTime = Format.PMDesignator();
					}
					if (curTime.Hour == 0)
					{
						lilTime = Format.AMDesignator();
					}
					if (null != lilTime && String.Empty != lilTime && System.Globalization.DateTimeFormatInfo.CurrentInfo.LongTimePattern.Contains("tt"))
					{
						useSubscriptFont = true;
					}
				}
			}
			txt = Format.ToShortTimeString(curTime);
			
			int borderedWidth = width - (thecell.BorderWidth.Left + thecell.BorderWidth.Right);
			int borderedHeight = height - (thecell.BorderWidth.Top + thecell.BorderWidth.Bottom);
			
			Rectangle rectContent = new Rectangle(x + thecell.BorderWidth.Left, y + thecell.BorderWidth.Top, borderedWidth, borderedHeight);
			Brush theTextBrush = Utility.GetBrush(thecell.ForeColor);
			Font bold = new Font(thecell.Font, FontStyle.Bold);
			Font subscriptfont = new Font(thecell.Font.FontFamily, 5.25f, FontStyle.Bold);
			StringFormat format = new StringFormat();
			format.Trimming = StringTrimming.EllipsisCharacter;
			format.FormatFlags = StringFormatFlags.LineLimit;
			System.Drawing.SizeF size = g.MeasureString(txt, bold, rectContent.Width);
			Rectangle rectText = new Rectangle(rectContent.X + Convert.ToInt32(rectContent.Width - size.Width) - 1, rectContent.Y + Convert.ToInt32(size.Height / 2) - 1, rectContent.Width, rectContent.Height);
			if (useSubscriptFont)
			{
				SizeF bigsize = g.MeasureString(bigTime, bold, Convert.ToInt32(size.Width));
				SizeF smallsize = g.MeasureString(lilTime, subscriptfont, Convert.ToInt32(size.Width));
				Rectangle bigrectangle = new Rectangle(rectText.X, rectText.Y, Convert.ToInt32(bigsize.Width), Convert.ToInt32(bigsize.Height));
				Rectangle smallrect = new Rectangle(Convert.ToInt32(bigrectangle.X + bigsize.Width), rectText.Y + 1, Convert.ToInt32(smallsize.Width), Convert.ToInt32(smallsize.Height));
			
				g.DrawString(bigTime, bold, theTextBrush, ConfineToBounds(AddSmallPadding(bigrectangle), rectText), format);	
				g.DrawString(lilTime, subscriptfont, theTextBrush, ConfineToBounds(AddSmallPadding(smallrect), rectText), format);	

			}
			else
			{
				g.DrawString(txt, bold, theTextBrush, ConfineToBounds(AddSmallPadding(rectText), rectContent), format);	
			}
        }
		
	#endregion PRIVATE_METHODS_AND_OBJECTS


        
        #region EVENT_HANDLERS		
		private void fancyGridEvents_CellClicked(GUI_Controls.FancyGrid grid, int row, int column, GUI_Controls.Cell thecell)
		{

			if (null == thecell.Tag)
			{
				return;
			}
			// Tag is cast without a check. Cells clicked here carry either null or an xmlDataEntry
			// in their tag.
			this.SelectCell(thecell, (xmlDataEntry) thecell.Tag);
			this.i_PrevDisplayedEntryCell = thecell;
			this.i_PrevDisplayedEntry = (xmlDataEntry) thecell.Tag;
			
		}
		
        /// <summary>
        /// Un-highlights the old cell with the colours its kind got at layout, highlights the new
        /// one, and publishes the entry only when it changed.
        /// </summary>
        private void SelectCell(Cell thecell, xmlDataEntry entry)
        {        
        	bool wasAllDayEvent = false;
            if (CurrentlySelectedEntry != null)
            {
            	wasAllDayEvent = IsAllDayEvent(CurrentlySelectedEntry);
            }
            if (CurrentlySelectedCell != null && CurrentlySelectedCell != thecell)	//deselect old cell
            {
            	if (!wasAllDayEvent)
            	{
					CurrentlySelectedCell.BackColor = HPColors.White;
					CurrentlySelectedCell.BorderColor = Color.DimGray;
            	}
            	else
            	{
            		CurrentlySelectedCell.BackColor = HPColors.LightYellow;
            		CurrentlySelectedCell.BorderColor = HPColors.Grey;
            	}
            }
            if (thecell != null)						// don't do unselected crap if new thing is null
            {
				this.CurrentlySelectedCell = thecell;
				thecell.BackColor = HPColors.LightBlue;
				thecell.BorderColor = Color.MediumBlue;
				if (CurrentlySelectedEntry != thecell.Tag)							//if this thecell.Tag isn't highlighted, hightlight and inform parents of a change
				{
					CurrentlySelectedEntry = (xmlDataEntry) thecell.Tag;
					this.Properties.SetObjValue("DetailedInformationSourceObject", thecell.Tag);
				}
            }
            this.fancyGridEvents.Refresh();
        }
        
		private void HScrollBarFirstCollumselector_Scroll(object sender, ScrollEventArgs e)
		{
			// Rebuilds only when the value really changed, then re-selects the previous entry when
			// it is still visible.
			i_intScroll = HScrollBarFirstCollumselector.Value;
			if (i_intScroll != i_intLastScroll)
			{
				i_intLastScroll = i_intScroll;
				Cell prevCell = CurrentlySelectedCell;
				xmlDataEntry prevEntry = CurrentlySelectedEntry;
				RedoGrid();
				if (null != prevCell && null != prevEntry)
				{
					try
					{
						Cell thecell = i_dictCellLocations[prevEntry];
						this.SelectCell(thecell, prevEntry);
					}
					catch (KeyNotFoundException)
					{
					}
				}
			}
		}
		
        /// <summary>
        /// Steps through the events in i_listClickableEvents order. Down and Left go forward, Up
        /// and Right go back, and the index is clamped at both ends. With no current selection the
        /// search ends at Count, so Down picks the last entry. The method always returns false.
        /// </summary>
        public bool KeyPressed(SanitizedInput WhatKey, bool Ctrl, bool Shift)
        {
        	if (null == this.fancyGridEvents || this.fancyGridEvents.Rows.Count == 0 || i_listClickableEvents.Count == 0)
        	{
        		return false;
        	}
        	int currIndex = 0;
        	for(; currIndex < i_listClickableEvents.Count; currIndex = currIndex + 1)
        	{
        		if (i_listClickableEvents[currIndex] == CurrentlySelectedEntry)
        		{
        			break;
        		}
        	}
        	// go down if left or down is pressed, up if Right or Up is pressed
        	if (SanitizedInput.Down == WhatKey || SanitizedInput.Left == WhatKey)
        	{
        		currIndex = currIndex + 1;
        	}
        	else if (SanitizedInput.Up == WhatKey || SanitizedInput.Right == WhatKey)
        	{
        		currIndex = currIndex - 1;
        	}
        	
        	// clamp at the end
        	currIndex = Math.Min(i_listClickableEvents.Count - 1, currIndex);
        	
        	// clamp at the beginning
        	currIndex = Math.Max(0, currIndex);
        	
        	xmlDataEntry selEntry = i_listClickableEvents[currIndex];

        	try
        	{
				Cell thecell = i_dictCellLocations[selEntry];
				this.SelectCell(thecell, selEntry);
				i_PrevDisplayedEntryCell = thecell;
				i_PrevDisplayedEntry = selEntry;
            	// Also scrolls vertically so the selected cell's row is in view.
            	this.fancyGridEvents.ScrollToRow(thecell.Row.Index);
			}
			catch (KeyNotFoundException)
			{
				// must need to scroll
				int whatscroll = i_intScroll;
				// When the entry has no cell, finds its lane and scrolls the lanes so it shows: as
				// the first lane when it is to the left, or as the last of the 4 visible lanes
				// otherwise.
				for (int col = 0; col < i_listGrid.Count; col++)
				{
					IList<xmlDataEntry> column = i_listGrid[col];
					for (int row = 0; row < column.Count; row++)
					{
						if (column[row] == selEntry)
						{
							if (col < i_intScroll)
							{
								whatscroll = col;
								break;
							}
							else
							{
								whatscroll = Math.Max(col - 3, 0);
								break; // it's visible.	Small thing, unlikely to happen
							}
						}
					}
				}
				if (whatscroll != i_intScroll)
				{
					i_intScroll = whatscroll;
					if (i_intScroll != i_intLastScroll)
					{
						this.HScrollBarFirstCollumselector.Value = i_intScroll;
						i_intLastScroll = i_intScroll;
						RedoGrid();
						// After the redraw the entry's lane is visible, so the lookup is expected
						// to succeed.
						Cell thecell = i_dictCellLocations[selEntry];
						this.SelectCell(thecell, selEntry);
						i_PrevDisplayedEntryCell = thecell;
						i_PrevDisplayedEntry = selEntry;
            			this.fancyGridEvents.ScrollToRow(thecell.Row.Index);
					}
				}
			}

        	return false;
        }
        #endregion EVENT_HANDLERS

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		private GUI_Controls.FancyGrid fancyGridEvents;
		private System.Windows.Forms.HScrollBar HScrollBarFirstCollumselector;
		private System.ComponentModel.IContainer components;
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.fancyGridEvents = new GUI_Controls.FancyGrid();
			this.HScrollBarFirstCollumselector = new System.Windows.Forms.HScrollBar();
			this.SuspendLayout();
			// 
			// fancyGridEvents
			// 
			this.fancyGridEvents.BorderColor = HPColors.Grey;
			this.fancyGridEvents.BorderWidth = new System.Windows.Forms.Padding(1);
			this.fancyGridEvents.CellSpacing = new System.Windows.Forms.Padding(0);
			this.fancyGridEvents.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fancyGridEvents.DrawEmptyRows = true;
			this.fancyGridEvents.InnerPadding = new System.Windows.Forms.Padding(0);
			this.fancyGridEvents.Location = new System.Drawing.Point(2, 2);
			this.fancyGridEvents.Margin = new System.Windows.Forms.Padding(0);
			this.fancyGridEvents.Name = "fancyGridEvents";
			this.fancyGridEvents.RowHeight = 24;
			this.fancyGridEvents.ShowHeaderRow = false;
			this.fancyGridEvents.ShowScrollBar = true;
			this.fancyGridEvents.Size = new System.Drawing.Size(215, 199);
			this.fancyGridEvents.SuspendCellLayout = false;
			this.fancyGridEvents.TabIndex = 1;
			this.fancyGridEvents.CellClicked += new GUI_Controls.FancyGrid.CellEventDelegate(this.fancyGridEvents_CellClicked);
			// 
			// HScrollBarFirstCollumselector
			// 
			this.HScrollBarFirstCollumselector.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.HScrollBarFirstCollumselector.LargeChange = 1;
			this.HScrollBarFirstCollumselector.Location = new System.Drawing.Point(2, 201);
			this.HScrollBarFirstCollumselector.Name = "HScrollBarFirstCollumselector";
			this.HScrollBarFirstCollumselector.Size = new System.Drawing.Size(215, 16);
			this.HScrollBarFirstCollumselector.TabIndex = 6;
			this.HScrollBarFirstCollumselector.Scroll += new System.Windows.Forms.ScrollEventHandler(this.HScrollBarFirstCollumselector_Scroll);
			// 
			// OutlookStyleCalendar
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.fancyGridEvents);
			this.Controls.Add(this.HScrollBarFirstCollumselector);
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "OutlookStyleCalendar";
			this.Padding = new System.Windows.Forms.Padding(2);
			this.Size = new System.Drawing.Size(219, 219);
			this.ResumeLayout(false);
		}
		#endregion Component Designer generated code
	}
}
