using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace HPIA_Viewer.XmlInfo
{
	/// <summary>
	/// A recurrence holds exactly one of the pattern elements.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class xmlDataEntryRecurrence
	{
		private xmlDataEntryRecurrenceDaily DailyField;
		private xmlDataEntryRecurrenceDailyWeekday DailyWeekdayField;
		private xmlDataEntryRecurrenceWeekly WeeklyField;
		private xmlDataEntryRecurrenceMonthlySpecific MonthlySpecificField;
		private xmlDataEntryRecurrenceMonthlyFuzzy MonthlyFuzzyField;
		private xmlDataEntryRecurrenceYearlySpecific YearlySpecificField;
		private xmlDataEntryRecurrenceYearlyFuzzy YearlyFuzzyField;
		private ulong occurrenceCountField;
		private ulong startDateField;
		private ulong endDateField;
		private ulong maxDaysBeforeField;
		private ulong maxDaysAfterField;

		public xmlDataEntryRecurrenceDaily Daily
		{
			get { return this.DailyField; }
			set { this.DailyField = value; }
		}

		public xmlDataEntryRecurrenceDailyWeekday DailyWeekday
		{
			get { return this.DailyWeekdayField; }
			set { this.DailyWeekdayField = value; }
		}

		public xmlDataEntryRecurrenceWeekly Weekly
		{
			get { return this.WeeklyField; }
			set { this.WeeklyField = value; }
		}

		public xmlDataEntryRecurrenceMonthlySpecific MonthlySpecific
		{
			get { return this.MonthlySpecificField; }
			set { this.MonthlySpecificField = value; }
		}

		public xmlDataEntryRecurrenceMonthlyFuzzy MonthlyFuzzy
		{
			get { return this.MonthlyFuzzyField; }
			set { this.MonthlyFuzzyField = value; }
		}

		public xmlDataEntryRecurrenceYearlySpecific YearlySpecific
		{
			get { return this.YearlySpecificField; }
			set { this.YearlySpecificField = value; }
		}

		public xmlDataEntryRecurrenceYearlyFuzzy YearlyFuzzy
		{
			get { return this.YearlyFuzzyField; }
			set { this.YearlyFuzzyField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ulong occurrenceCount
		{
			get { return this.occurrenceCountField; }
			set { this.occurrenceCountField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ulong startDate
		{
			get { return this.startDateField; }
			set { this.startDateField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ulong endDate
		{
			get { return this.endDateField; }
			set { this.endDateField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ulong maxDaysBefore
		{
			get { return this.maxDaysBeforeField; }
			set { this.maxDaysBeforeField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ulong maxDaysAfter
		{
			get { return this.maxDaysAfterField; }
			set { this.maxDaysAfterField = value; }
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class xmlDataEntryRecurrenceDaily
	{
		private ulong everyField;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ulong every
		{
			get { return this.everyField; }
			set { this.everyField = value; }
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class xmlDataEntryRecurrenceDailyWeekday
	{
	}

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class xmlDataEntryRecurrenceWeekly
	{
		private string onDaysField;
		private ulong everyField;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string onDays
		{
			get { return this.onDaysField; }
			set { this.onDaysField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ulong every
		{
			get { return this.everyField; }
			set { this.everyField = value; }
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class xmlDataEntryRecurrenceMonthlySpecific
	{
		private ulong dayField;
		private ulong everyField;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ulong day
		{
			get { return this.dayField; }
			set { this.dayField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ulong every
		{
			get { return this.everyField; }
			set { this.everyField = value; }
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class xmlDataEntryRecurrenceMonthlyFuzzy
	{
		private string dayNameField;
		private ulong everyField;
		private ulong occurrenceField;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string dayName
		{
			get { return this.dayNameField; }
			set { this.dayNameField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ulong every
		{
			get { return this.everyField; }
			set { this.everyField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ulong occurrence
		{
			get { return this.occurrenceField; }
			set { this.occurrenceField = value; }
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class xmlDataEntryRecurrenceYearlySpecific
	{
		private ulong dayField;
		private ulong monthField;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ulong day
		{
			get { return this.dayField; }
			set { this.dayField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ulong month
		{
			get { return this.monthField; }
			set { this.monthField = value; }
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class xmlDataEntryRecurrenceYearlyFuzzy
	{
		private string dayNameField;
		private ulong monthField;
		private ulong occurrenceField;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string dayName
		{
			get { return this.dayNameField; }
			set { this.dayNameField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ulong month
		{
			get { return this.monthField; }
			set { this.monthField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ulong occurrence
		{
			get { return this.occurrenceField; }
			set { this.occurrenceField = value; }
		}
	}
}
