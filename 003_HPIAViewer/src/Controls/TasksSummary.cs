/*
 * Lists tasks in a three-column grid, grouped by due date, with the date label only on the first
 * row of each group and a grey line above each later group. PropertyModified rebuilds the rows
 * when Data changes and reacts to the "NumberOfTodayEntries" count from the calendar summary and
 * to view and tab changes. When the calendar has no entries today, this list takes the selection.
 * Clicks, keys and SelectRow map a row index to Data.task, publish that task as
 * "DetailedInformationSourceObject", and move the highlight from lastrow to the new row.
 * i_SelectedTask remembers the choice for later comparison.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using GUI_Controls;
using GUI_Controls.Sizing;
using HPIA_Viewer.XmlInfo;

namespace HPIA_Viewer.Controls
{
    /// <summary>
    /// A control that displays a summary of tasks in a small layout.
    /// </summary>
    public partial class TasksSummary : BaseUserControl, ISanitizedKeyboardInterface
    {
        /// <summary>
        /// Create a new TasksSummary object.
        /// </summary>
        public TasksSummary()
        {
            InitializeComponent();

            // Setup the grid layout
            this.fancyGridListOfTasks.ColSizes.Clear();
            // Column 0 holds the date label, column 1 the priority icon and column 2 the subject;
            // the SetCell indexes below use this order.
            this.fancyGridListOfTasks.ColSizes.Add(new FlexibleSize("90", "5%", null));
            this.fancyGridListOfTasks.ColSizes.Add(new FlexibleSize(null, "32", null));
            this.fancyGridListOfTasks.ColSizes.Add(new FlexibleSize("200", "95%", null));
            this.fancyGridListOfTasks.RowBackColors.Clear();
            this.fancyGridListOfTasks.RowBackColors.Add(HPColors.GridAlternatingRow1);
            this.fancyGridListOfTasks.RowBackColors.Add(HPColors.GridAlternatingRow2);
        }

        /// <summary>
        /// Update the control when a property gets modified.
        /// </summary>
        /// <param name="sender">TabControlProperties new ViewManager.Properties</param>
        /// <param name="strKey"></param>
        /// <param name="previous"></param>
        /// <param name="current"></param>
        protected override void PropertyModified(object sender, string strKey, string previous, string current)
        {
            // The bold font for the date labels is made once, before any rebuild needs it.
            if (i_bold == null)
            {
                i_bold = new Font(Font, FontStyle.Bold);
            }
            // All work with rows requires at least one task; the else branch only clears or sets
            // the selection.
            if (this.Data != null && null != this.Data.task && this.Data.task.Length > 0)
            {
                if (strKey == null || strKey == "Data".ToLower()) 
                {
                    int currentRow = 0;
                    this.fancyGridListOfTasks.Rows.Clear();
                    // The old rows are gone with the rebuild.
                    lastrow = null;
                    // Starting at MaxValue makes the first task's date always differ, so the first
                    // row always gets a label. Tasks due A, A, B get labels on rows 0 and 2 only.
                    DateTime currentDate = DateTime.MaxValue;
                    int rows = Data.task.Length;
                    string dateString = string.Empty;
                    bool first = true;
                    foreach (xmlDataTask task in this.Data.task)
                    {
                        // check if the date has changed.
                        bool drawFirstLine = false;
                        Cell dtCell = null;

                        DateTime actualDate = DateTime.MinValue;
                        // A task with no due date, or with MinValue as its date, is grouped under
                        // MinValue and labelled "NONE".
                        if (task.dueDateSpecified &&
                             DateTime.MinValue != task.DueDate_DateTime)
                        {
                            actualDate = task.DueDate_DateTime;
                        }
                        else
                        {
                            actualDate = DateTime.MinValue;
                            dateString = string.Empty;
                        }
                        
                        // The label is cleared for every row, so only the row where the date
                        // changes shows it.
                        dateString = string.Empty;
                        if (actualDate.Date != currentDate)
                        {
                            currentDate = actualDate.Date;

                            if (actualDate.Date == DateTime.Now.Date)
                            {
                                dateString = ResourceLoader.GetInstance().GetStringValue("TODAY");
                            }
                            else if (actualDate == DateTime.MinValue)
                            {
                                dateString = ResourceLoader.GetFormattedString("NONE");
                            }
                            else
                            {
                                dateString = actualDate.ToString("MMMM d");
                            }


                            // The first group gets no top line; each later change of date draws
                            // one.
                            if (!first)
                            {
                                drawFirstLine = true;
                            }
                        }

                        // set the task timestamp cell
                        dtCell = this.fancyGridListOfTasks.SetCell(
                            currentRow, 0, dateString);
                        dtCell.Font = i_bold;
                        if (drawFirstLine)
                        {
                            dtCell.BorderColor = HPColors.Grey;
                            // Later group starts get a 2-pixel grey top border; the bottom border
                            // is 2 only on the last row. With 4 tasks, a group starting at row 3
                            // gets both.
                            dtCell.BorderWidth = new Padding(
                                0, 2, 0, currentRow == rows - 1 ? 2 : 0);
                        }

                        // mark high priority tasks with an icon
                        if (task.priority == "High")
                        {
                            dtCell = this.fancyGridListOfTasks.SetCell(
                            currentRow, 1, Utility.GetImage(IconConstants.c_strHighPriority[0]));
                            dtCell.AutoWrap = false;
                            dtCell.ToolTipText = ResourceLoader.GetFormattedString("HIGH_PRIORITY");

                            if (drawFirstLine)
                            {
                                dtCell.BorderColor = HPColors.Grey;
                                dtCell.BorderWidth = new Padding(
                                    0, 2, 0, currentRow == rows - 1 ? 2 : 0);
                            }
                        }
                        else
                        {
                            dtCell = this.fancyGridListOfTasks.SetCell(
                                currentRow, 1, string.Empty);
                            dtCell.AutoWrap = false;
                            if (drawFirstLine)
                            {
                                dtCell.BorderColor = HPColors.Grey;
                                dtCell.BorderWidth = new Padding(
                                    0, 2, 0, currentRow == rows - 1 ? 2 : 0);
                            }
                        }

                        // set the task name cell
                        dtCell = this.fancyGridListOfTasks.SetCell(currentRow, 2, task.subject);
                        dtCell.AutoWrap = false;
                        // The task is kept in the subject cell's Tag; KeyPressed finds the
                        // selected row by comparing this Tag with i_SelectedTask.
                        dtCell.Tag = task;
                        dtCell.ToolTipText = Utility.LimitLineLength(task.subject, 80);
                        if (drawFirstLine)
                        {
                            dtCell.BorderColor = HPColors.Grey;
                            dtCell.BorderWidth = new Padding(
                                0, 2, 0, currentRow == rows - 1 ? 2 : 0);
                        }
                        currentRow++;
                        first = false;
                    }

                    // In case this isn't the active tab, the selected item may not be displayed correctly.

                    string strNumberOfTodayEntries = this.Properties["NumberOfTodayEntries"];
                    // When today's calendar has no entries, this task list takes over the
                    // selection, from the first of the rebuilt rows. int.Parse throws if the
                    // property is not numeric.
                    if (strNumberOfTodayEntries != null && int.Parse(strNumberOfTodayEntries) == 0 && this.fancyGridListOfTasks.Rows.Count > 0)
                    {
                        // The first row is selected, and the tab is made current only while the
                        // Today view is shown.
                        Row therow = fancyGridListOfTasks.Rows[0];
                        SelectRow(therow.Index, therow);
                        bool viewActive = this.Properties["currentview"] == "Today";
                        if (viewActive)
                        {
                            this.ViewManager.TabCurrent = this;
                        }
                    }
                }
                else if (strKey == "DetailedInformationSourceObject".ToLower())
                {
                    // Reference comparison: when another object is the detail source, this list
                    // removes its own highlight but keeps i_SelectedTask.
                    if (i_SelectedTask != this.Properties.GetObjValue("DetailedInformationSourceObject"))
                    {
                        // Another one has been selected.
                        if (lastrow != null)
                        {
                            lastrow.BackColor = Color.Empty;
                            this.fancyGridListOfTasks.Refresh();
                        }
                    }
                }
                else if (strKey == "NumberOfTodayEntries".ToLower())
                {
                    string strNumberOfTodayEntries = this.Properties["NumberOfTodayEntries"];
                    // When the calendar reports zero entries, the remembered row or else the first
                    // row is selected.
                    if (int.Parse(strNumberOfTodayEntries) == 0 &&
                        fancyGridListOfTasks.Rows.Count > 0)
                    {
                        Row therow = (lastrow == null ? fancyGridListOfTasks.Rows[0] : lastrow);
                        SelectRow(therow.Index, therow);
                    }
                }
                else if (strKey == "currentview".ToLower())
                {
                    // Make sure we don't have a tool tip sitting here.
                    this.fancyGridListOfTasks.ClearToolTip();

                    // In the Tasks view the remembered row or else the first row is selected and
                    // this tab is made current.
                    if (this.Properties[strKey] == "Tasks" &&
                        fancyGridListOfTasks.Rows.Count > 0 )
                    {
                        Row therow = (lastrow == null ? fancyGridListOfTasks.Rows[0] : lastrow);
                        SelectRow(therow.Index, therow);
                        this.ViewManager.TabCurrent = this;
                    }
                    // In the Today view the list scrolls back to the top, and takes the selection
                    // only when the calendar has no entries.
                    if (this.Properties[strKey] == "Today")
                    {
                        if (this.fancyGridListOfTasks.Rows.Count > 0)
                        {
                            this.fancyGridListOfTasks.ScrollToRow(0);
                        }
                        // Check to see if there is nothing going on in the calendar;
                        if (this.Properties["NumberOfTodayEntries"] != null &&
                            int.Parse(this.Properties["NumberOfTodayEntries"]) == 0)
                        {
                            // No entries, ty to refresh selection.
                            SelectRow(0, this.fancyGridListOfTasks.Rows[0]);
                            // Makes this the current tab once the first task is selected.
                            this.ViewManager.TabCurrent = this;
                        }
                    }
                }
                else if (strKey == "TabIndex".ToLower())
                {
                    //Check if this tab is the new front tab and if it is in Today, 
                    //select the first row.
                    bool thisTab = this.Properties.GetObjValue("TabIndex") == this;
                    // The selection is restored only when this tab comes to the front while the
                    // Today view is shown.
                    bool viewActive = this.Properties["currentview"] == "Today";
                    if (thisTab)
                    {
                        if (viewActive && this.fancyGridListOfTasks.Rows.Count > 0)
                        {
                            Row therow = (lastrow == null ? fancyGridListOfTasks.Rows[0] : lastrow);
                            this.SelectRow(therow.Index, therow);
                            this.ViewManager.TabCurrent = this;
                        }
                    }
                }
            }// Data!=null, Data.task...
            else
            {
                // Without task data, SelectRow publishes a null task and clears the highlight.
                if (strKey == "currentview".ToLower() && this.Properties[strKey] == "Tasks")
                {
                    this.SelectRow(0, null);
                }
                else if (strKey == "NumberOfTodayEntries".ToLower() &&
                    int.Parse(this.Properties["NumberOfTodayEntries"]) == 0)
                {
                    // The calendar's count of zero also publishes a null task here.
                    this.SelectRow(0, null);
                }
            }
           
        }

        /// <summary>
        /// Handle the row clicked event by setting the properties.
        /// </summary>
        /// <param name="row"></param>
        private void fancyGridListOfTasks_RowClicked(FancyGrid grid, int row, Row therow)
        {
            if (this.Data != null && null != this.Data.task 
                && this.Data.task.Length > 0)
            {
                // Rows are built one per task in array order, so the row index picks the task
                // directly.
                this.i_SelectedTask = this.Data.task[row];               
            }
            else
            {
                this.i_SelectedTask = null;
            }

            // A click, unlike SelectRow, also switches the Today layout to tasks.
            Utility.Selection.TodayViewActiveLayout = "Tasks";
            this.Properties.SetObjValue(
                "DetailedInformationSourceObject", this.i_SelectedTask);
            
            if (this.lastrow != null)
            {
                this.lastrow.BackColor = Color.Empty;
            }
            if (therow != null)
            {
                therow.BackColor = HPColors.LightBlue;
            }

            // put the last row as the last, last row.
            this.lastrow = therow;     
            this.fancyGridListOfTasks.Refresh();
        }

        private void SelectRow(int row, Row therow)
        {  
            // Same mapping as a click, but it leaves TodayViewActiveLayout unchanged and scrolls
            // the row into view. A row left from earlier, longer data selects no task.
            if (this.Data != null && null != this.Data.task
                && this.Data.task.Length > row)
            {
                this.i_SelectedTask = this.Data.task[row];
            }
            else
            {
                this.i_SelectedTask = null;
            }

            this.Properties.SetObjValue(
                "DetailedInformationSourceObject", this.i_SelectedTask);

            if (this.lastrow != null)
            {
                this.lastrow.BackColor = Color.Empty;
            }
            if (therow != null)
            {
                therow.BackColor = HPColors.LightBlue;
            }

            // put the last row as the last, last row.
            this.lastrow = therow;
            // An index of -1 still updates the selection but skips scrolling.
            if (row > -1)
            {
                this.fancyGridListOfTasks.ScrollToRow(row);
            }
            this.fancyGridListOfTasks.Refresh();
        }

        public bool KeyPressed(SanitizedInput WhatKey, bool Ctrl, bool Shift)
        {
            if (fancyGridListOfTasks == null || fancyGridListOfTasks.Rows.Count == 0)
            {
                return false;
            }

            if (WhatKey == SanitizedInput.Up ||
                WhatKey == SanitizedInput.Down ||
                WhatKey == SanitizedInput.PageUp ||
                WhatKey == SanitizedInput.PageDown)
            {
                // find the currently selected entry:
                bool selected = false;
                int currentEntry = -1;
                // The row index is counted until the subject cell's Tag matches i_SelectedTask;
                // with no match, the move starts from row 0.
                foreach (Row testRow in fancyGridListOfTasks.Rows)
                {
                    currentEntry++;
                    if (testRow.Cells[2] != null &&
                                testRow.Cells[2].Tag == i_SelectedTask)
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
                    // A page is the number of whole rows that fit in the grid's height, in integer
                    // division.
                    currentEntry -= fancyGridListOfTasks.Height / fancyGridListOfTasks.RowHeight;
                }
                else if (WhatKey == SanitizedInput.PageDown)
                {
                    currentEntry += fancyGridListOfTasks.Height / fancyGridListOfTasks.RowHeight;
                }
                // Clamping keeps the index in range: from row 3 of 5, a 5-row PageDown gives 8,
                // which becomes 4.
                currentEntry = Math.Min(fancyGridListOfTasks.Rows.Count - 1, currentEntry);
                currentEntry = Math.Max(0, currentEntry);
                if (currentEntry > -1 &&
                    fancyGridListOfTasks.Rows.Count > 0)
                {
                    SelectRow(currentEntry, fancyGridListOfTasks.Rows[currentEntry]);
                    fancyGridListOfTasks.ScrollToRow(currentEntry);
                }
            }
            return false;
        }
    }
}
