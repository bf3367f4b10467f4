/*
 * Holds the key names the viewer uses for layout, data, calendar and XML settings, the icon file
 * names, and a PropertyBag for settings. PropertyBag keeps two maps, one for strings and one for
 * other objects, and lowers every key on read and write, so 'Orientation' and 'orientation' reach
 * the same entry. Each write through the indexer or SetObjValue raises PropertyModified with the
 * lowered key. String writes pass the old and new values, while object writes pass empty strings.
 * QuickLookup expands a %name% reference into its stored string.
 */
using System;
using System.Collections.Generic;

namespace HPIA_Viewer
{
	/// <summary>
	/// Constants used for layout purposes
	/// </summary>
	public class Constants
	{
		/// <summary>
		/// Reads an entry from the application's appSettings section; ConfigurationManager returns
		/// null for a key that is absent.
		/// </summary>
		public static string GetValue(string key)
		{
			return System.Configuration.ConfigurationManager.AppSettings[key];
		}
	}

	/// <summary>
	/// Key names for layout; when they are passed to PropertyBag they are lowered, so
	/// c_strEmailSortmethod, for example, is stored as 'emailsortmethod'.
	/// </summary>
	public class LayoutConstants : Constants
	{
		//define a constant here instead of referring to config file
		public const string c_strFontAntiScaleRatio = "FontAntiScaleRatio";

		public const string c_strFileName = "layout.xml";
		public const string c_strTopDown = "TopDown";
		public const string c_strLeftRight = "LeftRight";

		/// <summary>
		/// CurrentView reads these two keys from its Properties and writes the orientation key.
		/// </summary>
		public const string c_strOrientation = "orientation";
		public const string c_strCurrentView = "currentview";
		/// <summary>
		/// Same text as the items CurrentView adds to its orientation list, so a selected item can
		/// be compared with these.
		/// </summary>
		public const string c_strLandscape = "Landscape";
		public const string c_strPortrait = "Portrait";
		public const string c_strToday = "Today";

		public const string c_strDisplayWidth = "DisplayWidth";
		public const string c_strDisplayHeight = "DisplayHeight";
		public const string c_strDisplaySize = "DisplaySize";

		public const string c_strPaddDisplay = "padd";

		//Outlook module constants
		public const string c_strCalendarView = "Calendar";
		public const string c_strTasksView = "Tasks";
		public const string c_strEmailView = "Email";
		/// <summary>
		/// EmailListSortOption stores a SortType object under this key with SetObjValue and
		/// compares incoming keys against its lowered form.
		/// </summary>
		public const string c_strEmailSortmethod = "EmailSortMethod";
		public const string c_strContactView = "Contacts";

		//Optional Constant that enables constant focus on the active widgit. Should a key be pressed that causes focus to move to another control, focus is immediatly reastored to the the original control.
		public const string c_strDoNotChangeFocus = "DoNotChangeFocus";
		public const string c_strTabIndex = "TabIndex";

	}

	public class DataConstants : Constants
	{
		public const string c_strDataDir = "DataDir";
		public const string c_strDataKey = "Data";
		public const string c_strDetailedInformationSourceObject = "DetailedInformationSourceObject";
		public const string c_strDataDirectoryFile = "DataDirectoryFileName";
		public const string c_strSelectedDate = "SelectedDate";
		public const string c_strNumberOfTodayEntries = "NumberOfTodayEntries";
		public const string c_strMarked = "Marked";

		public const string c_strHigh = "High";
		public const string c_strNormal = "Normal";
		public const string c_strLow = "Low";

		public const string c_strContactFilter = "ContactFilter";
	}

	public class OutlookCalendarConstants : Constants
	{
		public const string c_strEarliestHour = "EarliestHourToDisplayOnCalendar";
		public const string c_strLatestHour = "LatestHourToDisplayOnCalendar";
		public const string c_strRowMinuteInterval = "CalendarRowMinuteInterval";
	}

	/// <summary>
	/// Element and attribute names for the XML data file. Unlike the classes around it, this one
	/// does not inherit Constants and so has no GetValue.
	/// </summary>
	public class XmlDataConstants
	{
		public const string c_strDataFile = "dataFile";
		public const string c_strName = "name";
		public const string c_strFullName = "fullname";
		public const string c_strType = "type";
		public const string c_strEntryId = "entryId";
		public const string c_strTasks = "tasks";
		public const string c_strTask = "task";
		public const string c_strCalendar = "calendar";
		public const string c_strContacts = "contacts";
		public const string c_strEmail = "email";
		public const string c_strBusinessNumber = "businessNumber";
		public const string c_strMobileNumber = "mobileNumber";
		public const string c_strPagerNumber = "pagerNumber";
		public const string c_strHomeNumber = "homeNumber";
		public const string c_strCompanyName = "companyName";
		public const string c_strBusinessFax = "businessFax";
		public const string c_strHomeFax = "homeFax";
		public const string c_HomeAddress = "homeAddress";
		public const string c_strBusinessAddress = "businessAddress";
		public const string c_strNotes = "notes";
		public const string c_strEntry = "entry";
		public const string c_strStartTime = "startTime";
		public const string c_strEndTime = "endTime";
		public const string c_strBaseDate = "baseDate";
		public const string c_strOrganizer = "organizer";
		public const string c_strRecurring = "recurring";
		public const string c_strExceptions = "exceptions";
		public const string c_strException = "exception";
		public const string c_strBusyStatus = "busyStatus";
		public const string c_strBody = "body";
		public const string c_strRequiredAttendees = "requiredAttendees";
		public const string c_strAttendee = "attendee";
		public const string c_strOptionalAttendees = "optionalAttendees";
		public const string c_strSubject = "subject";
		public const string c_strDueDate = "dueDate";
		public const string c_strStatus = "status";
		public const string c_strPriority = "priority";
		public const string c_strDate = "date";
		public const string c_strImportance = "importance";
		public const string c_strFlagStatus = "flagStatus";
		public const string c_strSensitivity = "sensitivity";
		public const string c_strFrom = "from";
		public const string c_strTo = "to";
		public const string c_strAddress = "address";
		public const string c_strAddresses = "addresses";
		public const string c_strCc = "cc";
		public const string c_strBcc = "bcc";
		public const string c_strContact = "contact";
		public const string c_strSourceFolder = "sourceFolder";
		public const string c_strFlagRequest = "flagRequest";
		public const string c_strLocation = "location";
		public const string c_strHasAttachments = "hasAttachments";
		public const string c_strAttachments = "attachments";
		public const string c_strAttachment = "attachment";
		public const string c_strTitle = "title";
		public const string c_strRecurrance = "recurrence";
		public const string c_strEvery = "every";
		public const string c_strStartDate = "startDate";
		public const string c_strEndDate = "endDate";
		public const string c_strOnDays = "onDays";
		public const string c_strDay = "day";
		public const string c_strDayName = "dayName";
		public const string c_strOccurence = "occurrence";
		public const string c_strOccurenceCount = "occurrenceCount";
		public const string c_strMaxDaysBefore = "maxDaysBefore";
		public const string c_strMaxDaysAfter = "maxDaysAfter";
		public const string c_strMonth = "month";
		/// <summary>
		/// Recurrence type names; these start with a capital letter, unlike the element names
		/// above.
		/// </summary>
		public const string c_strDaily = "Daily";
		public const string c_strDailyWeekly = "DailyWeekly";
		public const string c_strWeekly = "Weekly";
		public const string c_strMonthlySpecific = "MonthlySpecific";
		public const string c_strMonthlyFuzzy = "MonthlyFuzzy";
		public const string c_strYearlySpecific = "YearlySpecific";
		public const string c_strYearlyFuzzy = "YearlyFuzzy";
		public const string c_strMonday = "monday";
		public const string c_strTuesday = "tuesday";
		public const string c_strWednesday = "wednesday";
		public const string c_strThursday = "thursday";
		public const string c_strFriday = "friday";
		public const string c_strSaturday = "saturday";
		public const string c_strSunday = "sunday";
	}

	public class IconConstants : Constants
	{
		/// <summary>
		/// These fields are static but not const or readonly, so they can be reassigned at run
		/// time.
		/// </summary>
		public static string c_strIconPath = "Icons";

		/// <summary>
		/// Each array holds two files for the same icon, index 0 prefixed 11 and index 1 prefixed
		/// 15.
		/// </summary>
		public static string[] c_strAttachment = { "11_attachment.png", "15_attachment.png" };
		public static string[] c_strFlag = { "11_flag.png", "15_flag.png" };
		public static string[] c_strMeeting = { "11_meeting.png", "15_meeting.png" };
		public static string[] c_strHighPriority = { "11_priority.png", "15_priority.png" };
		public static string[] c_strNormalPriority = { "11_Normal_priority.png", "15_Normal_priority.png" };
		public static string[] c_strLowPriority = { "11_Low_priority.png", "15_Low_priority.png" };
		public static string[] c_strRecurring = { "11_recurring.png", "15_recurring.png" };
		public static string[] c_strSortAsc = { "11_sort_asc.png", "15_sort_asc.png" };
		public static string[] c_strSortDesc = { "11_sort_desc.png", "15_sort_desc.png" };

		/// <summary>
		/// Four tile images, reached by index 0 to 3 in the listed order.
		/// </summary>
		public static string[] c_strTimeAvailabilityTiles = { "calendar_tile_free.png",
															"calendar_tile_tentative.png",
															"calendar_tile_busy.png",
															"calendar_tile_ooo.png"};

		/// <summary>
		/// Indexed 0 to 3 as up, down, left, right.
		/// </summary>
		public static string[] c_strArrow = { "arrow_up.png", "arrow_down.png", "arrow_left.png", "arrow_right.png" };
	}

	/// <summary>
	/// A bag of properties.
	/// </summary>
	public class PropertyBag
	{
		//Holds a Dictionary of string key, string value pairs
		//Prepopulated with application defaults and overwritten by user settings.
		private IDictionary<string, string> i_dictStringBag;

		//Holds non-string objects added to the preferences store
		private IDictionary<string, object>  i_dictObjBag;

		/// <summary>
		/// Get returns null for a missing key instead of throwing. The key must not be null in
		/// either accessor, because ToLower is called on it.
		/// </summary>
		public string this[string key]
		{
			get
			{
				string strLowerKey = key.ToLower();
				if (!i_dictStringBag.ContainsKey(strLowerKey))
				{
					return null;
				}
				else
				{
					return (i_dictStringBag[strLowerKey]);
				}
			}
			set
			{
				string strLowerKey = key.ToLower();
				string strPrevious = null;
				// The old value is saved before removal so listeners get both values; the first
				// write of a key reports previous as null.
				if (i_dictStringBag.ContainsKey(strLowerKey))
				{
						strPrevious = i_dictStringBag[strLowerKey];
						i_dictStringBag.Remove(strLowerKey);	
				}
				// A null value is allowed, and reading it back returns null, which looks the same
				// as a missing key.
				i_dictStringBag.Add(strLowerKey, value);
				// Listeners run on every set, even when the value does not change: setting
				// 'Landscape' twice raises two events.
				if (PropertyModified != null)
				{
					PropertyModified(this, strLowerKey, strPrevious, value);
				}
			}
		}

		public PropertyBag ()
		{
			init();
		}
		
		/// <summary>
		/// Both maps start empty here, so any defaults have to be written in after construction.
		/// </summary>
		private void init()
		{
			i_dictStringBag = new System.Collections.Generic.Dictionary<string,string> ();
			i_dictObjBag = new System.Collections.Generic.Dictionary<string,object> ();
		}
		/// <summary>
		/// strKey is always lower case; previous and current carry the string values for indexer
		/// writes and are empty for SetObjValue writes.
		/// </summary>
		public delegate void PropertyModifiedHandlerDelegate(object sender, string strKey, string previous, string current);
		public event PropertyModifiedHandlerDelegate PropertyModified;

		/// <summary>
		/// Set a non-string value into the bag.
		/// </summary>
		/// <param name="strKey">Key to get the property</param>
		/// <param name="value">The non-string value.</param>
		public void  SetObjValue(string strKey, object value)
		{
			//set all keys to lower case
			string strLowerKey = strKey.ToLower();
			
			//Overwrite existing values
			if (i_dictObjBag.ContainsKey(strLowerKey))
			{
				 i_dictObjBag.Remove(strLowerKey);
			}
			i_dictObjBag[strLowerKey] = value;

			//notify listeners of the change
			if (PropertyModified != null)
			{
				// Since both strings are empty, listeners must fetch the new object themselves
				// with GetObjValue, as EmailListSortOption does for its sort key.
				PropertyModified(this, strLowerKey, String.Empty, String.Empty);
			}
		}

		/// <summary>
		/// Get a property, non-string values supported for now.
		/// </summary>
		/// <param name="strKey">Key to get the property</param>
		/// <returns></returns>
		public object GetObjValue(string strKey)
		{
			// A null key throws; a missing key returns null, so callers that cast the result to an
			// enum such as SortType need the key to exist.
			string strLowerKey = strKey.ToLower();
			
			if (i_dictObjBag.ContainsKey(strLowerKey))
			{
				return i_dictObjBag[strLowerKey];
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// A value that starts and ends with % is treated as a reference into the string map, and
		/// any other value is returned as given. For example, '%Orientation%' returns whatever is
		/// stored under 'orientation'. Unlike the indexer, a missing key here throws
		/// KeyNotFoundException.
		/// </summary>
		public string QuickLookup(string strKeyValue)
		{	//expand embedded properties
			if (strKeyValue.StartsWith("%") && strKeyValue.EndsWith("%"))
			{	//lookup the property
				// Trim removes every leading and trailing %, so '%%CurrentView%%' also resolves to
				// the 'currentview' entry.
				return i_dictStringBag[strKeyValue.Trim(new char[] { '%' }).ToLower()];
			}
			else
			{
				return (strKeyValue);
			}
		}
	}
}
