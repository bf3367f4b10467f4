using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace HPIA_Viewer.XmlInfo
{
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class xmlDataEntry : IComparable<xmlDataEntry>
	{
		private string[] requiredAttendeesField;
		private string[] optionalAttendeesField;
		private string bodyField;
		private xmlDataEntryRecurrence recurrenceField;
		private xmlDataEntry[] exceptionsField;
		private string subjectField;
		private string locationField;
		private string organizerField;
		private string priorityField;
		private string entryIdField;
		private string sourceFolderField;
		private ulong startTimeField;
		private ulong endTimeField;
		private ulong baseDateField;
		private bool recurringField;
		private bool recurringSpecifiedField;
		private xmlDataEntryBusyStatus busyStatusField;
		private bool busyStatusSpecifiedField;

		[System.Xml.Serialization.XmlArrayItemAttribute("attendee", IsNullable=false)]
		public string[] requiredAttendees
		{
			get { return this.requiredAttendeesField; }
			set { this.requiredAttendeesField = value; }
		}

		[System.Xml.Serialization.XmlArrayItemAttribute("attendee", IsNullable=false)]
		public string[] optionalAttendees
		{
			get { return this.optionalAttendeesField; }
			set { this.optionalAttendeesField = value; }
		}

		public string body
		{
			get { return this.bodyField; }
			set { this.bodyField = value; }
		}

		public xmlDataEntryRecurrence recurrence
		{
			get { return this.recurrenceField; }
			set { this.recurrenceField = value; }
		}

		[System.Xml.Serialization.XmlArrayItemAttribute("exception", IsNullable=false)]
		public xmlDataEntry[] exceptions
		{
			get { return this.exceptionsField; }
			set { this.exceptionsField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string subject
		{
			get { return this.subjectField; }
			set { this.subjectField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string location
		{
			get { return this.locationField; }
			set { this.locationField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string organizer
		{
			get { return this.organizerField; }
			set { this.organizerField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string priority
		{
			get { return this.priorityField; }
			set { this.priorityField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string entryId
		{
			get { return this.entryIdField; }
			set { this.entryIdField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string sourceFolder
		{
			get { return this.sourceFolderField; }
			set { this.sourceFolderField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ulong startTime
		{
			get { return this.startTimeField; }
			set { this.startTimeField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ulong endTime
		{
			get { return this.endTimeField; }
			set { this.endTimeField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ulong baseDate
		{
			get { return this.baseDateField; }
			set { this.baseDateField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool recurring
		{
			get { return this.recurringField; }
			set { this.recurringField = value; }
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool recurringSpecified
		{
			get { return this.recurringSpecifiedField; }
			set { this.recurringSpecifiedField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public xmlDataEntryBusyStatus busyStatus
		{
			get { return this.busyStatusField; }
			set { this.busyStatusField = value; }
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool busyStatusSpecified
		{
			get { return this.busyStatusSpecifiedField; }
			set { this.busyStatusSpecifiedField = value; }
		}

        /// <summary>
        /// Setting the DateTime writes the FILETIME through, as xmlDataEmail.dateDateTime does.
        /// </summary>
        public DateTime startDateTime
        {
            get { return Utility.ParseFileTime(startTime); }
            set { this.startTime = Utility.ParseFileTime(value); }
        }

        public DateTime endDateTime
        {
            get { return Utility.ParseFileTime(endTime); }
            set { this.endTime = Utility.ParseFileTime(value); }
        }

        /// <summary>
        /// A missing or invalid time is stored as 0.
        /// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startTimeSpecified
        {
            get { return this.startTime != 0; }
        }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endTimeSpecified
        {
            get { return this.endTime != 0; }
        }

        public int PriorityValue
        {
            get { return Utility.ParseImportanceValue(priority); }
        }

        /// <summary>
        /// Returns, in the order given, the entries that overlap the span from dtmFrom up to
        /// dtmTo: they start before dtmTo and end after dtmFrom.
        /// </summary>
        public static List<xmlDataEntry> GetEntriesBetween(DateTime dtmFrom, DateTime dtmTo, IEnumerable<xmlDataEntry> entries)
        {
            List<xmlDataEntry> result = new List<xmlDataEntry>();
            foreach (xmlDataEntry entry in entries)
            {
                if (entry.startDateTime < dtmTo && entry.endDateTime > dtmFrom)
                    result.Add(entry);
            }
            return result;
        }

        /// <summary>
        /// Entries are ordered by start; of two that start together the longer comes first, so
        /// all-day entries lead their day.
        /// </summary>
        public int CompareTo(xmlDataEntry other)
        {
            if (this.startTime != other.startTime)
                return this.startTime.CompareTo(other.startTime);
            return other.endTime.CompareTo(this.endTime);
        }
	}

	/// <summary>
	/// The names are the values of the busyStatus attribute.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	public enum xmlDataEntryBusyStatus
	{
		free,
		tentative,
		busy,
		ooo,
	}
}
