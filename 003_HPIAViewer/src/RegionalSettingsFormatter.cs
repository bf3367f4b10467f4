using System;

namespace HPIA_Viewer
{
	/// <summary>
	/// Summary description for RegionalSettingsFormatter.
	/// </summary>
	public class RegionalSettingsFormatter
	{
		private System.Globalization.DateTimeFormatInfo i_DateTimeFormat;
		
		private string i_strShortTimeFormat;
		private string i_strShortTimeFormatWithAmPm;
		private string i_strHrFormat;
				
		public RegionalSettingsFormatter()
		{
			// The culture is captured once, so later changes to the thread culture do not affect
			// this instance.
			i_DateTimeFormat = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat;
			
			//assume they dont want to show second and microsecond, set those blank, it is assumed their is a MIL format that have longer and shorter time pattern
			i_strShortTimeFormatWithAmPm = i_DateTimeFormat.LongTimePattern.Replace(i_DateTimeFormat.TimeSeparator + "ss", "").Replace("ss", "");

			//remove the AM PM strahgt away since WINDOWS does not know how to handle it right
			i_strShortTimeFormat = i_strShortTimeFormatWithAmPm.Replace("tt" , "");

			//create the hour-only format by removing the minutes
			i_strHrFormat = i_DateTimeFormat.LongTimePattern.Replace(i_DateTimeFormat.TimeSeparator + "mm", "").Replace("mm", "");
			
			//remove the seconds if exist
			i_strHrFormat = i_strHrFormat.Replace(i_DateTimeFormat.TimeSeparator + "ss", "").Replace("ss", "");

			//take the AM/PM out as well which is built into the time format
			i_strHrFormat = i_strHrFormat.Replace("tt" , "");

			//a single specifier needs a % prefix to be read as a custom format
			if(i_strHrFormat.Length == 1)
				i_strHrFormat = "%" + i_strHrFormat;
		}

		public string ToShortTimeString(DateTime dtmTime)
		{	//use known TimeStamp format
			return dtmTime.ToString(i_strShortTimeFormat);
		}
		public string ToShortTimeStringWithOptionalAmPm(DateTime dtmTime)
		{	//use known TimeStamp format
			return dtmTime.ToString(i_strShortTimeFormatWithAmPm);
		}
		public string ToLongTimeString(DateTime dtmTime)
		{	//use known TimeStamp format
			return dtmTime.ToString(i_DateTimeFormat.LongTimePattern);
		}
		public string ToShortDateString(DateTime dtmTime)
		{
			return dtmTime.ToString(i_DateTimeFormat.ShortDatePattern);
		}
		public string ToHourString(DateTime dtmTime)
		{
			return dtmTime.ToString(i_strHrFormat);
		}
		public string ToLongDateString(DateTime dtmTime)
		{
			return dtmTime.ToString(i_DateTimeFormat.LongDatePattern);
		}
		public string PMDesignator()
		{
			return i_DateTimeFormat.PMDesignator;
		}
		public string AMDesignator()
		{
			return i_DateTimeFormat.AMDesignator;
		}
	}
}
