/*
 * Shows a list of emails in a grid with clickable, sortable header cells, keeps one email selected
 * and publishes it to the shared properties under "DetailedInformationSourceObject". New data
 * arrives through PropertyModified, which drops the sorted copy so that LoadData copies and sorts
 * it with SortEmails, then rebuilds headers and rows. Header clicks, the sort combo box and the
 * "EmailSortMethod" property all lead to ChangeSortMethod, which resorts the same list and calls
 * LoadData again. Row clicks and arrow or page keys go through fancyGridEmails_RowClicked, which
 * relies on grid row x showing element x of the sorted list. The selected email, its row and its
 * index are shared state that all these paths keep in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GUI_Controls;
using GUI_Controls.Sizing;
using HPIA_Viewer;
using HPIA_Viewer.XmlInfo;

namespace HPIA_Viewer.Controls
{
    /// <summary>
    /// Grid that displays Email Information
    /// </summary>
    public partial class EmailList : BaseUserControl, ISanitizedKeyboardInterface
    {
        /// <summary>
        /// Used by KeyPressed as the starting point for moves and by the currentview handler to
        /// reselect a row; it indexes both the grid rows and i_listSortedEmails.
        /// </summary>
        private int i_intPrevSelectedIndex = 0;//the last index selected in the grid, or default serialized selected index.
        /// <summary>
        /// Together with i_LastSortOrder this picks the comparison in SortEmails, starting at date
        /// ascending; when it is CC, LoadData adds two columns at the left.
        /// </summary>
        private SortType i_LastSortType = SortType.Date;
        private System.Windows.Forms.SortOrder i_LastSortOrder = System.Windows.Forms.SortOrder.Ascending;
        /// <summary>
        /// Sorted copy of Data.email, or null when it must be rebuilt; its order is the grid's row
        /// order, so row x shows element x.
        /// </summary>
        private List<xmlDataEmail> i_listSortedEmails;
        /// <summary>
        /// The highlighted grid row and the email it shows; when the email is null, LoadData
        /// preselects the last email of the sorted list.
        /// </summary>
        private Row i_SelectedRow;
        private xmlDataEmail i_SelectedEmail;
        /// <summary>
        /// Set while ChangeSortMethod runs, so the nested call raised by its own combo box update
        /// returns at once.
        /// </summary>
        private bool blnChangingSortMethod = false;
        /// <summary>
        /// Bold font of the header cells, kept so the next LoadData can dispose it before making a
        /// new one.
        /// </summary>
        private Font i_fontBold;

        #region Constructor

        /// <summary>
        /// Public constructor.
        /// </summary>
        public EmailList()
        {
            InitializeComponent();

            // The grid's row colours are replaced by exactly these two entries.
            this.fancyGridEmails.RowBackColors.Clear();
            this.fancyGridEmails.RowBackColors.Add(HPColors.GridAlternatingRow1);
            this.fancyGridEmails.RowBackColors.Add(HPColors.GridAlternatingRow2);
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Adds an icon to the grid cell in the specified column that corresponds to the opposite of what the current sort direction is.
        /// </summary>
        /// <param name="Collumn">The column to add the icon on.</param>
        /// <param name="OnlyIfThisSortType"></param>
        private void AddSortOrderIndicator(int Collumn, SortType OnlyIfThisSortType)
        {
            // A null image leaves the cell blank when its column is not the current sort, but the
            // cell is still made and tagged, so clicking it still sorts by that column.
            Image img = null;

            if (i_LastSortType == OnlyIfThisSortType)
            {
                // Ascending shows the ascending icon and descending the descending icon, each
                // taken from entry 0 of its icon array.
                img = i_LastSortOrder == System.Windows.Forms.SortOrder.Ascending ? Utility.GetImage(IconConstants.c_strSortAsc[0]) : Utility.GetImage(IconConstants.c_strSortDesc[0]);
            }

            Cell c = fancyGridEmails.SetCell(-1, Collumn, img);
            c.AutoWrap = false;
            // This tag is what fancyGridEmails_CellClicked writes as the new sort method.
            c.Tag = OnlyIfThisSortType;
        }

        /// <summary>
        /// Loads data from the loaded XmlData object in the underlying fancy grid.
        /// </summary>
        private void LoadData()
        {
            // Layout is held off while every cell is set and released before each Refresh below,
            // including on the early return for missing data.
            fancyGridEmails.SuspendCellLayout = true;
            int intCurColumn = 0;//A counter that counts up the current column, while we process our columns

            // The sorted copy is built only when none exists, as after new data. Later calls reuse
            // the existing list and its current order.
            if (i_listSortedEmails == null)
            {
                // With no data the list stays null; the early return further down keeps the row
                // loop from reading it.
                if (this.Data != null && this.Data.email != null)
                {
                    i_listSortedEmails = new List<xmlDataEmail>();
                    i_listSortedEmails.AddRange(this.Data.email);
                    SortEmails();
                }
            }

            // Rows and column sizes are rebuilt on each call because the CC sort adds two columns
            // at the left.
            fancyGridEmails.Rows.Clear();
            fancyGridEmails.ColSizes.Clear();

            //# Generate Grid Headings
            Cell c;

            // Widths without CC: priority 20, received 70 plus a 20 indicator, from 130 plus 20,
            // subject 10% plus 20, attachment 20 and flag 20, nine columns with indexes 0 to 8;
            // under CC sort a 110 plus 20 pair comes first, making eleven.
            if (i_LastSortType == SortType.CC)
            {
                fancyGridEmails.ColSizes.Add(new FlexibleSize(null, "110", null));
                fancyGridEmails.ColSizes.Add(new FlexibleSize(null, "20", null));
            }
            fancyGridEmails.ColSizes.Add(new FlexibleSize(null, "20", null));
            fancyGridEmails.ColSizes.Add(new FlexibleSize(null, "70", null));
            fancyGridEmails.ColSizes.Add(new FlexibleSize(null, "20", null));
            fancyGridEmails.ColSizes.Add(new FlexibleSize(null, "130", null));
            fancyGridEmails.ColSizes.Add(new FlexibleSize(null, "20", null));
            fancyGridEmails.ColSizes.Add(new FlexibleSize(null, "10%", null));
            fancyGridEmails.ColSizes.Add(new FlexibleSize(null, "20", null));
            fancyGridEmails.ColSizes.Add(new FlexibleSize(null, "20", null));
            fancyGridEmails.ColSizes.Add(new FlexibleSize(null, "20", null));

            ResourceLoader loader = ResourceLoader.GetInstance();

            fancyGridEmails.HeaderRow.Cells.Clear();
            // The previous headers' bold font goes with the cleared header cells.
            if (i_fontBold != null) i_fontBold.Dispose();
            // One font object is shared by every header cell of this build.
            Font fontBold = i_fontBold = new Font(fancyGridEmails.Font, FontStyle.Bold);

            if (i_LastSortType == SortType.CC)
            {
                c = fancyGridEmails.SetCell(-1, intCurColumn++, loader.GetStringValue("CC"));
                c.AutoWrap = false;
                c.Font = fontBold;
                c.Tag = SortType.CC;
                c.ColSpan = 2;
                AddSortOrderIndicator(intCurColumn++, SortType.CC);
            }

            c = fancyGridEmails.SetCell(-1, intCurColumn++, Utility.GetImage(IconConstants.c_strHighPriority[0]));
            c.AutoWrap = false;
            c.ToolTipText = loader.GetStringValue("PRIORITY");
            c.Font = fontBold;
            // Setting the colour through the cell's row colours the whole header row.
            c.Row.BackColor = HPColors.LightGrey;
            c.Tag = SortType.Importance;

            // When the CC column sits before priority, the priority header gets a left border to
            // set it apart; otherwise it is first and has no border.
            if (i_LastSortType == SortType.CC)
            {
                c.BorderColor = HPColors.AlmostWhite;
                c.BorderWidth = new System.Windows.Forms.Padding(1, 0, 0, 0);
            }
            else
            {
                c.BorderWidth = new System.Windows.Forms.Padding(0, 0, 0, 0);
            }

            // Each text header spans its own column and the next, and that next column gets the
            // sort indicator cell, so the column counter moves on by two per text header.
            c = fancyGridEmails.SetCell(-1, intCurColumn++, loader.GetStringValue("RECEIVED"));
            c.AutoWrap = false;
            c.ColSpan = 2;
            c.Font = fontBold;
            c.Tag = SortType.Date;
            AddSortOrderIndicator(intCurColumn++, SortType.Date);
            c.BorderColor = HPColors.AlmostWhite;
            c.BorderWidth = new System.Windows.Forms.Padding(1, 0, 0, 0);

            c = fancyGridEmails.SetCell(-1, intCurColumn++, loader.GetStringValue("FROM"));
            c.AutoWrap = false;
            c.ColSpan = 2;
            c.Font = fontBold;
            c.Tag = SortType.From;
            c.BorderColor = HPColors.AlmostWhite;
            c.BorderWidth = new System.Windows.Forms.Padding(1, 0, 0, 0);
            AddSortOrderIndicator(intCurColumn++, SortType.From);

            c = fancyGridEmails.SetCell(-1, intCurColumn++, loader.GetStringValue("SUBJECT"));
            c.AutoWrap = false;
            c.ColSpan = 2;
            c.Font = fontBold;
            c.Tag = SortType.Subject;
            c.BorderColor = HPColors.AlmostWhite;
            c.BorderWidth = new System.Windows.Forms.Padding(1, 0, 0, 0);
            AddSortOrderIndicator(intCurColumn++, SortType.Subject);

            // The attachment and flag headers are single icon columns named by their tooltip; they
            // use index 1 of their icon arrays, while row cells use index 0.
            c = fancyGridEmails.SetCell(-1, intCurColumn++, Utility.GetImage(IconConstants.c_strAttachment[1]));
            c.AutoWrap = false;
            c.Font = fontBold;
            c.Tag = SortType.Attachment;
            c.ToolTipText = loader.GetStringValue("ATTACHMENT");
            c.BorderColor = HPColors.AlmostWhite;
            c.BorderWidth = new System.Windows.Forms.Padding(1, 0, 0, 0);

            c = fancyGridEmails.SetCell(-1, intCurColumn++, Utility.GetImage(IconConstants.c_strFlag[1]));
            c.AutoWrap = false;
            c.Font = fontBold;
            c.Tag = SortType.Flag;
            c.ToolTipText = loader.GetStringValue("FLAG");
            c.BorderColor = HPColors.AlmostWhite;
            c.BorderWidth = new System.Windows.Forms.Padding(1, 0, 0, 0);

            //# Load Actual Data
            if (this.Data == null || this.Data.email == null)
            {
                // With no data only the headers are shown.
                fancyGridEmails.SuspendCellLayout = false;
                this.fancyGridEmails.Refresh();
                return;
            }

            // With no selection, the last email of the sorted list is picked; under the start
            // sort, date ascending, that is the one with the largest date value.
            if (i_SelectedEmail == null && i_listSortedEmails.Count > 0)
            {
                i_SelectedEmail = i_listSortedEmails[i_listSortedEmails.Count - 1];
            }

            // Stays 0 when the selected email is not found in the list, so the grid then scrolls
            // to the top.
            int rowToScrollTo = 0;

            // Row x of the grid is filled from element x of the sorted list;
            // fancyGridEmails_RowClicked and KeyPressed depend on this match.
            for (int x = 0; x < i_listSortedEmails.Count; x++)
            {
                Image img = null;
                xmlDataEmail email = i_listSortedEmails[x];
                // The column counter restarts for each row and must move in step with the headers:
                // two for each spanned text column, one for each icon column.
                intCurColumn = 0;

                //CC
                if (i_LastSortType == SortType.CC)
                {
                    c = fancyGridEmails.SetCell(x, intCurColumn, Utility.CommaSeparated(email.cc));
                    c.AutoWrap = false;
                    c.Tag = email;
                    c.ColSpan = 2;
                    intCurColumn += 2;
                }

                //Priority
                string strToolTip = string.Empty;

                // Importance is matched against "High" without regard to case; any other value, or
                // null, leaves the cell with no icon and an empty tooltip.
                if (email.importance != null)
                {
                    if (email.importance.ToLower() == "High".ToLower())
                    {
                        img = Utility.GetImage(IconConstants.c_strHighPriority[0]);
                        strToolTip = loader.GetStringValue("HIGH_PRIORITY");
                    }
                    else
                    {
                        img = null;
                    }
                }

                c = fancyGridEmails.SetCell(x, intCurColumn, img);
                c.AutoWrap = false;
                c.Tag = email;
                c.ToolTipText = strToolTip;
                intCurColumn += 1;

                //Date
                string dateString = string.Empty;
                DateTime dtDate = email.dateDateTime;

                // display time only if today; display day of week and time if within past week; display date if more than a week ago
                if (dtDate.Date == DateTime.Today)
                {
                    dateString = Format.ToShortTimeStringWithOptionalAmPm(email.dateDateTime);
                }
                else if (Utility.DateIsFromThisWeek(email.dateDateTime))
                {
                    // DayOfWeek turns into its enum name, so an email from a Tuesday earlier this
                    // week reads as "Tuesday" followed by the short time.
                    dateString = email.dateDateTime.DayOfWeek + " " + Format.ToShortTimeStringWithOptionalAmPm(email.dateDateTime);
                }
                else
                {
                    dateString = Format.ToShortDateString(email.dateDateTime);
                }

                // The date cell has no ColSpan, so advancing by two leaves the indicator column
                // under the Received header blank; From and Subject work the same way.
                c = fancyGridEmails.SetCell(x, intCurColumn, dateString);
                c.AutoWrap = false;
                c.Tag = email;
                intCurColumn += 2;

                //From
                c = fancyGridEmails.SetCell(x, intCurColumn, email.from);
                c.AutoWrap = false;
                c.Tag = email;
                intCurColumn += 2;

                //Subject
                c = fancyGridEmails.SetCell(x, intCurColumn, email.subject);
                c.AutoWrap = false;
                c.Tag = email;
                intCurColumn += 2;

                //Attachments
                if (email.hasAttachments)
                {
                    c = fancyGridEmails.SetCell(x, intCurColumn, Utility.GetImage(IconConstants.c_strAttachment[0]));
                    c.AutoWrap = false;
                    c.ToolTipText = ResourceLoader.GetInstance().GetStringValue("ATTACHMENT");
                }
                else
                {
                    // A row without attachments still gets an empty cell so that every row fills
                    // the same columns.
                    c = fancyGridEmails.SetCell(x, intCurColumn, string.Empty);
                    c.AutoWrap = false;
                    c.ToolTipText = string.Empty;
                }
                intCurColumn += 1;

                //Flag
                if (email.flagStatus == "Marked")
                {
                    // The flag icon appears only for the exact, case-sensitive status "Marked".
                    c = fancyGridEmails.SetCell(x, intCurColumn, Utility.GetImage(IconConstants.c_strFlag[0]));
                    c.AutoWrap = false;
                    c.ToolTipText = ResourceLoader.GetInstance().GetStringValue("FLAG");
                }
                else
                {
                    c = fancyGridEmails.SetCell(x, intCurColumn, string.Empty);
                    c.AutoWrap = false;
                    c.ToolTipText = string.Empty;
                }
                c.Tag = email;
                intCurColumn += 1;

                //If we have no existing selected row, or if we are a selected row, set this as our newly selected object
                if (i_SelectedEmail == null || email == i_SelectedEmail)
                {
                    // c is the flag cell here, so c.Row is the grid row for this email; the sorted
                    // list holds the same objects in a new order, so the selected email is found
                    // again after a resort, then highlighted, published and its index stored.
                    i_SelectedRow = c.Row;
                    i_SelectedEmail = email;

                    i_SelectedRow.BackColor = HPColors.LightBlue;
                    this.Properties.SetObjValue("DetailedInformationSourceObject", email);
                    rowToScrollTo = x;
                    i_intPrevSelectedIndex = x;
                }
            }

            fancyGridEmails.SuspendCellLayout = false;
            this.fancyGridEmails.Refresh();

            // Scrolling is done last, once cell layout has resumed and the grid has been redrawn.
            fancyGridEmails.ScrollToRow(rowToScrollTo);
        }

        /// <summary>
        /// Sorts the emails according to the current sort type.
        /// </summary>
        private void SortEmails()
        {
            // Calling this before the list exists does nothing.
            if (i_listSortedEmails == null)
            {
                return;
            }

            Comparison<xmlDataEmail> comparison;

            // Each sort type has an ascending comparison and a descending one that negates it.
            if (i_LastSortOrder == System.Windows.Forms.SortOrder.Ascending)
            {
                switch (i_LastSortType)
                {
                    case SortType.Date:
                        comparison = CompareByDateAsc;
                        break;
                    case SortType.Importance:
                        comparison = CompareByImportanceAsc;
                        break;
                    case SortType.Attachment:
                        comparison = CompareByAttachmentAsc;
                        break;
                    case SortType.CC:
                        comparison = CompareByCCAsc;
                        break;
                    case SortType.Subject:
                        comparison = CompareBySubjectAsc;
                        break;
                    case SortType.From:
                        comparison = CompareByFromAsc;
                        break;
                    case SortType.Flag:
                        comparison = CompareByFlagAsc;
                        break;
                    default:
                        // Any SortType value other than these seven throws, for example a number
                        // cast from the combo box index or the property that matches no case.
                        throw new Exception("Unknown Email Sort Type");
                }
            }
            else
            {
                switch (i_LastSortType)
                {
                    case SortType.Date:
                        comparison = CompareByDateDesc;
                        break;
                    case SortType.Importance:
                        comparison = CompareByImportanceDesc;
                        break;
                    case SortType.Attachment:
                        comparison = CompareByAttachmentDesc;
                        break;
                    case SortType.CC:
                        comparison = CompareByCCDesc;
                        break;
                    case SortType.Subject:
                        comparison = CompareBySubjectDesc;
                        break;
                    case SortType.From:
                        comparison = CompareByFromDesc;
                        break;
                    case SortType.Flag:
                        comparison = CompareByFlagDesc;
                        break;
                    default:
                        throw new Exception("Unknown Email Sort Type");
                }
            }

            // List.Sort is not stable, so emails with equal keys can change places between sorts.
            i_listSortedEmails.Sort(comparison);
        }

        /// <summary>
        /// Checks null wrt items to quickly secure a comparison result wrt them.
        /// </summary>
        /// <param name="A"></param>
        /// <param name="B"></param>
        /// <returns>
        /// -1:
        /// A is null but B is not.
        /// 
        /// 0:
        /// A is null and B is null.
        /// 
        /// 1:
        /// A is not null but B is null.
        /// 
        /// 2:
        /// Items are both not null or you do not care about making a comparison based on whether they are null.
        /// </returns>
        private int NullCheck(object A, object B)
        {
            // The value 2 means both are present, and callers compare contents only then;
            // returning -1 for a null A puts nulls first in ascending order, and the descending
            // comparisons negate this, putting them last.
            if (A == null && B != null)
            {
                return -1;
            }
            if (A != null && B == null)
            {
                return 1;
            }
            if (A == null && B == null)
            {
                return 0;
            }
            return 2;
        }

        #endregion

        #region Sorting

        #region Ascending

        /// <summary>
        /// Emails are checked first, then subjects, and string CompareTo uses the current culture;
        /// for example a null subject against "apple" gives -1, so the null subject sorts first.
        /// </summary>
        private int CompareBySubjectAsc(xmlDataEmail A, xmlDataEmail B)
        {
            int compareResult = NullCheck(A, B);
            if (compareResult != 2)
            {
                return compareResult;
            }
            compareResult = NullCheck(A.subject, B.subject);
            if (compareResult != 2)
            {
                return compareResult;
            }

            return (A.subject.CompareTo(B.subject));
        }

        /// <summary>
        /// Compares the date field, not the dateDateTime value that LoadData shows.
        /// </summary>
        private int CompareByDateAsc(xmlDataEmail A, xmlDataEmail B)
        {
            int compareResult = NullCheck(A, B);
            if (compareResult != 2)
            {
                return compareResult;
            }
            return (A.date.CompareTo(B.date));
        }

        /// <summary>
        /// false sorts before true, so ascending puts emails without attachments first.
        /// </summary>
        private int CompareByAttachmentAsc(xmlDataEmail A, xmlDataEmail B)
        {
            int compareResult = NullCheck(A, B);
            if (compareResult != 2)
            {
                return compareResult;
            }
            return (A.hasAttachments.CompareTo(B.hasAttachments));
        }

        /// <summary>
        /// CC lists are compared as the same comma-separated text that LoadData shows in the CC
        /// column, so the first address decides most orderings.
        /// </summary>
        private int CompareByCCAsc(xmlDataEmail A, xmlDataEmail B)
        {
            int compareResult = NullCheck(A, B);
            if (compareResult != 2)
            {
                return compareResult;
            }
            compareResult = NullCheck(A.cc, B.cc);
            if (compareResult != 2)
            {
                return compareResult;
            }

            return (Utility.CommaSeparated(A.cc).CompareTo(Utility.CommaSeparated(B.cc)));
        }

        /// <summary>
        /// Orders by each email's ImportanceValue.
        /// </summary>
        private int CompareByImportanceAsc(xmlDataEmail A, xmlDataEmail B)
        {
            return (A.ImportanceValue.CompareTo(B.ImportanceValue));
        }

        private int CompareByFromAsc(xmlDataEmail A, xmlDataEmail B)
        {
            int compareResult = NullCheck(A, B);
            if (compareResult != 2)
            {
                return compareResult;
            }
            compareResult = NullCheck(A.from, B.from);
            if (compareResult != 2)
            {
                return compareResult;
            }

            return (A.from.CompareTo(B.from));
        }

        /// <summary>
        /// Flag status values are compared as text, with a null status sorting before any value.
        /// </summary>
        private int CompareByFlagAsc(xmlDataEmail A, xmlDataEmail B)
        {
            int compareResult = NullCheck(A, B);
            if (compareResult != 2)
            {
                return compareResult;
            }
            compareResult = NullCheck(A.flagStatus, B.flagStatus);
            if (compareResult != 2)
            {
                return compareResult;
            }

            return (A.flagStatus.CompareTo(B.flagStatus));
        }
        #endregion

        #region Descending

        /// <summary>
        /// Each descending form negates the ascending result, so 1 becomes -1, -1 becomes 1 and 0
        /// stays 0.
        /// </summary>
        private int CompareBySubjectDesc(xmlDataEmail A, xmlDataEmail B)
        {
            return -1 * CompareBySubjectAsc(A, B);
        }

        private int CompareByDateDesc(xmlDataEmail A, xmlDataEmail B)
        {
            return -1 * CompareByDateAsc(A, B);
        }

        private int CompareByAttachmentDesc(xmlDataEmail A, xmlDataEmail B)
        {
            return -1 * CompareByAttachmentAsc(A, B);
        }

        private int CompareByCCDesc(xmlDataEmail A, xmlDataEmail B)
        {
            return -1 * CompareByCCAsc(A, B);
        }

        private int CompareByImportanceDesc(xmlDataEmail A, xmlDataEmail B)
        {
            return -1 * CompareByImportanceAsc(A, B);
        }

        private int CompareByFromDesc(xmlDataEmail A, xmlDataEmail B)
        {
            return -1 * CompareByFromAsc(A, B);
        }

        private int CompareByFlagDesc(xmlDataEmail A, xmlDataEmail B)
        {
            return -1 * CompareByFlagAsc(A, B);
        }

        #endregion

        #endregion

        #region Event Management

        #region XML File Data

        /// <summary>
        /// Change the sort method when the drop-down is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxSortOptions_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // The cast requires the combo box items to be in the order of the numeric values of
            // SortType.
            SortType newSortType = (SortType)comboBoxSortOptions.SelectedIndex;
            ChangeSortMethod(newSortType);
        }

        private void ChangeSortMethod(SortType newSortType)
        {
            // A nested call, such as the one raised when this method sets SelectedIndex below,
            // returns here without changing anything.
            if (blnChangingSortMethod)
            {
                return;
            }

            lock (this)
            {
                if (!blnChangingSortMethod)
                {
                    blnChangingSortMethod = true;

                    // verify combo box is correct; if events are occurring rapidly, can start to get out of sync.
                    try
                    {
                        // Brings the combo box in line with the requested type; any exception is
                        // ignored so the sort still goes ahead.
                        if (!newSortType.Equals(comboBoxSortOptions.SelectedItem))
                        {
                            comboBoxSortOptions.SelectedIndex = (int)newSortType;
                            comboBoxSortOptions.Refresh();
                        }
                    }
                    catch (Exception)
                    {
                    }

                    // A new type keeps the current direction, and choosing the current type again
                    // flips it; for example from Date ascending, Date again gives Date descending,
                    // and then From gives From descending.
                    if (i_LastSortType != newSortType)
                    {
                        i_LastSortType = newSortType;
                        if (i_listSortedEmails != null)
                        {
                            SortEmails();
                        }
                    }
                    else
                    {
                        i_LastSortOrder = (i_LastSortOrder == System.Windows.Forms.SortOrder.Ascending ? System.Windows.Forms.SortOrder.Descending : System.Windows.Forms.SortOrder.Ascending);
                        SortEmails();
                    }

                    // LoadData runs after every change because the headers, sort indicators and CC
                    // columns depend on the sort type.
                    LoadData();

                    blnChangingSortMethod = false;
                }
            }
        }

        /// <summary>
        /// When things change, we do a greate deal of things depending on what has changed.
        /// </summary>
        /// <param name="sender">pointer to the object.</param>
        /// <param name="strKey">Property that had its value changed.</param>
        /// <param name="previous">the previous value</param>
        /// <param name="current">the current value</param>
        protected override void PropertyModified(Object sender, String strKey, String previous, String current)
        {
            // Keys are compared in lower case, and a null key is handled like a data change.
            if (strKey == null || strKey == "Data".ToLower())
            {
                // New data is sorted afresh.
                i_listSortedEmails = null;
                LoadData();
            }
            else if (strKey == "DetailedInformationSourceObject".ToLower())
            {
                // index changed in circles view
                if (this.i_SelectedEmail != this.Properties.GetObjValue("DetailedInformationSourceObject"))
                {
                    // When another view has selected a different object, the highlight is removed
                    // and the selection cleared, so the next LoadData preselects a default email
                    // again.
                    if (this.i_SelectedRow != null)
                    {
                        this.i_SelectedRow.BackColor = Color.Empty;
                        this.i_SelectedRow = null;
                        this.fancyGridEmails.Refresh();
                    }
                    this.i_SelectedEmail = null;
                }
            }
            else if (strKey == "currentview".ToLower())
            {
                this.fancyGridEmails.ClearToolTip();
                if (current == "Email")
                {
                    // Returning to the Email view clears the selection and clicks the row at the
                    // last stored index, which republishes that email; if the grid now has fewer
                    // rows than that index, nothing is selected.
                    this.i_SelectedEmail = null;
                    this.i_SelectedRow = null;
                    this.ViewManager.TabCurrent = this;
                    if (this.fancyGridEmails.Rows.Count > this.i_intPrevSelectedIndex)
                    {
                        fancyGridEmails_RowClicked(this.fancyGridEmails, this.i_intPrevSelectedIndex, this.fancyGridEmails.Rows[this.i_intPrevSelectedIndex]);
                    }
                }
            }
            else if (strKey == "EmailSortMethod".ToLower())
            {
                // The stored value must be a SortType; header clicks write one taken from the
                // cell's Tag.
                ChangeSortMethod((SortType)this.Properties.GetObjValue("EmailSortMethod"));
            }
        }

        private void fancyGridEmails_CellClicked(FancyGrid grid, int row, int column, Cell thecell)
        {
            // Row -1 is the header row, matching the SetCell(-1, ...) calls in LoadData.
            if (row == -1)
            {
                if (thecell != null && thecell.Tag != null)
                {
                    // Header cells carry their SortType in Tag. Writing the property raises
                    // PropertyModified, which routes to ChangeSortMethod. A sort-indicator cell is
                    // tagged with the sort type of its column, so clicking one sorts by that column,
                    // or toggles the direction when it is already the sort.
                    this.Properties.SetObjValue("EmailSortMethod", thecell.Tag);
                }
            }
        }

        private void fancyGridEmails_RowClicked(FancyGrid grid, int row, Row therow)
        {
            // Header clicks, with row -1, are ignored here and handled by
            // fancyGridEmails_CellClicked.
            if (row > -1)
            {
                if (this.i_SelectedRow != null)
                {
                    // The old highlight is removed before the new one is set, so only one row is
                    // coloured.
                    this.i_SelectedRow.BackColor = Color.Empty;
                }
                i_SelectedRow = grid.Rows[row];
                i_SelectedRow.BackColor = HPColors.LightBlue;

                // The grid row index picks the email straight from the sorted list, which holds
                // because LoadData filled row x from element x.
                i_SelectedEmail = i_listSortedEmails[row];
                this.Properties.SetObjValue("DetailedInformationSourceObject", i_SelectedEmail);
                // Stored so that KeyPressed and the currentview handler start from this row.
                i_intPrevSelectedIndex = row;
                this.fancyGridEmails.Refresh();
            }
        }

        public bool KeyPressed(SanitizedInput WhatKey, bool Ctrl, bool Shift)
        {
            // With no rows there is nothing to move to; this also keeps the clamping below from
            // giving -1.
            if (this.fancyGridEmails == null || this.fancyGridEmails.Rows.Count == 0)
            {
                return false;
            }

            if (WhatKey == SanitizedInput.Down || WhatKey == SanitizedInput.Up || WhatKey == SanitizedInput.PageDown || WhatKey == SanitizedInput.PageUp)
            {
                int newSelectedRow = i_intPrevSelectedIndex;
                if (WhatKey == SanitizedInput.Up)
                {
                    newSelectedRow--;
                }
                else if (WhatKey == SanitizedInput.Down)
                {
                    newSelectedRow++;
                }
                else if (WhatKey == SanitizedInput.PageUp)
                {
                    // A page is the number of whole rows that fit the grid's height; for example a
                    // height of 213 and a row height of 24 give 8 rows.
                    newSelectedRow -= this.fancyGridEmails.Height / this.fancyGridEmails.RowHeight;
                }
                else if (WhatKey == SanitizedInput.PageDown)
                {
                    newSelectedRow += this.fancyGridEmails.Height / this.fancyGridEmails.RowHeight;
                }

                // Clamping keeps the index within 0 to Rows.Count - 1, so Up on row 0 stays on row
                // 0 and PageDown near the end stops at the last row.
                newSelectedRow = Math.Max(0, newSelectedRow);
                newSelectedRow = Math.Min(this.fancyGridEmails.Rows.Count - 1, newSelectedRow);

                // Going through the click handler highlights the row, publishes the email and
                // stores the new index, just as a mouse click does.
                fancyGridEmails_RowClicked(this.fancyGridEmails, newSelectedRow, this.fancyGridEmails.Rows[newSelectedRow]);
                this.fancyGridEmails.ScrollToRow(newSelectedRow);
            }

            return false;//causes input key to go to the next level, not be trapped here.
        }

        #endregion

        #endregion
    }
}
