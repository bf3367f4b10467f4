/*
 * Loads a language file of key=value lines into a single shared string table and serves text and
 * integers from it by key. A caller gets the shared instance from GetInstance, calls LoadReasource
 * once to pick a file for the current culture and fill the table, and then looks strings up with
 * GetStringValue, GetIntValue or GetFormattedString. All lookups uppercase the key, so they ignore
 * case. ResourceLoaderConstants holds the key names that other code passes in.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace HPIA_Viewer
{
	/// <summary>
	/// Keeps the language strings in one table shared through GetInstance; the private constructor
	/// stops other code from creating more instances.
	/// </summary>
	internal class ResourceLoader
	{
		/// <summary>
		/// The last fallback language, tried only when no file for the current culture's names is
		/// found.
		/// </summary>
		private const string c_strDefaultLang = "ENU";
		private const string c_strLanguageFilePrefix="HPIAViewer.";
		private const string c_strLanguageFileSuffix=".lang";
        private const string c_strLanguageFileFolder = ".\\Data\\Language\\";
		/// <summary>
		/// Holds the one instance, created by the first call to GetInstance.
		/// </summary>
		private static ResourceLoader g_Loader;

		/// <summary>
		/// Maps uppercased keys to their unescaped values; it is filled only by LoadReasource.
		/// </summary>
		private Hashtable i_dictStringTable = new Hashtable();
       
		private ResourceLoader()
		{
		}

		/// <summary>
		/// Returns the current thread culture's three-letter Windows language name and logs it.
		/// </summary>
		public string GetDefaultLanguage()
		{
            //Set the default language to the system
            string strDefLang = System.Threading.Thread.CurrentThread.CurrentCulture.ThreeLetterWindowsLanguageName;
            HPIAEventLog.Instance.Info("System default language is {0}", strDefLang);

            return strDefLang;
		}

		public bool LoadReasource()
		{
			// Both the three-letter and the two-letter names come from the calling thread's
			// current culture.
			return LoadReasource(GetDefaultLanguage(), System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName);
		}

        /// <summary>
        /// Tries up to four file names in order: the three-letter name, the two-letter name, the
        /// first two characters of the three-letter name, and then ENU. For example, with the names
        /// "ENU" and "en" it tries HPIAViewer.ENU.lang, then HPIAViewer.en.lang, then
        /// HPIAViewer.EN.lang, then HPIAViewer.ENU.lang. It returns false if no file exists or the
        /// file can't be opened, and true after a file has been read.
        /// </summary>
        public bool LoadReasource(string str3LetterLanguageName, string str2LetterLanguageName)
        {
            System.IO.FileInfo objFileInfo = new System.IO.FileInfo(Utility.GetResourcePath(c_strLanguageFileFolder + c_strLanguageFilePrefix + str3LetterLanguageName + c_strLanguageFileSuffix));
            if (objFileInfo.Exists == false)
            {
                objFileInfo = null;
                objFileInfo = new System.IO.FileInfo(Utility.GetResourcePath(c_strLanguageFileFolder + c_strLanguageFilePrefix + str2LetterLanguageName + c_strLanguageFileSuffix));
                if (objFileInfo.Exists == false)
                {
                    objFileInfo = null;
                    // Substring(0, 2) needs at least two characters in the three-letter name; it
                    // runs only when the first two files are missing.
                    objFileInfo = new System.IO.FileInfo(Utility.GetResourcePath(c_strLanguageFileFolder + c_strLanguageFilePrefix + str3LetterLanguageName.Substring(0, 2) + c_strLanguageFileSuffix));
                    if (objFileInfo.Exists == false)
                    {
                        HPIAEventLog.Instance.Warning("Language file '{0}' not found, will try using default language file.", objFileInfo.FullName);
                        objFileInfo = null;
                        objFileInfo = new System.IO.FileInfo(Utility.GetResourcePath(c_strLanguageFileFolder + c_strLanguageFilePrefix + c_strDefaultLang + c_strLanguageFileSuffix));
                        if (objFileInfo.Exists == false)
                        {
                            // Returning here leaves any table loaded by an earlier call in place,
                            // because the clear below hasn't run yet.
                            HPIAEventLog.Instance.Warning("Default Language file '{0}' not found, Unable to continue.", objFileInfo.FullName);
                            return false;
                        }
                    }
                }
            }
            else
                HPIAEventLog.Instance.Info("Using language file {0}.", objFileInfo.FullName);

            // Clearing makes a reload replace the old strings instead of adding to them. If
            // OpenText fails after this, the method returns false with an empty table.
            if (i_dictStringTable.Count > 0)
            {
                i_dictStringTable.Clear();
            }

            string strLine = string.Empty;
            string strKey = string.Empty;
            string strValue = string.Empty;
            int CharPos;
            String[] tokens;
            StreamReader reader = null;
            try
            {
                reader = objFileInfo.OpenText();
            }
            catch (System.Exception)
            {
                return false;
            }

            // Lines are read until end of file and handled one at a time.
            while ((strLine = reader.ReadLine()) != null )
            {
                // Only a "#" in the very first column marks a comment; a line that starts with a
                // space and then "#" is still parsed.
                if (!strLine.StartsWith("#"))
                {
                    // Skips lines that are empty or hold only spaces; a line of tabs goes on and
                    // is dropped later because it has no '='.
                    if (strLine.TrimStart(' ') != string.Empty)
                    {
                        // Splits at the first '=', so the value may itself contain '='; for "MSG =
                        // a=b" the key is "MSG" and the value is "a=b".
                        CharPos = strLine.IndexOf('=');

                        tokens = new string[2];
                        if (CharPos >= 0 && CharPos < strLine.Length)
                        {
                            tokens[0] = strLine.Substring(0, CharPos).Trim();
                            tokens[1] = strLine.Substring(CharPos + 1).Trim();
                        }

                        // A line without '=', or with an empty key or value after trimming (such
                        // as "TITLE="), is ignored.
                        if (tokens[0] != null && tokens[0].Length > 0 && tokens[1] != null && tokens[1].Length > 0)
                        {
                            strKey = tokens[0];
                            strValue = tokens[1];

                            // Turns the literal escapes \n, \t and \" into a newline, a tab and a
                            // quote. For example, "Line1\nLine2" becomes two lines.
                            strValue = strValue.Replace("\\n", System.Environment.NewLine);
                            strValue = strValue.Replace("\\t", "\t");
                            strValue = strValue.Replace("\\\"", "\"");

                            // Keys are stored uppercased, and if a key occurs more than once, the
                            // first line wins.
                            if (!i_dictStringTable.Contains(strKey.ToUpper()))
                            {
                                i_dictStringTable.Add(strKey.ToUpper(), strValue);
                            }
                        }
                    }
                }
            }
            reader.Close();
            return true;
        }                       
	

		/// <summary>
		/// Gets the string from the language resource
		/// </summary>
		/// <param name="strKey"></param>
		public string GetStringValue(string strKey)
		{
            // The lookup uppercases the key to match how keys were stored, so "title" finds TITLE.
            if (i_dictStringTable.Contains(strKey.ToUpper()))
            {
                return (string)i_dictStringTable[strKey.ToUpper()];
            }

            // A missing key gives an empty string and a logged warning, not an exception.
            HPIAEventLog.Instance.Warning("Key '{0}' not found in resource file", strKey);
            return string.Empty;
 		}

        public int GetIntValue(string strKey)
        {
            // Returns 0 when the key is missing or its value isn't a valid int, because TryParse
            // sets the result to 0 on failure. No warning is logged here, unlike in
            // GetStringValue.
            int nValue = 0;

            if (i_dictStringTable.Contains(strKey.ToUpper()))
            {
                int.TryParse(i_dictStringTable[strKey.ToUpper()].ToString(), out nValue);
            }

            return nValue;
        }

		/// <summary>
		/// Equivalent to a singleton class
		/// </summary>
		/// <remarks>
		/// Ensures that there is only one instance of resource loader class
		/// </remarks>
		public static ResourceLoader GetInstance()
		{
			// Creates the instance lazily on first use, and every later call returns the same
			// object.
			if( g_Loader == null )
			{
				g_Loader = new ResourceLoader();
				return g_Loader;
			}
			else
				return g_Loader;
		}

		/// <summary>
		/// Uses the looked-up text as the format string for string.Format. A missing key gives an
		/// empty result, and a placeholder index beyond the substitutions makes string.Format throw
		/// a FormatException.
		/// </summary>
		public static string GetFormattedString(string key, params Object[] substitutions)
		{
			return string.Format(GetInstance().GetStringValue(key), substitutions);
		}

	}

    /// <summary>
    /// Key names to pass to the lookup methods; they are already uppercase, and a language file
    /// line must use the same name, in any case, for the lookup to succeed.
    /// </summary>
    internal class ResourceLoaderConstants
    {
        public const string c_strApplicationCopyrights = "APPLICATOIN_COPYRIGHT";
        public const string c_strApplicationLanguage = "APPLICATION_LANGUAGE";
        public const string c_strApplicationTitle = "APPLICATION_TITLE";
        public const string c_strRightToLeft = "LANGUAGE_RIGHT_TO_LEFT";
        public const string c_strAddress = "ADDRESS";
        public const string c_strAll = "ALL";
        public  const string c_strAttendees = "ATTENDEES"; 
        public  const string c_strCell = "CELL"; 
        public  const string c_strCompany = "COMPANY"; 
        public  const string c_strDESCRIPTION = "DESCRIPTION"; 
        public  const string c_strDetailedInformationTitle = "DETAILED_INFORMATION";
        public  const string c_strDetailEmail = "DETAILEMAIL";
        public  const string c_strEmail = "EMAIL"; 
        public  const string c_strFax = "FAX"; 
        public  const string c_strHomeFax = "HOMEFAX"; 
        public  const string c_strHome = "HOME"; 
        public  const string c_strHomeAddress = "HOMEADDRESS";
        public  const string c_strLocation = "LOCATION"; 
        public  const string c_strName = "NAME"; 
        public  const string c_strNotes = "NOTES"; 
        public  const string c_strMembers = "MEMBERS"; 
        public  const string c_strOffice = "OFFICE"; 
        public  const string c_strOfficeAddress = "OFFICEADDRESS"; 
        public  const string c_strOrganizer = "ORGANIZER"; 
        public  const string c_strPager = "PAGER"; 
        public  const string c_strStatus = "STATUS"; 
        public const string c_strTitle = "TITLE"; 
        public const string c_strTodayString = "TODAY"; 
        public const string c_strNoUpcomingEvents = "NO_UPCOMING_EVENTS"; 
        public const string c_strAllDay = "ALL_DAY";
        public  const string c_strNone = "NONE";
        public const string c_strErrorLoadLayout = "ERROR_LOAD_LAYOUT";
        public  const string c_strResizeLayoutError = "ERROR_RESIZE_LAYOUT";
        public  const string c_strLoadControlError = "LOAD_CONTROL_ERROR";
        public  const string c_strDataReadError = "DATA_READ_ERROR";
        public const string c_strCC = "CC";
        public  const string c_strFrom = "FROM";
        public  const string c_strReceived = "RECEIVED";
        public  const string c_strSubject = "SUBJECT";
        public  const string c_strTo = "TO";
        public  const string c_strTT_HighPriority = "HIGH_PRIORITY";
        public  const string c_strTT_NormalPriority = "NORMAL_PRIORITY";
        public  const string c_strTT_LowPriority = "LOW_PRIORITY";
        public  const string c_strTT_PriorityHead = "PRIORITY";
        public  const string c_strTT_Attachment = "ATTACHMENT";
        public  const string c_strTT_Flag = "FLAG";
        public  const string c_strTT_Meeting = "MEETING";
        public  const string c_strTT_RecurringEvent = "RECURRING_EVENT";
        public  const string c_strSortType = "SORTTYPE_";
        public  const string c_strSortBy = "SORTBY";
        public  const string c_strEvtLog_ExitSandbox = "EVTLOG_EXIT_SANDBOX";
        public  const string c_strEvtLog_InvalidCommandLine = "EVTLOG_INVALIDCOMMANDLINE";
        public  const string c_strEvtLog_DataReaderThreadFail = "EVTLOG_DATAREADERTHREADFAIL";
        public  const string c_strEvtLog_LoadLayoutError = "EVTLOG_LOADLAYOUTERROR";
        public  const string c_strEvtLog_xmlReadStart = "EVTLOG_XMLREADSTART";
        public  const string c_strEvtLog_XmlReadComplete = "EVTLOG_XMLREADCOMPLETE";
        public  const string c_strEvtLogOrientationChanged = "EVTLOG_ORIENTATIONCHANGED";
        public  const string c_strLoadDataDirError = "EVTLOG_LOADDATADIRERROR";
        public  const string c_strEvtLog_ReadLayoutWarning = "EVTLOG_READLAYOUTWARNING";
        public  const string c_strEvtLogRebuildLayoutError = "EVTLOGREBUILDLAYOUTERROR";
        public  const string c_str123Text = "123TEXT";
        public  const string c_strEvtLog_ErrorLoadInfo = "EVTLOG_ERRORLOADINFO";
        public  const string c_strWrongDirectionExc = "WRONGDIRECTIONEXC";
        public  const string c_strEvtLog_LoadDataDir = "EVTLOG_LOADDATADIR";
        public  const string c_strViewNotExists = "VIEW_NOT_EXISTS";
        public  const string c_strInvalidElementDirection = "ERROR_INVALIDELEMENTDIRECTION";
    }
}
