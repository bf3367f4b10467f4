using System;
using System.Drawing;
using System.Windows.Forms;
using GUI_Controls;
using GUI_Controls.Sizing;
using HPIA_Viewer.XmlInfo;

namespace HPIA_Viewer.Controls
{
    /// <summary>
    /// A control that lists the contacts, one row each, and shows the selected one in the detailed
    /// view.
    /// </summary>
    public class ContactList : BaseUserControl, ISanitizedKeyboardInterface
    {
        private FancyGrid fancyGridListOfContacts;
        private Row lastrow = null;

        /// <summary>
        /// Create a new ContactList object.
        /// </summary>
        public ContactList()
        {
            InitializeComponent();

            // One column: the name, as DetailedView titles the contact.
            this.fancyGridListOfContacts.ColSizes.Clear();
            this.fancyGridListOfContacts.ColSizes.Add(new FlexibleSize("200", "100%", null));
            this.fancyGridListOfContacts.RowBackColors.Clear();
            this.fancyGridListOfContacts.RowBackColors.Add(HPColors.GridAlternatingRow1);
            this.fancyGridListOfContacts.RowBackColors.Add(HPColors.GridAlternatingRow2);
        }

        protected override void PropertyModified(object sender, string strKey, string previous, string current)
        {
            // A null key means a full rebuild. Rows are created one per contact in the loaded order.
            if (strKey == null || strKey == DataConstants.c_strDataKey.ToLower())
            {
                this.fancyGridListOfContacts.Rows.Clear();
                this.lastrow = null;
                if (this.Data != null && this.Data.contact != null)
                {
                    for (int i = 0; i < this.Data.contact.Length; i++)
                    {
                        xmlDataContact contact = this.Data.contact[i];
                        Cell cell = this.fancyGridListOfContacts.SetCell(i, 0,
                            string.IsNullOrEmpty(contact.fullname) ? contact.name : contact.fullname);
                        cell.AutoWrap = false;
                        cell.Tag = contact;
                    }
                }
                this.fancyGridListOfContacts.Refresh();
            }
            else if (strKey == DataConstants.c_strDetailedInformationSourceObject.ToLower())
            {
                // Any other object published as the detail source clears this list's highlight.
                if (lastrow != null && lastrow.Cells[0].Tag != this.Properties.GetObjValue(DataConstants.c_strDetailedInformationSourceObject))
                {
                    lastrow.BackColor = Color.Empty;
                    this.fancyGridListOfContacts.Refresh();
                }
            }
            else if (strKey == LayoutConstants.c_strCurrentView.ToLower() && this.Properties[strKey] == LayoutConstants.c_strContactView)
            {
                // On entering the Contacts view, the last row, or the first row, is reselected so
                // the detail view shows a contact.
                SelectRow(lastrow == null && fancyGridListOfContacts.Rows.Count > 0 ? fancyGridListOfContacts.Rows[0] : lastrow);
                this.ViewManager.TabCurrent = this;
            }
        }

        private void fancyGridListOfContacts_RowClicked(FancyGrid grid, int row, Row therow)
        {
            SelectRow(therow);
        }

        /// <summary>
        /// Highlights the row and publishes its contact; a null row publishes no contact. The row
        /// is highlighted first, so the list sees its own contact come back as the one selected.
        /// </summary>
        private void SelectRow(Row therow)
        {
            if (this.lastrow != null)
            {
                this.lastrow.BackColor = Color.Empty;
            }
            if (therow != null)
            {
                therow.BackColor = HPColors.LightBlue;
                this.fancyGridListOfContacts.ScrollToRow(therow.Index);
            }
            this.lastrow = therow;
            this.Properties.SetObjValue(DataConstants.c_strDetailedInformationSourceObject, therow == null ? null : therow.Cells[0].Tag);
            this.fancyGridListOfContacts.Refresh();
        }

        public bool KeyPressed(SanitizedInput WhatKey, bool Ctrl, bool Shift)
        {
            int rows = fancyGridListOfContacts.Rows.Count;
            // Navigation starts from the selected row, or from row 0 when nothing is selected.
            int currentEntry = lastrow == null ? 0 : lastrow.Index;
            // One page is the number of whole rows that fit in the grid.
            int page = fancyGridListOfContacts.Height / fancyGridListOfContacts.RowHeight;

            if (WhatKey == SanitizedInput.Down)
                currentEntry++;
            else if (WhatKey == SanitizedInput.Up)
                currentEntry--;
            else if (WhatKey == SanitizedInput.PageDown)
                currentEntry += page;
            else if (WhatKey == SanitizedInput.PageUp)
                currentEntry -= page;
            else
                return false;

            if (rows > 0)
            {
                SelectRow(fancyGridListOfContacts.Rows[Math.Max(0, Math.Min(rows - 1, currentEntry))]);
            }
            return false;
        }

        private void InitializeComponent()
        {
            this.fancyGridListOfContacts = new GUI_Controls.FancyGrid();
            this.SuspendLayout();
            // 
            // fancyGridListOfContacts
            // 
            this.fancyGridListOfContacts.BorderColor = HPColors.Grey;
            this.fancyGridListOfContacts.BorderWidth = new System.Windows.Forms.Padding(1);
            this.fancyGridListOfContacts.CellSpacing = new System.Windows.Forms.Padding(0);
            this.fancyGridListOfContacts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fancyGridListOfContacts.DrawEmptyRows = true;
            this.fancyGridListOfContacts.InnerPadding = new System.Windows.Forms.Padding(0);
            this.fancyGridListOfContacts.Name = "fancyGridListOfContacts";
            this.fancyGridListOfContacts.RowHeight = 24;
            this.fancyGridListOfContacts.ShowHeaderRow = false;
            this.fancyGridListOfContacts.ShowScrollBar = true;
            this.fancyGridListOfContacts.RowClicked += new GUI_Controls.FancyGrid.RowEventDelegate(this.fancyGridListOfContacts_RowClicked);
            // 
            // ContactList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.fancyGridListOfContacts);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ContactList";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ResumeLayout(false);
        }
    }
}
