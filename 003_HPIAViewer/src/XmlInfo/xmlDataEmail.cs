using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace HPIA_Viewer.XmlInfo
{
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
    public class xmlDataEmail : IComparable<xmlDataEmail>
	{
		
		private string bodyField;
		
		private string[] toField;
		
		private string[] ccField;
		
		private string[] bccField;

        private string[] attachmentsField;
		
		private string subjectField;
		
		private string importanceField;
		
		private ulong dateField;

        public DateTime dateDateTime
        {
            get { return Utility.ParseFileTime(date); }
            set { this.date = Utility.ParseFileTime(value); }
        }

		private bool dateFieldSpecified = default(bool);

		private string flagStatusField;
		
		private string sensitivityField;
		
		private string fromField;
		
		private string entryIdField;
		
		private string flagRequestField;

        private bool hasAttachmentsField;

        private bool hasAttachmentsFieldSpecified;

        private ulong flagDueByField;

        private bool flagDueByFieldSpecified;

        public int ImportanceValue
        {
            get {  return Utility.ParseImportanceValue(importance); }
        }

        private byte[] i_listBodyBytes;
        public byte[] BodyBytes
        {
            get { return i_listBodyBytes; }
            set{i_listBodyBytes = value;}
        }
        
		public string body
		{
			get
			{
				return this.bodyField;
			}
			set
			{
				this.bodyField = value;
			}
		}
		
		[System.Xml.Serialization.XmlArrayItemAttribute("address", IsNullable=false)]
		public string[] to
		{
			get
			{
				return this.toField;
			}
			set
			{
				this.toField = value;
			}
		}
		
		[System.Xml.Serialization.XmlArrayItemAttribute("address", IsNullable=false)]
		public string[] cc
		{
			get
			{
				return this.ccField;
			}
			set
			{
				this.ccField = value;
			}
		}
		
		[System.Xml.Serialization.XmlArrayItemAttribute("address", IsNullable=false)]
		public string[] bcc
		{
			get
			{
				return this.bccField;
			}
			set
			{
				this.bccField = value;
			}
		}

        [System.Xml.Serialization.XmlArrayItemAttribute("attachment", IsNullable = false)]
        public string[] attachments
        {
            get
            {
                return this.attachmentsField;
            }
            set
            {
                this.attachmentsField = value;
            }
        }
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string subject
		{
			get
			{
				return this.subjectField;
			}
			set
			{
				this.subjectField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string importance
		{
			get
			{
				return this.importanceField;
			}
			set
			{
				this.importanceField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ulong date
		{
			get
			{
				return this.dateField;
			}
			set
			{
				this.dateField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool dateSpecified
		{
			get
			{
				return this.dateFieldSpecified;
			}
			set
			{
				this.dateFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string flagStatus
		{
			get
			{
				return this.flagStatusField;
			}
			set
			{
				this.flagStatusField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string sensitivity
		{
			get
			{
				return this.sensitivityField;
			}
			set
			{
				this.sensitivityField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string from
		{
			get
			{
				return this.fromField;
			}
			set
			{
				this.fromField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string entryId
		{
			get
			{
				return this.entryIdField;
			}
			set
			{
				this.entryIdField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string flagRequest
		{
			get
			{
				return this.flagRequestField;
			}
			set
			{
				this.flagRequestField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool hasAttachments
		{
			get
			{
				return this.hasAttachmentsField;
			}
			set
			{
				this.hasAttachmentsField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool hasAttachmentsSpecified
		{
			get
			{
				return this.hasAttachmentsFieldSpecified;
			}
			set
			{
				this.hasAttachmentsFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ulong flagDueBy
		{
			get
			{
				return this.flagDueByField;
			}
			set
			{
				this.flagDueByField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool flagDueBySpecified
		{
			get
			{
				return this.flagDueByFieldSpecified;
			}
			set
			{
				this.flagDueByFieldSpecified = value;
			}
		}

        public int CompareTo(xmlDataEmail other)
        {
            if (this.date != other.date)
                return this.date.CompareTo(other.date);
            else
                return -1 * this.date.CompareTo(other.date);
        }
    }
}
