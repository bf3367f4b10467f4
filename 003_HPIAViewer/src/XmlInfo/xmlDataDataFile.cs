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
	public class xmlDataDataFile
	{
		private string nameField;
		private string entryIdField;
		private xmlDataDataFileType typeField;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string name
		{
			get { return this.nameField; }
			set { this.nameField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string entryId
		{
			get { return this.entryIdField; }
			set { this.entryIdField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public xmlDataDataFileType type
		{
			get { return this.typeField; }
			set { this.typeField = value; }
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	public enum xmlDataDataFileType
	{
		tasks,
		calendar,
		contacts,
		email,
	}
}
