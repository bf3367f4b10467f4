/*
 * Shows the details of one selected item, which may be a calendar entry, a task or a contact, and
 * lets the keyboard scroll them. A change to the "DetailedInformationSourceObject" property
 * reaches PropertyModified, which hides every child of the entry panel and then passes the object
 * to the ShowDetails overload for its exact type. Entries and tasks fill panelEntry, and contacts
 * fill panelContact. Each overload makes visible only the fields that got text, rebuilds the icon
 * strip where it applies, and restores docking order with FixZOrdering. Scrolling keeps one
 * position that is applied to both panels.
 */
#region Using
using GUI_Controls;
using System;
using System.Windows.Forms;
using System.Drawing;
using HPIA_Viewer.XmlInfo;
#endregion

namespace HPIA_Viewer.Controls
{
    /// <summary>
    /// The header label docks across the top, and the two content panels share the area below it.
    /// Only one of the two content panels is made visible at a time.
    /// </summary>
    public class DetailedView : BaseUserControl, ISanitizedKeyboardInterface
    {
        #region Controls
        private GUI_Controls.FancyLabel fancyLabelDetailedInformation;
        private GUI_Controls.MultiLineLabel multiLineLabelBody;
        private GUI_Controls.MultiLineLabel labelTitle;
        private GUI_Controls.MultiLineLabel labelCompany;
        private GUI_Controls.MultiLineLabel labelName;
        private GUI_Controls.MultilineLabeledField multilineLabeledFieldNotes;
        private GUI_Controls.MultilineLabeledField multilineLabeledFieldHomeAddress;
        private GUI_Controls.MultilineLabeledField multilineLabeledFieldHomePhoneNumber;
        private MultilineLabeledField multilineLabeledFieldFax;
        private MultilineLabeledField multilineLabeledFieldPager;
        private MultilineLabeledField multilineLabeledFieldCell;
        private MultilineLabeledField multilineLabeledFieldAddress;
        private MultilineLabeledField multilineLabeledFieldEmail;
        private MultilineLabeledField multilineLabeledFieldOfficeNumber;
        /// <summary>
        /// A 20-pixel gap docked between the name, company and title labels and the phone fields.
        /// It is shown only when at least one phone or fax number is present.
        /// </summary>
        private Panel panelSpacer;
        private MultilineLabeledField multilineLabeledFieldOrganizers;
        private MultilineLabeledField multilineLabeledFieldAttendees;
        private MultilineLabeledField multilineLabeledFieldAttendeesOptional;
        private MultiLineLabel multiLineLabelSubject;
        private MultiLineLabel multiLineLabelTime;
        private MultilineLabeledField multilineLabeledFieldLocation;
        private MultilineLabeledField multilineLabeledFieldHomeFax;
        private MultiLineLabel multiLineLabelMembers;
        private MultilineLabeledField multilineLabeledFieldMembers;
        #endregion

        #region Panels
        private Panel panelEntry;
        private Panel panelContact;
        /// <summary>
        /// A 25-pixel strip docked to the right inside panelEntry. It holds the picture boxes built
        /// for the current entry or task, stacked with Dock Top.
        /// </summary>
        private Panel panelIcons;
        /// <summary>
        /// Each of these is a 20-pixel top-docked gap. It is shown only when the group of fields
        /// that follows it has something to show, so empty groups leave no blank space.
        /// </summary>
        private Panel pnlAfterAdresses;
        private Panel pnlAfterBody;
        private Panel pnlAfterPhones;
        private Panel pnlAfterSubject;
        #endregion

        /// <summary>
        /// Set to the object read from the property on every selection change.
        /// </summary>
        private object i_LastSelected = null;
        /// <summary>
        /// One ToolTip is shared by all icons. DisposeIcons clears each icon's tip before the icon
        /// is disposed.
        /// </summary>
        private ToolTip i_IconToolTip = new ToolTip();
        /// <summary>
        /// Vertical scroll offset in pixels, counted from the top of the shown panel. Only
        /// KeyPressed changes it, so it carries over from one selection to the next.
        /// </summary>
        private int i_intScrollPos = 0;

        /// <summary>
        /// InitResourceString runs after InitializeComponent because the fields it labels must
        /// exist. It also runs before any field is passed to a linker, so the localized labels are
        /// in place first.
        /// </summary>
        public DetailedView()
        {
            InitializeComponent();
            // The contact fields form one linker group, and the meeting fields (location,
            // organizer, attendees) form a second, separate group.
            LabelWidthLinker l = new LabelWidthLinker();
            InitResourceString();
            l.Link(multilineLabeledFieldAddress);
            l.Link(multilineLabeledFieldCell);
            l.Link(multilineLabeledFieldEmail);
            l.Link(multilineLabeledFieldFax);
            l.Link(multilineLabeledFieldHomeAddress);
            l.Link(multilineLabeledFieldHomePhoneNumber);
            l.Link(multilineLabeledFieldNotes);
            l.Link(multilineLabeledFieldOfficeNumber);
            l.Link(multilineLabeledFieldPager);
            l.Link(multilineLabeledFieldHomeFax);
            l.Link(multilineLabeledFieldMembers);
            l.Reset();
            l = new LabelWidthLinker();
            l.Link(multilineLabeledFieldLocation);
            l.Link(multilineLabeledFieldOrganizers);
            l.Link(multilineLabeledFieldAttendees);
            l.Link(multilineLabeledFieldAttendeesOptional);
            l.Reset();
        }

        #region BaseUserControl Overrides

        /// <summary>
        /// A null key is treated as a change to every property. The key being compared is lower
        /// case, so the match depends on keys arriving lower-cased.
        /// </summary>
        protected override void PropertyModified(object sender, string strKey, string previous, string current)
        {
            if (strKey == null || strKey == "DetailedInformationSourceObject".ToLower())
            {
                // Layout is suspended across the hide-then-show pass, so the intermediate
                // all-hidden state is never laid out.
                SuspendLayout();
                object selected = Properties.GetObjValue("DetailedInformationSourceObject");
                i_LastSelected = selected;
                // Only panelEntry's children are reset here. The contact overload sets the
                // visibility of each of its own fields itself.
                foreach (Control c in panelEntry.Controls)
                {
                    c.Visible = false;
                }
                panelIcons.Visible = false;
                // Both panels get Fill, overriding the Left dock that panelContact has in the
                // designer. Whichever panel is visible takes the whole area below the header.
                panelContact.Dock = DockStyle.Fill;
                panelEntry.Dock = DockStyle.Fill;
                if (selected != null)
                {
                    // The exact type is compared, not assignability, so an instance of a derived
                    // class matches no branch. In that case only the hiding above takes effect.
                    Type type = selected.GetType();
                    if(type == typeof(xmlDataEntry))
                    {
                        ShowDetails((xmlDataEntry)selected);
                    }
                    else if (type == typeof(xmlDataTask))
                    {
                        ShowDetails((xmlDataTask)selected);
                    }
                    else if (type == typeof(xmlDataContact))
                    {
                        ShowDetails((xmlDataContact)selected);
                    }
                }
                else
                {
                    pnlAfterSubject.Visible = false;
                    panelEntry.Visible = false;
                    panelContact.Visible = false;
                }
                ResumeLayout();
            }
        }
        #endregion

        /// <summary>
        /// Whitespace-only text also counts as empty. For example, "  " trims to "" and returns
        /// true, which keeps a field holding only spaces hidden.
        /// </summary>
        private bool StringIsNullOrEmpty(string strTest)
        {
            return (strTest == null || string.Empty.Equals(strTest.Trim()));
        }

        /// <summary>
        /// Docked controls are laid out from the back of the z-order forward. Sending the header to
        /// the back last makes it dock first and claim the top strip. Sending panelIcons to the
        /// back makes it claim the right edge of panelEntry before the top-docked fields.
        /// </summary>
        private void FixZOrdering()
        {
            panelIcons.SendToBack();
            fancyLabelDetailedInformation.SendToBack();
        }

        /// <summary>
        /// Releases the icons of the previous item, with their tooltips.
        /// </summary>
        private void DisposeIcons()
        {
            // The icons are copied out first because disposing a control removes it from its
            // parent's collection. Enumerating the live collection while that happens would change
            // it mid-loop.
            Control[] icons = new Control[panelIcons.Controls.Count];
            panelIcons.Controls.CopyTo(icons, 0);
            foreach (Control icon in icons)
            {
                i_IconToolTip.SetToolTip(icon, null);
                icon.Dispose();
            }
        }

        /// <summary>
        /// panelEntry is hidden and suspended while its children change, then shown at the end with
        /// panelContact hidden. Three conditions can each add an icon: recurring, any attendees,
        /// and a non-zero priority.
        /// </summary>
        private void ShowDetails(xmlDataEntry entry)
        {
            panelEntry.Visible = false;
            panelEntry.SuspendLayout();
            DisposeIcons();
            panelIcons.Controls.Clear();
            if (entry.recurring)
            {
                PictureBox icon = new PictureBox();
                icon.SizeMode = PictureBoxSizeMode.CenterImage;
                icon.Dock = DockStyle.Top;
                icon.Image = Utility.GetImage(IconConstants.c_strRecurring[1]);
                if (icon.Image != null)
                {
                    // The box is sized to its image only when an image was found. Otherwise it
                    // keeps the default size of a new PictureBox.
                    icon.Height = icon.Image.Height;
                    icon.Width = icon.Image.Width;
                }
                i_IconToolTip.SetToolTip(icon, ResourceLoader.GetFormattedString("RECURRING_EVENT"));
                panelIcons.Controls.Add(icon);
                panelIcons.Visible = true;
            }
            // A meeting is any entry with at least one required or optional attendee. Null arrays
            // and empty arrays are both treated as none.
            if ((entry.optionalAttendees != null && entry.optionalAttendees.Length > 0) || (entry.requiredAttendees != null && entry.requiredAttendees.Length > 0))
            {
                PictureBox icon = new PictureBox();
                icon.SizeMode = PictureBoxSizeMode.CenterImage;
                icon.Dock = DockStyle.Top;
                icon.Image = Utility.GetImage(IconConstants.c_strMeeting[1]);
                if (icon.Image != null)
                {
                    icon.Height = icon.Image.Height;
                    icon.Width = icon.Image.Width;
                }
                i_IconToolTip.SetToolTip(icon, ResourceLoader.GetFormattedString("MEETING"));
                panelIcons.Controls.Add(icon);
                panelIcons.Visible = true;
            }

            if (entry.PriorityValue != 0)
            {
                PictureBox icon = new PictureBox();
                icon.SizeMode = PictureBoxSizeMode.CenterImage;
                icon.Dock = DockStyle.Top;
                // A positive value gets the high-priority image and tooltip. Any other non-zero
                // value adds a box with no image and no tooltip.
                if (entry.PriorityValue > 0)
                {
                    icon.Image = Utility.GetImage(IconConstants.c_strHighPriority[1]);
                    i_IconToolTip.SetToolTip(icon, ResourceLoader.GetFormattedString("HIGH_PRIORITY"));
                }
                if (icon.Image != null)
                {
                    icon.Height = icon.Image.Height;
                    icon.Width = icon.Image.Width;
                }
                panelIcons.Controls.Add(icon);
                panelIcons.Visible = true;
            }
            // The reference day is the current time when no date is selected or the current view
            // is "Today". Otherwise it is the selected date, which DisplayTimeRange receives along
            // with the two times.
            DateTime today = DateTime.MinValue;
            object oDate = Properties.GetObjValue("SelectedDate");
            if (oDate == null || Properties["currentview"] == "Today")
            {
                today = DateTime.Now;
            }
            else
            {
                today = (DateTime)oDate;
            }
            string strDurationTimeRange = "";
            // With only one end of the range known, just that time is shown. With neither known,
            // the text stays empty and the time label stays hidden.
            if (entry.startTimeSpecified && entry.endTimeSpecified)
            {
                strDurationTimeRange = DisplayTimeRange(entry.startDateTime, entry.endDateTime, today);
            }
            else if (entry.startTimeSpecified)
            {
                strDurationTimeRange += Format.ToShortTimeStringWithOptionalAmPm(entry.startDateTime);
            }
            else if (entry.endTimeSpecified)
            {
                strDurationTimeRange += Format.ToShortTimeStringWithOptionalAmPm(entry.endDateTime);
            }
            multiLineLabelTime.Text = strDurationTimeRange;

            multiLineLabelSubject.Text = entry.subject;
            multilineLabeledFieldLocation.Text = entry.location;
            // The gap after the subject is shown for every entry, even one with an empty subject.
            pnlAfterSubject.Visible = true;
            multiLineLabelBody.Text = entry.body;

            multilineLabeledFieldOrganizers.Text = entry.organizer;
            multilineLabeledFieldAttendees.Text = Utility.CommaSeparated(entry.requiredAttendees);
            multilineLabeledFieldAttendeesOptional.Text = Utility.CommaSeparated(entry.optionalAttendees);
            // Both attendee rows are shown together when either one has text, so an empty row can
            // appear next to a filled one.
            if (!StringIsNullOrEmpty(multilineLabeledFieldAttendeesOptional.Text) || !StringIsNullOrEmpty(multilineLabeledFieldAttendees.Text))
            {
                multilineLabeledFieldAttendeesOptional.Visible = true;
                multilineLabeledFieldAttendees.Visible = true;
            }
            if (!StringIsNullOrEmpty(multilineLabeledFieldOrganizers.Text))
            {
                multilineLabeledFieldOrganizers.Visible = true;
            }
            if (!StringIsNullOrEmpty(multiLineLabelBody.Text))
            {
                multiLineLabelBody.Visible = true;
            }
            if (!StringIsNullOrEmpty(multilineLabeledFieldLocation.Text))
            {
                multilineLabeledFieldLocation.Visible = true;
            }
            if (!StringIsNullOrEmpty(multiLineLabelSubject.Text))
            {
                multiLineLabelSubject.Visible = true;
            }
            if (!StringIsNullOrEmpty(multiLineLabelTime.Text))
            {
                multiLineLabelTime.Visible = true;
            }
            panelEntry.ResumeLayout();
            panelEntry.Visible = true;
            panelContact.Visible = false;
            FixZOrdering();
        }

        /// <summary>
        /// This follows the same pattern as the entry overload. It adds at most one icon, shows the
        /// status and due date when present, and shows the body gap only when there is a body.
        /// </summary>
        private void ShowDetails(xmlDataTask task)
        {
            panelEntry.Visible = false;
            panelEntry.SuspendLayout();
            DisposeIcons();
            panelIcons.Controls.Clear();
            // Any non-null priority adds an icon box. Only "high", compared case-insensitively,
            // gives that box an image and a tooltip.
            if (task.priority != null)
            {
                PictureBox icon = new PictureBox();
                icon.SizeMode = PictureBoxSizeMode.CenterImage;
                icon.Dock = DockStyle.Top;
                if (task.priority.ToLower() == "High".ToLower())
                {
                    icon.Image = Utility.GetImage(IconConstants.c_strHighPriority[1]);
                    i_IconToolTip.SetToolTip(icon, ResourceLoader.GetFormattedString("HIGH_PRIORITY"));
                }
                if (icon.Image != null)
                {
                    icon.Height = icon.Image.Height;
                    icon.Width = icon.Image.Width;
                }
                panelIcons.Controls.Add(icon);
                panelIcons.Visible = true;
            }

            if (!StringIsNullOrEmpty(task.status))
            {
                multilineLabeledFieldStatus.Text = task.status;
                multilineLabeledFieldStatus.Visible = true;
            }
            if (!StringIsNullOrEmpty(task.body))
            {
                pnlAfterBody.Visible = true;
                multiLineLabelBody.Text = task.body;
                multiLineLabelBody.Visible = true;
            }
            else
            {
                pnlAfterBody.Visible = false;
            }
            // The due date is read unconditionally but used only when dueDateSpecified is set. It
            // is displayed with Format.ToLongDateString.
            DateTime DueDate = task.DueDate_DateTime;
            if (task.dueDateSpecified)
            {
                multiLineLabelTime.Text = Format.ToLongDateString(DueDate);
                multiLineLabelTime.Visible = true;
            }

            multiLineLabelSubject.Text = task.subject;
            pnlAfterSubject.Visible = true;
            if (!StringIsNullOrEmpty(task.subject))
            {
                multiLineLabelSubject.Visible = true;
            }
            panelEntry.ResumeLayout();
            panelEntry.Visible = true;
            panelContact.Visible = false;
            FixZOrdering();
        }

        /// <summary>
        /// Every contact field is assigned and then given an explicit visibility. No hiding pass
        /// covers panelContact, so each visibility has to be set here or a previous contact's value
        /// would remain.
        /// </summary>
        private void ShowDetails(xmlDataContact contact)
        {
            panelContact.Visible = false;
            panelContact.SuspendLayout();
            labelName.Text = contact.fullname;
            // When the full name is empty, the short name is used instead.
            if (labelName.Text.Length == 0)
            {
                labelName.Text = contact.name;
            }
            labelCompany.Text = contact.companyName;
            labelTitle.Text = contact.title;
            multilineLabeledFieldAddress.Text = contact.businessAddress;
            multilineLabeledFieldCell.Text = contact.mobileNumber;
            multilineLabeledFieldEmail.Text = contact.email;
            multilineLabeledFieldFax.Text = contact.businessFax;
            multilineLabeledFieldHomeFax.Text = contact.homeFax;
            multilineLabeledFieldHomeAddress.Text = contact.homeAddress;
            multilineLabeledFieldHomePhoneNumber.Text = contact.homeNumber;
            multilineLabeledFieldNotes.Text = contact.notes;
            multilineLabeledFieldOfficeNumber.Text = contact.businessNumber;
            multilineLabeledFieldPager.Text = contact.pagerNumber;
            // The member list is built by appending each address followed by "; ". For example,
            // ["a", "b"] gives "a; b; ". No addresses leaves the text empty, which hides both
            // member rows and removes them from the gap tests below.
            multiLineLabelMembers.Text = "";
            if (contact.addresses != null && contact.addresses.Length > 0)
            {
                for (int i = 0; i < contact.addresses.Length; i++)
                {
                    multiLineLabelMembers.Text += contact.addresses[i] + "; ";
                }
            }

            // Visibility is tested on the label's own text here, not on contact.fullname, so a
            // name supplied only through the fallback still shows.
            labelName.Visible = !StringIsNullOrEmpty(labelName.Text);
            labelTitle.Visible = !StringIsNullOrEmpty(contact.title);
            labelCompany.Visible = !StringIsNullOrEmpty(contact.companyName);

            // The gap above the phone fields appears when any of the six phone or fax numbers is
            // present.
            panelSpacer.Visible = !StringIsNullOrEmpty(contact.homeFax) || !StringIsNullOrEmpty(contact.businessFax)
                || !StringIsNullOrEmpty(contact.pagerNumber) || !StringIsNullOrEmpty(contact.mobileNumber)
                || !StringIsNullOrEmpty(contact.homeNumber) || !StringIsNullOrEmpty(contact.businessNumber);
            multilineLabeledFieldHomeFax.Visible = !StringIsNullOrEmpty(contact.homeFax);
            multilineLabeledFieldFax.Visible = !StringIsNullOrEmpty(contact.businessFax);
            multilineLabeledFieldPager.Visible = !StringIsNullOrEmpty(contact.pagerNumber);
            multilineLabeledFieldCell.Visible = !StringIsNullOrEmpty(contact.mobileNumber);
            multilineLabeledFieldHomePhoneNumber.Visible = !StringIsNullOrEmpty(contact.homeNumber);
            multilineLabeledFieldOfficeNumber.Visible = !StringIsNullOrEmpty(contact.businessNumber);

            // Each gap appears only when the group that follows it has content: addresses after
            // the phones, email or members after the addresses, and notes or members after the
            // email.
            pnlAfterPhones.Visible = !StringIsNullOrEmpty(contact.homeAddress) || !StringIsNullOrEmpty(contact.businessAddress);
            multilineLabeledFieldHomeAddress.Visible = !StringIsNullOrEmpty(contact.homeAddress);
            multilineLabeledFieldAddress.Visible = !StringIsNullOrEmpty(contact.businessAddress);

            pnlAfterAdresses.Visible = !StringIsNullOrEmpty(contact.email) || !StringIsNullOrEmpty(multiLineLabelMembers.Text);
            multilineLabeledFieldEmail.Visible = !StringIsNullOrEmpty(contact.email);

            pnlAfterEmails.Visible = !StringIsNullOrEmpty(contact.notes) || !StringIsNullOrEmpty(multiLineLabelMembers.Text);
            multilineLabeledFieldNotes.Visible = !StringIsNullOrEmpty(contact.notes);
            multilineLabeledFieldMembers.Visible = !StringIsNullOrEmpty(multiLineLabelMembers.Text);
            multiLineLabelMembers.Visible = !StringIsNullOrEmpty(multiLineLabelMembers.Text);
            panelContact.ResumeLayout();
            panelEntry.Visible = false;
            panelContact.Visible = true;
            FixZOrdering();
        }

        /// <summary>
        /// The title, company and name labels get placeholder text here. ShowDetails for a contact
        /// overwrites it with the contact's own values.
        /// </summary>
        private void InitResourceString()
        {
            ResourceLoader l = ResourceLoader.GetInstance();
            multilineLabeledFieldAttendees.Label = l.GetStringValue("ATTENDEES");
            multilineLabeledFieldOrganizers.Label = l.GetStringValue("ORGANIZER");
            multilineLabeledFieldStatus.Label = l.GetStringValue("STATUS");
            multilineLabeledFieldNotes.Label = l.GetStringValue("NOTES");
            multilineLabeledFieldHomeAddress.Label = l.GetStringValue("HOMEADDRESS");
            multilineLabeledFieldHomePhoneNumber.Label = l.GetStringValue("HOME");
            multilineLabeledFieldFax.Label = l.GetStringValue("FAX");
            multilineLabeledFieldPager.Label = l.GetStringValue("PAGER");
            multilineLabeledFieldCell.Label = l.GetStringValue("CELL");
            multilineLabeledFieldAddress.Label = l.GetStringValue("OFFICEADDRESS");
            multilineLabeledFieldLocation.Label = l.GetStringValue("LOCATION");
            multilineLabeledFieldEmail.Label = l.GetStringValue("DETAILEMAIL");
            multilineLabeledFieldOfficeNumber.Label = l.GetStringValue("OFFICE");
            multilineLabeledFieldHomeFax.Label = l.GetStringValue("HOMEFAX");
            multilineLabeledFieldMembers.Label = l.GetStringValue("MEMBERS");
            labelTitle.Text = l.GetStringValue("TITLE");
            labelCompany.Text = l.GetStringValue("COMPANY");
            labelName.Text = l.GetStringValue("NAME");
            fancyLabelDetailedInformation.LabelText = l.GetStringValue("DETAILED_INFORMATION");       
        }

        #region ISanitizedInterface Members

        /// <summary>
        /// Arrows move 10 pixels and page keys 100. The position is kept between zero and the end
        /// of the shown panel's content, where its scroll bar ends: the display rectangle leaves
        /// out the panel's padding, so that is added back.
        /// </summary>
        public bool KeyPressed(SanitizedInput WhatKey, bool Ctrl, bool Shift)
        {
            // AutoScroll is turned on again for both panels on every key, so the
            // AutoScrollPosition assignments below have a scrollable panel to act on.
            panelContact.AutoScroll = true;
            panelEntry.AutoScroll = true;
            if (WhatKey == SanitizedInput.Up)
            {
                i_intScrollPos -= 10;
            }
            else if (WhatKey == SanitizedInput.Down)
            {
                i_intScrollPos += 10;
            }
            else if (WhatKey == SanitizedInput.PageUp)
            {
                i_intScrollPos -= 100;
            }
            else if (WhatKey == SanitizedInput.PageDown)
            {
                i_intScrollPos += 100;
            }
            // The limit comes from whichever panel is visible. For example, a content height of
            // 600 plus a vertical padding of 10 (top 10, bottom 0) minus a client height of 517
            // gives a maximum of 93. A panel whose content fits yields a negative limit, which
            // Math.Max turns into 0.
            Panel shown = panelContact.Visible ? panelContact : panelEntry;
            i_intScrollPos = Math.Max(0, Math.Min(i_intScrollPos, shown.DisplayRectangle.Height + shown.Padding.Vertical - shown.ClientSize.Height));
            Point p = new Point(0, i_intScrollPos);
            // The same offset goes to both panels, so switching between an entry and a contact
            // keeps the scroll position.
            panelContact.AutoScrollPosition = p;
            panelEntry.AutoScrollPosition = p;
            return false;
        }
        #endregion

        #region Component Designer generated code

        #region Components
        /// Required designer variable.
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// These two are declared here but are created and placed in InitializeComponent like the
        /// other controls. pnlAfterEmails is the gap before the notes and members.
        /// </summary>
        private MultilineLabeledField multilineLabeledFieldStatus;
        private Panel pnlAfterEmails;
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, not from a
            // finalizer. The base class still runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this.panelEntry = new System.Windows.Forms.Panel();
            this.multilineLabeledFieldStatus = new GUI_Controls.MultilineLabeledField();
            this.pnlAfterBody = new System.Windows.Forms.Panel();
            this.multiLineLabelBody = new GUI_Controls.MultiLineLabel();
            this.multilineLabeledFieldAttendeesOptional = new GUI_Controls.MultilineLabeledField();
            this.multilineLabeledFieldAttendees = new GUI_Controls.MultilineLabeledField();
            this.multilineLabeledFieldOrganizers = new GUI_Controls.MultilineLabeledField();
            this.multilineLabeledFieldLocation = new GUI_Controls.MultilineLabeledField();
            this.pnlAfterSubject = new System.Windows.Forms.Panel();
            this.multiLineLabelSubject = new GUI_Controls.MultiLineLabel();
            this.multiLineLabelTime = new GUI_Controls.MultiLineLabel();
            this.panelIcons = new System.Windows.Forms.Panel();
            this.panelContact = new System.Windows.Forms.Panel();
            this.multiLineLabelMembers = new GUI_Controls.MultiLineLabel();
            this.multilineLabeledFieldMembers = new GUI_Controls.MultilineLabeledField();
            this.multilineLabeledFieldNotes = new GUI_Controls.MultilineLabeledField();
            this.pnlAfterEmails = new System.Windows.Forms.Panel();
            this.multilineLabeledFieldEmail = new GUI_Controls.MultilineLabeledField();
            this.pnlAfterAdresses = new System.Windows.Forms.Panel();
            this.multilineLabeledFieldHomeAddress = new GUI_Controls.MultilineLabeledField();
            this.multilineLabeledFieldAddress = new GUI_Controls.MultilineLabeledField();
            this.pnlAfterPhones = new System.Windows.Forms.Panel();
            this.multilineLabeledFieldHomeFax = new GUI_Controls.MultilineLabeledField();
            this.multilineLabeledFieldFax = new GUI_Controls.MultilineLabeledField();
            this.multilineLabeledFieldPager = new GUI_Controls.MultilineLabeledField();
            this.multilineLabeledFieldHomePhoneNumber = new GUI_Controls.MultilineLabeledField();
            this.multilineLabeledFieldCell = new GUI_Controls.MultilineLabeledField();
            this.multilineLabeledFieldOfficeNumber = new GUI_Controls.MultilineLabeledField();
            this.panelSpacer = new System.Windows.Forms.Panel();
            this.labelTitle = new GUI_Controls.MultiLineLabel();
            this.labelCompany = new GUI_Controls.MultiLineLabel();
            this.labelName = new GUI_Controls.MultiLineLabel();
            this.fancyLabelDetailedInformation = new GUI_Controls.FancyLabel();
            this.panelEntry.SuspendLayout();
            this.panelContact.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEntry
            // 
            this.panelEntry.AutoScroll = true;
            this.panelEntry.Controls.Add(this.multilineLabeledFieldStatus);
            this.panelEntry.Controls.Add(this.pnlAfterBody);
            this.panelEntry.Controls.Add(this.multiLineLabelBody);
            this.panelEntry.Controls.Add(this.multilineLabeledFieldAttendeesOptional);
            this.panelEntry.Controls.Add(this.multilineLabeledFieldAttendees);
            this.panelEntry.Controls.Add(this.multilineLabeledFieldOrganizers);
            this.panelEntry.Controls.Add(this.multilineLabeledFieldLocation);
            this.panelEntry.Controls.Add(this.pnlAfterSubject);
            this.panelEntry.Controls.Add(this.multiLineLabelSubject);
            this.panelEntry.Controls.Add(this.multiLineLabelTime);
            this.panelEntry.Controls.Add(this.panelIcons);
            this.panelEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEntry.ForeColor = System.Drawing.Color.Black;
            this.panelEntry.Location = new System.Drawing.Point(182, 22);
            this.panelEntry.MinimumSize = new System.Drawing.Size( 0, 20);
            this.panelEntry.Name = "panelEntry";
            this.panelEntry.Padding = new System.Windows.Forms.Padding(10, 10, 0, 0);
            this.panelEntry.Size = new System.Drawing.Size(260, 517);
            this.panelEntry.TabIndex = 0;
            // 
            // multilineLabeledFieldStatus
            // 
            this.multilineLabeledFieldStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.multilineLabeledFieldStatus.ForeColor = System.Drawing.Color.Black;
            this.multilineLabeledFieldStatus.Label = "Status";
            this.multilineLabeledFieldStatus.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.multilineLabeledFieldStatus.LabelWidthOverride = 52;
            this.multilineLabeledFieldStatus.Location = new System.Drawing.Point(10, 183);
            this.multilineLabeledFieldStatus.MinimumSize = new System.Drawing.Size( 0, 20);
            this.multilineLabeledFieldStatus.Name = "multilineLabeledFieldStatus";
            this.multilineLabeledFieldStatus.Size = new System.Drawing.Size(225, 20);
            this.multilineLabeledFieldStatus.TabIndex = 28;
            // 
            // pnlAfterBody
            // 
            this.pnlAfterBody.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAfterBody.ForeColor = System.Drawing.Color.Black;
            this.pnlAfterBody.Location = new System.Drawing.Point(10, 163);
            this.pnlAfterBody.MinimumSize = new System.Drawing.Size( 0, 20);
            this.pnlAfterBody.Name = "pnlAfterBody";
            this.pnlAfterBody.Size = new System.Drawing.Size(225, 20);
            this.pnlAfterBody.TabIndex = 26;
            // 
            // multiLineLabelBody
            // 
            this.multiLineLabelBody.Dock = System.Windows.Forms.DockStyle.Top;
            this.multiLineLabelBody.ForeColor = System.Drawing.Color.Black;
            this.multiLineLabelBody.Location = new System.Drawing.Point(10, 143);
            this.multiLineLabelBody.MinimumSize = new System.Drawing.Size( 0, 20);
            this.multiLineLabelBody.Name = "multiLineLabelBody";
            this.multiLineLabelBody.Size = new System.Drawing.Size(225, 20);
            this.multiLineLabelBody.TabIndex = 26;
            this.multiLineLabelBody.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // multilineLabeledFieldAttendeesOptional
            // 
            this.multilineLabeledFieldAttendeesOptional.Dock = System.Windows.Forms.DockStyle.Top;
            this.multilineLabeledFieldAttendeesOptional.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.multilineLabeledFieldAttendeesOptional.ForeColor = System.Drawing.Color.Black;
            this.multilineLabeledFieldAttendeesOptional.Label = "";
            this.multilineLabeledFieldAttendeesOptional.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.multilineLabeledFieldAttendeesOptional.LabelWidthOverride = 52;
            this.multilineLabeledFieldAttendeesOptional.Location = new System.Drawing.Point(10, 123);
            this.multilineLabeledFieldAttendeesOptional.MinimumSize = new System.Drawing.Size( 0, 20);
            this.multilineLabeledFieldAttendeesOptional.Name = "multilineLabeledFieldAttendeesOptional";
            this.multilineLabeledFieldAttendeesOptional.Size = new System.Drawing.Size(225, 20);
            this.multilineLabeledFieldAttendeesOptional.TabIndex = 25;
            // 
            // multilineLabeledFieldAttendees
            // 
            this.multilineLabeledFieldAttendees.Dock = System.Windows.Forms.DockStyle.Top;
            this.multilineLabeledFieldAttendees.ForeColor = System.Drawing.Color.Black;
            this.multilineLabeledFieldAttendees.Label = "Attendees";
            this.multilineLabeledFieldAttendees.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.multilineLabeledFieldAttendees.LabelWidthOverride = 32;
            this.multilineLabeledFieldAttendees.Location = new System.Drawing.Point(10, 110);
            this.multilineLabeledFieldAttendees.MinimumSize = new System.Drawing.Size( 0, 13);
            this.multilineLabeledFieldAttendees.Name = "multilineLabeledFieldAttendees";
            this.multilineLabeledFieldAttendees.Size = new System.Drawing.Size(225, 13);
            this.multilineLabeledFieldAttendees.TabIndex = 24;
            // 
            // multilineLabeledFieldOrganizers
            // 
            this.multilineLabeledFieldOrganizers.Dock = System.Windows.Forms.DockStyle.Top;
            this.multilineLabeledFieldOrganizers.ForeColor = System.Drawing.Color.Black;
            this.multilineLabeledFieldOrganizers.Label = "Organizer";
            this.multilineLabeledFieldOrganizers.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.multilineLabeledFieldOrganizers.LabelWidthOverride = 52;
            this.multilineLabeledFieldOrganizers.Location = new System.Drawing.Point(10, 90);
            this.multilineLabeledFieldOrganizers.MinimumSize = new System.Drawing.Size( 0, 20);
            this.multilineLabeledFieldOrganizers.Name = "multilineLabeledFieldOrganizers";
            this.multilineLabeledFieldOrganizers.Size = new System.Drawing.Size(225, 20);
            this.multilineLabeledFieldOrganizers.TabIndex = 23;
            // 
            // multilineLabeledFieldLocation
            // 
            this.multilineLabeledFieldLocation.Dock = System.Windows.Forms.DockStyle.Top;
            this.multilineLabeledFieldLocation.ForeColor = System.Drawing.Color.Black;
            this.multilineLabeledFieldLocation.Label = "Location";
            this.multilineLabeledFieldLocation.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.multilineLabeledFieldLocation.LabelWidthOverride = 52;
            this.multilineLabeledFieldLocation.Location = new System.Drawing.Point(10, 70);
            this.multilineLabeledFieldLocation.MinimumSize = new System.Drawing.Size( 0, 20);
            this.multilineLabeledFieldLocation.Name = "multilineLabeledFieldLocation";
            this.multilineLabeledFieldLocation.Size = new System.Drawing.Size(225, 20);
            this.multilineLabeledFieldLocation.TabIndex = 22;
            // 
            // pnlAfterSubject
            // 
            this.pnlAfterSubject.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAfterSubject.ForeColor = System.Drawing.Color.Black;
            this.pnlAfterSubject.Location = new System.Drawing.Point(10, 50);
            this.pnlAfterSubject.MinimumSize = new System.Drawing.Size( 0, 20);
            this.pnlAfterSubject.Name = "pnlAfterSubject";
            this.pnlAfterSubject.Size = new System.Drawing.Size(225, 20);
            this.pnlAfterSubject.TabIndex = 21;
            // 
            // multiLineLabelSubject
            // 
            this.multiLineLabelSubject.Dock = System.Windows.Forms.DockStyle.Top;
            this.multiLineLabelSubject.Font = new System.Drawing.Font("Arial", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.multiLineLabelSubject.ForeColor = System.Drawing.Color.Black;
            this.multiLineLabelSubject.Location = new System.Drawing.Point(10, 30);
            this.multiLineLabelSubject.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.multiLineLabelSubject.MinimumSize = new System.Drawing.Size( 0, 20);
            this.multiLineLabelSubject.Name = "multiLineLabelSubject";
            this.multiLineLabelSubject.Size = new System.Drawing.Size(225, 20);
            this.multiLineLabelSubject.TabIndex = 20;
            this.multiLineLabelSubject.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // multiLineLabelTime
            // 
            this.multiLineLabelTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.multiLineLabelTime.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.multiLineLabelTime.ForeColor = System.Drawing.Color.Black;
            this.multiLineLabelTime.Location = new System.Drawing.Point(10, 10);
            this.multiLineLabelTime.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.multiLineLabelTime.MinimumSize = new System.Drawing.Size( 0, 20);
            this.multiLineLabelTime.Name = "multiLineLabelTime";
            this.multiLineLabelTime.Size = new System.Drawing.Size(225, 20);
            this.multiLineLabelTime.TabIndex = 19;
            this.multiLineLabelTime.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // panelIcons
            // 
            this.panelIcons.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelIcons.ForeColor = System.Drawing.Color.Black;
            this.panelIcons.Location = new System.Drawing.Point(235, 10);
            this.panelIcons.MinimumSize = new System.Drawing.Size( 0, 20);
            this.panelIcons.Name = "panelIcons";
            this.panelIcons.Size = new System.Drawing.Size(25, 507);
            this.panelIcons.TabIndex = 22;
            // 
            // panelContact
            // 
            this.panelContact.AutoScroll = true;
            this.panelContact.Controls.Add(this.multiLineLabelMembers);
            this.panelContact.Controls.Add(this.multilineLabeledFieldMembers);
            this.panelContact.Controls.Add(this.multilineLabeledFieldNotes);
            this.panelContact.Controls.Add(this.pnlAfterEmails);
            this.panelContact.Controls.Add(this.multilineLabeledFieldEmail);
            this.panelContact.Controls.Add(this.pnlAfterAdresses);
            this.panelContact.Controls.Add(this.multilineLabeledFieldHomeAddress);
            this.panelContact.Controls.Add(this.multilineLabeledFieldAddress);
            this.panelContact.Controls.Add(this.pnlAfterPhones);
            this.panelContact.Controls.Add(this.multilineLabeledFieldHomeFax);
            this.panelContact.Controls.Add(this.multilineLabeledFieldFax);
            this.panelContact.Controls.Add(this.multilineLabeledFieldPager);
            this.panelContact.Controls.Add(this.multilineLabeledFieldHomePhoneNumber);
            this.panelContact.Controls.Add(this.multilineLabeledFieldCell);
            this.panelContact.Controls.Add(this.multilineLabeledFieldOfficeNumber);
            this.panelContact.Controls.Add(this.panelSpacer);
            this.panelContact.Controls.Add(this.labelTitle);
            this.panelContact.Controls.Add(this.labelCompany);
            this.panelContact.Controls.Add(this.labelName);
            this.panelContact.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelContact.ForeColor = System.Drawing.Color.Black;
            this.panelContact.Location = new System.Drawing.Point(0, 22);
            this.panelContact.MinimumSize = new System.Drawing.Size( 0, 20);
            this.panelContact.Name = "panelContact";
            this.panelContact.Padding = new System.Windows.Forms.Padding(10, 10, 0, 0);
            this.panelContact.Size = new System.Drawing.Size(182, 517);
            this.panelContact.TabIndex = 2;
            this.panelContact.Visible = false;
            // 
            // multiLineLabelMembers
            // 
            this.multiLineLabelMembers.Dock = System.Windows.Forms.DockStyle.Top;
            this.multiLineLabelMembers.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.multiLineLabelMembers.ForeColor = System.Drawing.Color.Black;
            this.multiLineLabelMembers.Location = new System.Drawing.Point(10, 370);
            this.multiLineLabelMembers.MinimumSize = new System.Drawing.Size( 0, 20);
            this.multiLineLabelMembers.Name = "multiLineLabelMembers";
            this.multiLineLabelMembers.Size = new System.Drawing.Size(172, 20);
            this.multiLineLabelMembers.TabIndex = 16;
            this.multiLineLabelMembers.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // multilineLabeledFieldMembers
            // 
            this.multilineLabeledFieldMembers.Dock = System.Windows.Forms.DockStyle.Top;
            this.multilineLabeledFieldMembers.ForeColor = System.Drawing.Color.Black;
            this.multilineLabeledFieldMembers.Label = "Members";
            this.multilineLabeledFieldMembers.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.multilineLabeledFieldMembers.LabelWidthOverride = 40;
            this.multilineLabeledFieldMembers.Location = new System.Drawing.Point(10, 350);
            this.multilineLabeledFieldMembers.MinimumSize = new System.Drawing.Size( 0, 20);
            this.multilineLabeledFieldMembers.Name = "multilineLabeledFieldMembers";
            this.multilineLabeledFieldMembers.Size = new System.Drawing.Size(172, 20);
            this.multilineLabeledFieldMembers.TabIndex = 15;
            // 
            // multilineLabeledFieldNotes
            // 
            this.multilineLabeledFieldNotes.Dock = System.Windows.Forms.DockStyle.Top;
            this.multilineLabeledFieldNotes.ForeColor = System.Drawing.Color.Black;
            this.multilineLabeledFieldNotes.Label = "Notes";
            this.multilineLabeledFieldNotes.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.multilineLabeledFieldNotes.LabelWidthOverride = 40;
            this.multilineLabeledFieldNotes.Location = new System.Drawing.Point(10, 330);
            this.multilineLabeledFieldNotes.MinimumSize = new System.Drawing.Size( 0, 20);
            this.multilineLabeledFieldNotes.Name = "multilineLabeledFieldNotes";
            this.multilineLabeledFieldNotes.Size = new System.Drawing.Size(172, 20);
            this.multilineLabeledFieldNotes.TabIndex = 14;
            // 
            // pnlAfterEmails
            // 
            this.pnlAfterEmails.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAfterEmails.ForeColor = System.Drawing.Color.Black;
            this.pnlAfterEmails.Location = new System.Drawing.Point(10, 310);
            this.pnlAfterEmails.MinimumSize = new System.Drawing.Size( 0, 20);
            this.pnlAfterEmails.Name = "pnlAfterEmails";
            this.pnlAfterEmails.Size = new System.Drawing.Size(172, 20);
            this.pnlAfterEmails.TabIndex = 13;
            // 
            // multilineLabeledFieldEmail
            // 
            this.multilineLabeledFieldEmail.Dock = System.Windows.Forms.DockStyle.Top;
            this.multilineLabeledFieldEmail.ForeColor = System.Drawing.Color.Black;
            this.multilineLabeledFieldEmail.Label = "Email";
            this.multilineLabeledFieldEmail.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.multilineLabeledFieldEmail.LabelWidthOverride = 37;
            this.multilineLabeledFieldEmail.Location = new System.Drawing.Point(10, 290);
            this.multilineLabeledFieldEmail.MinimumSize = new System.Drawing.Size( 0, 20);
            this.multilineLabeledFieldEmail.Name = "multilineLabeledFieldEmail";
            this.multilineLabeledFieldEmail.Size = new System.Drawing.Size(172, 20);
            this.multilineLabeledFieldEmail.TabIndex = 12;
            // 
            // pnlAfterAdresses
            // 
            this.pnlAfterAdresses.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAfterAdresses.ForeColor = System.Drawing.Color.Black;
            this.pnlAfterAdresses.Location = new System.Drawing.Point(10, 270);
            this.pnlAfterAdresses.MinimumSize = new System.Drawing.Size( 0, 20);
            this.pnlAfterAdresses.Name = "pnlAfterAdresses";
            this.pnlAfterAdresses.Size = new System.Drawing.Size(172, 20);
            this.pnlAfterAdresses.TabIndex = 12;
            // 
            // multilineLabeledFieldHomeAddress
            // 
            this.multilineLabeledFieldHomeAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.multilineLabeledFieldHomeAddress.ForeColor = System.Drawing.Color.Black;
            this.multilineLabeledFieldHomeAddress.Label = "Address";
            this.multilineLabeledFieldHomeAddress.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.multilineLabeledFieldHomeAddress.LabelWidthOverride = 52;
            this.multilineLabeledFieldHomeAddress.Location = new System.Drawing.Point(10, 250);
            this.multilineLabeledFieldHomeAddress.MinimumSize = new System.Drawing.Size( 0, 20);
            this.multilineLabeledFieldHomeAddress.Name = "multilineLabeledFieldHomeAddress";
            this.multilineLabeledFieldHomeAddress.Size = new System.Drawing.Size(172, 20);
            this.multilineLabeledFieldHomeAddress.TabIndex = 11;
            // 
            // multilineLabeledFieldAddress
            // 
            this.multilineLabeledFieldAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.multilineLabeledFieldAddress.ForeColor = System.Drawing.Color.Black;
            this.multilineLabeledFieldAddress.Label = "Address";
            this.multilineLabeledFieldAddress.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.multilineLabeledFieldAddress.LabelWidthOverride = 52;
            this.multilineLabeledFieldAddress.Location = new System.Drawing.Point(10, 230);
            this.multilineLabeledFieldAddress.MinimumSize = new System.Drawing.Size( 0, 20);
            this.multilineLabeledFieldAddress.Name = "multilineLabeledFieldAddress";
            this.multilineLabeledFieldAddress.Size = new System.Drawing.Size(172, 20);
            this.multilineLabeledFieldAddress.TabIndex = 10;
            // 
            // pnlAfterPhones
            // 
            this.pnlAfterPhones.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAfterPhones.ForeColor = System.Drawing.Color.Black;
            this.pnlAfterPhones.Location = new System.Drawing.Point(10, 210);
            this.pnlAfterPhones.MinimumSize = new System.Drawing.Size( 0, 20);
            this.pnlAfterPhones.Name = "pnlAfterPhones";
            this.pnlAfterPhones.Size = new System.Drawing.Size(172, 20);
            this.pnlAfterPhones.TabIndex = 9;
            // 
            // multilineLabeledFieldHomeFax
            // 
            this.multilineLabeledFieldHomeFax.Dock = System.Windows.Forms.DockStyle.Top;
            this.multilineLabeledFieldHomeFax.ForeColor = System.Drawing.Color.Black;
            this.multilineLabeledFieldHomeFax.Label = "Home Fax";
            this.multilineLabeledFieldHomeFax.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.multilineLabeledFieldHomeFax.LabelWidthOverride = 1;
            this.multilineLabeledFieldHomeFax.Location = new System.Drawing.Point(10, 190);
            this.multilineLabeledFieldHomeFax.MinimumSize = new System.Drawing.Size( 0, 20);
            this.multilineLabeledFieldHomeFax.Name = "multilineLabeledFieldHomeFax";
            this.multilineLabeledFieldHomeFax.Size = new System.Drawing.Size(172, 20);
            this.multilineLabeledFieldHomeFax.TabIndex = 16;
            // 
            // multilineLabeledFieldFax
            // 
            this.multilineLabeledFieldFax.Dock = System.Windows.Forms.DockStyle.Top;
            this.multilineLabeledFieldFax.ForeColor = System.Drawing.Color.Black;
            this.multilineLabeledFieldFax.Label = "Fax";
            this.multilineLabeledFieldFax.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.multilineLabeledFieldFax.LabelWidthOverride = 27;
            this.multilineLabeledFieldFax.Location = new System.Drawing.Point(10, 170);
            this.multilineLabeledFieldFax.MinimumSize = new System.Drawing.Size( 0, 20);
            this.multilineLabeledFieldFax.Name = "multilineLabeledFieldFax";
            this.multilineLabeledFieldFax.Size = new System.Drawing.Size(172, 20);
            this.multilineLabeledFieldFax.TabIndex = 8;
            // 
            // multilineLabeledFieldPager
            // 
            this.multilineLabeledFieldPager.Dock = System.Windows.Forms.DockStyle.Top;
            this.multilineLabeledFieldPager.ForeColor = System.Drawing.Color.Black;
            this.multilineLabeledFieldPager.Label = "Pager";
            this.multilineLabeledFieldPager.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.multilineLabeledFieldPager.LabelWidthOverride = 40;
            this.multilineLabeledFieldPager.Location = new System.Drawing.Point(10, 150);
            this.multilineLabeledFieldPager.MinimumSize = new System.Drawing.Size( 0, 20);
            this.multilineLabeledFieldPager.Name = "multilineLabeledFieldPager";
            this.multilineLabeledFieldPager.Size = new System.Drawing.Size(172, 20);
            this.multilineLabeledFieldPager.TabIndex = 7;
            // 
            // multilineLabeledFieldHomePhoneNumber
            // 
            this.multilineLabeledFieldHomePhoneNumber.Dock = System.Windows.Forms.DockStyle.Top;
            this.multilineLabeledFieldHomePhoneNumber.ForeColor = System.Drawing.Color.Black;
            this.multilineLabeledFieldHomePhoneNumber.Label = "Home";
            this.multilineLabeledFieldHomePhoneNumber.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.multilineLabeledFieldHomePhoneNumber.LabelWidthOverride = 39;
            this.multilineLabeledFieldHomePhoneNumber.Location = new System.Drawing.Point(10, 130);
            this.multilineLabeledFieldHomePhoneNumber.MinimumSize = new System.Drawing.Size( 0, 20);
            this.multilineLabeledFieldHomePhoneNumber.Name = "multilineLabeledFieldHomePhoneNumber";
            this.multilineLabeledFieldHomePhoneNumber.Size = new System.Drawing.Size(172, 20);
            this.multilineLabeledFieldHomePhoneNumber.TabIndex = 6;
            // 
            // multilineLabeledFieldCell
            // 
            this.multilineLabeledFieldCell.Dock = System.Windows.Forms.DockStyle.Top;
            this.multilineLabeledFieldCell.ForeColor = System.Drawing.Color.Black;
            this.multilineLabeledFieldCell.Label = "Cell";
            this.multilineLabeledFieldCell.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.multilineLabeledFieldCell.LabelWidthOverride = 28;
            this.multilineLabeledFieldCell.Location = new System.Drawing.Point(10, 110);
            this.multilineLabeledFieldCell.MinimumSize = new System.Drawing.Size( 0, 20);
            this.multilineLabeledFieldCell.Name = "multilineLabeledFieldCell";
            this.multilineLabeledFieldCell.Size = new System.Drawing.Size(172, 20);
            this.multilineLabeledFieldCell.TabIndex = 5;
            // 
            // multilineLabeledFieldOfficeNumber
            // 
            this.multilineLabeledFieldOfficeNumber.Dock = System.Windows.Forms.DockStyle.Top;
            this.multilineLabeledFieldOfficeNumber.ForeColor = System.Drawing.Color.Black;
            this.multilineLabeledFieldOfficeNumber.Label = "Office";
            this.multilineLabeledFieldOfficeNumber.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.multilineLabeledFieldOfficeNumber.LabelWidthOverride = 41;
            this.multilineLabeledFieldOfficeNumber.Location = new System.Drawing.Point(10, 90);
            this.multilineLabeledFieldOfficeNumber.MinimumSize = new System.Drawing.Size( 0, 20);
            this.multilineLabeledFieldOfficeNumber.Name = "multilineLabeledFieldOfficeNumber";
            this.multilineLabeledFieldOfficeNumber.Size = new System.Drawing.Size(172, 20);
            this.multilineLabeledFieldOfficeNumber.TabIndex = 4;
            // 
            // panelSpacer
            // 
            this.panelSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSpacer.ForeColor = System.Drawing.Color.Black;
            this.panelSpacer.Location = new System.Drawing.Point(10, 70);
            this.panelSpacer.MinimumSize = new System.Drawing.Size( 0, 20);
            this.panelSpacer.Name = "panelSpacer";
            this.panelSpacer.Size = new System.Drawing.Size(172, 20);
            this.panelSpacer.TabIndex = 3;
            // 
            // labelTitle
            // 
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelTitle.ForeColor = System.Drawing.Color.Black;
            this.labelTitle.Location = new System.Drawing.Point(10, 50);
            this.labelTitle.MinimumSize = new System.Drawing.Size( 0, 20);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(172, 20);
            this.labelTitle.TabIndex = 2;
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // labelCompany
            // 
            this.labelCompany.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelCompany.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelCompany.ForeColor = System.Drawing.Color.Black;
            this.labelCompany.Location = new System.Drawing.Point(10, 30);
            this.labelCompany.MinimumSize = new System.Drawing.Size( 0, 20);
            this.labelCompany.Name = "labelCompany";
            this.labelCompany.Size = new System.Drawing.Size(172, 20);
            this.labelCompany.TabIndex = 1;
            this.labelCompany.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // labelName
            // 
            this.labelName.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelName.Font = new System.Drawing.Font("Arial", 12.75F, System.Drawing.FontStyle.Bold);
            this.labelName.ForeColor = System.Drawing.Color.Black;
            this.labelName.Location = new System.Drawing.Point(10, 10);
            this.labelName.MinimumSize = new System.Drawing.Size( 0, 20);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(172, 20);
            this.labelName.TabIndex = 0;
            this.labelName.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // fancyLabelDetailedInformation
            // 
            this.fancyLabelDetailedInformation.BackColor = HPColors.Grey;
            this.fancyLabelDetailedInformation.BorderColor = HPColors.DarkGrey;
            this.fancyLabelDetailedInformation.BorderWidth = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.fancyLabelDetailedInformation.Dock = System.Windows.Forms.DockStyle.Top;
            this.fancyLabelDetailedInformation.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fancyLabelDetailedInformation.ForeColor = HPColors.White;
            this.fancyLabelDetailedInformation.InnerPadding = new System.Windows.Forms.Padding(10, 2, 2, 2);
            this.fancyLabelDetailedInformation.LabelText = "Detailed Information";
            this.fancyLabelDetailedInformation.Location = new System.Drawing.Point(0, 0);
            this.fancyLabelDetailedInformation.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.fancyLabelDetailedInformation.MinimumSize = new System.Drawing.Size( 0, 20);
            this.fancyLabelDetailedInformation.Name = "fancyLabelDetailedInformation";
            this.fancyLabelDetailedInformation.Size = new System.Drawing.Size(442, 22);
            this.fancyLabelDetailedInformation.TabIndex = 3;
            // 
            // DetailedView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = HPColors.LightGrey;
            this.Controls.Add(this.panelEntry);
            this.Controls.Add(this.panelContact);
            this.Controls.Add(this.fancyLabelDetailedInformation);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "DetailedView";
            this.Size = new System.Drawing.Size(442, 539);
            this.panelEntry.ResumeLayout(false);
            this.panelContact.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
