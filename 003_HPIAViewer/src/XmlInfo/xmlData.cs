using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace HPIA_Viewer.XmlInfo
{
	/// <summary>
	/// Everything that DataLoader read: the list of data files and the items of each kind.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class xmlData
	{
		private xmlDataDataFile[] dataFileField;
		private xmlDataContact[] contactField;
		private xmlDataEntry[] entryField;
		private xmlDataTask[] taskField;
		private xmlDataEmail[] emailField;

		[System.Xml.Serialization.XmlElementAttribute("dataFile")]
		public xmlDataDataFile[] dataFile
		{
			get { return this.dataFileField; }
			set { this.dataFileField = value; }
		}

		[System.Xml.Serialization.XmlElementAttribute("contact")]
		public xmlDataContact[] contact
		{
			get { return this.contactField; }
			set { this.contactField = value; }
		}

		[System.Xml.Serialization.XmlElementAttribute("entry")]
		public xmlDataEntry[] entry
		{
			get { return this.entryField; }
			set { this.entryField = value; }
		}

		[System.Xml.Serialization.XmlElementAttribute("task")]
		public xmlDataTask[] task
		{
			get { return this.taskField; }
			set { this.taskField = value; }
		}

		[System.Xml.Serialization.XmlElementAttribute("email")]
		public xmlDataEmail[] email
		{
			get { return this.emailField; }
			set { this.emailField = value; }
		}
	}
}
