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
	public class xmlDataTask : IComparable<xmlDataTask>
	{
		private string bodyField;
		private string subjectField;
		private ulong dueDateField;
		private string statusField;
		private string priorityField;

		public string body
		{
			get { return this.bodyField; }
			set { this.bodyField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string subject
		{
			get { return this.subjectField; }
			set { this.subjectField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ulong dueDate
		{
			get { return this.dueDateField; }
			set { this.dueDateField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string status
		{
			get { return this.statusField; }
			set { this.statusField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string priority
		{
			get { return this.priorityField; }
			set { this.priorityField = value; }
		}

        public DateTime DueDate_DateTime
        {
            get { return Utility.ParseFileTime(dueDate); }
        }

        /// <summary>
        /// A missing or invalid due date is stored as 0.
        /// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dueDateSpecified
        {
            get { return this.dueDate != 0; }
        }

        /// <summary>
        /// Tasks are ordered by due date, so tasks due on the same day stay together. Tasks
        /// without a due date come first.
        /// </summary>
        public int CompareTo(xmlDataTask other)
        {
            return this.dueDate.CompareTo(other.dueDate);
        }
	}
}
