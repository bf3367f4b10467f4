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
	public class xmlDataContact : IComparable<xmlDataContact>
	{
		private string notesField;
		private string homeAddressField;
		private string businessAddressField;
		private string[] addressesField;
		private string nameField;
		private string fullnameField;
		private string emailField;
		private string businessNumberField;
		private string mobileNumberField;
		private string pagerNumberField;
		private string homeNumberField;
		private string companyNameField;
		private string businessFaxField;
		private string homeFaxField;
		private string titleField;
		private string entryIdField;

		public string notes
		{
			get { return this.notesField; }
			set { this.notesField = value; }
		}

		public string homeAddress
		{
			get { return this.homeAddressField; }
			set { this.homeAddressField = value; }
		}

		public string businessAddress
		{
			get { return this.businessAddressField; }
			set { this.businessAddressField = value; }
		}

		[System.Xml.Serialization.XmlArrayItemAttribute("address", IsNullable=false)]
		public string[] addresses
		{
			get { return this.addressesField; }
			set { this.addressesField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string name
		{
			get { return this.nameField; }
			set { this.nameField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string fullname
		{
			get { return this.fullnameField; }
			set { this.fullnameField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string email
		{
			get { return this.emailField; }
			set { this.emailField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string businessNumber
		{
			get { return this.businessNumberField; }
			set { this.businessNumberField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string mobileNumber
		{
			get { return this.mobileNumberField; }
			set { this.mobileNumberField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string pagerNumber
		{
			get { return this.pagerNumberField; }
			set { this.pagerNumberField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string homeNumber
		{
			get { return this.homeNumberField; }
			set { this.homeNumberField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string companyName
		{
			get { return this.companyNameField; }
			set { this.companyNameField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string businessFax
		{
			get { return this.businessFaxField; }
			set { this.businessFaxField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string homeFax
		{
			get { return this.homeFaxField; }
			set { this.homeFaxField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string title
		{
			get { return this.titleField; }
			set { this.titleField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string entryId
		{
			get { return this.entryIdField; }
			set { this.entryIdField = value; }
		}

        /// <summary>
        /// Contacts are ordered by full name, then by name.
        /// </summary>
        public int CompareTo(xmlDataContact other)
        {
            int result = String.Compare(this.fullname, other.fullname, StringComparison.CurrentCultureIgnoreCase);
            if (result != 0)
                return result;
            return String.Compare(this.name, other.name, StringComparison.CurrentCultureIgnoreCase);
        }
	}
}
