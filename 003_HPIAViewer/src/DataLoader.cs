/*
 * Reads a set of XML data files on a worker thread and merges their records into one shared static
 * xmlData object. BeginXmlReadAsyc sets up a DataLoader from Constants and starts Read on a new
 * thread. Read opens a directory file that lists data files by name and type, then passes each
 * existing file to the loader for calendar, contacts, email or tasks. Each loader walks its file
 * with an XmlReader, builds records and merges them into the shared object through AppendArray;
 * recurring calendar entries are expanded into dated copies within a window around today. The
 * static events LoadBegin, LoadError and LoadComplete report progress, and Read fills the shared
 * object only on its first call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Threading;

namespace HPIA_Viewer
{
    /// <summary>
    /// Instances hold only the two path settings. Everything loaded goes into static state, so all
    /// instances share one result and one set of event subscribers.
    /// </summary>
    class DataLoader
    {

        #region Internal Variables
        /// <summary>
        /// Name of the directory file. Read joins it to the data directory, and every data file it
        /// lists is looked up in that same directory.
        /// </summary>
        private string i_strDirectoryfilename = String.Empty;
        /// <summary>
        /// Data directory, which may contain %AppData% or %LocalAppData%; Read replaces these with
        /// the current user's folders. A trailing '/' is trimmed and then added back in Read.
        /// </summary>
        private string i_strDataDirPath = String.Empty;
        /// <summary>
        /// Shared result of the load. It is null until the first Read, and its being non-null is
        /// what makes every later Read return at once. Each loader merges its records into one of
        /// its arrays.
        /// </summary>
        private static XmlInfo.xmlData g_XmlDataFinal;
        /// <summary>
        /// Set true by Read after every listed file has been handled; it stays false when the
        /// directory file is missing.
        /// </summary>
        private static bool g_LoadComplete = false;
        #endregion

        #region Public events
        //
        // XmlLoadComplete
        //      Event to give us a call back when we are done reading the file
        //

        #region XmlLoadCompleteDelegate
        public delegate void XmlLoadCompleteDelegate(XmlInfo.xmlData finalData);
        /// <summary>
        /// Raised by Read when it finishes, with the shared data. Handlers run on whichever thread
        /// called Read, which for BeginXmlReadAsyc is the worker thread.
        /// </summary>
        public static event XmlLoadCompleteDelegate LoadComplete;
        #endregion

        #region XmlLoadError
        public delegate void XmlLoadErrorDelegate(string strFullFileName, Exception ex);
        /// <summary>
        /// Raised by OpenXmlTextReader with the file name and the exception when a file cannot be
        /// opened; the caller then skips that file.
        /// </summary>
        public static event XmlLoadErrorDelegate LoadError;
        #endregion

        #region XmlLoadBeginDelegate
        public delegate void XmlLoadBeginDelegate();
        /// <summary>
        /// Raised only on the first Read, after the shared object is created and before any file is
        /// opened.
        /// </summary>
        public static event XmlLoadBeginDelegate LoadBegin;
        #endregion

        #endregion

        #region accessors
        public string DirectoryFileName
        {
            get { return i_strDirectoryfilename; }
            set { i_strDirectoryfilename = value; }
        }
        public string DataDirPath
        {
            get { return i_strDataDirPath; }
            set { i_strDataDirPath = value; }
        }

        /// <summary>
        /// Static, so it reports the one shared load; Read sets it only after the listed files have
        /// been processed.
        /// </summary>
        public static Boolean IsLoadComplete
        {
            get { return g_LoadComplete; }
            set { g_LoadComplete = value; }
        }
        #endregion

        /// <summary>
        /// Reads the directory file and keeps a record for each dataFile element that has name,
        /// type and entryId attributes and a type of tasks, calendar, contacts or email; all other
        /// elements are skipped. Returns false only when the file could not be opened. A parse
        /// error is logged and stops the scan, but the records found so far are still stored and
        /// true is returned, so Read goes on to load them.
        /// </summary>
        private bool LoadDataDirectoryFile(string strFileFullName)
        {
           
            XmlTextReader reader = OpenXmlTextReader(strFileFullName);
            if (reader == null)
            {
                //could not load file.
                return false;
            }
            HPIA_Viewer.XmlInfo.xmlDataDataFile Item = null;
            string strItem = String.Empty;
            List<HPIA_Viewer.XmlInfo.xmlDataDataFile> listItems = new List<HPIA_Viewer.XmlInfo.xmlDataDataFile>();
            try
            {
                while (reader.Read())
                {
                    
                    // Attributes are read while the reader is on the start tag. GetAttribute
                    // returns null for a missing attribute, and the null check below uses that to
                    // drop incomplete entries.
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "dataFile")
                    {
                        Item = new HPIA_Viewer.XmlInfo.xmlDataDataFile();
                        Item.name = reader.GetAttribute("name");
                        strItem = reader.GetAttribute("type");
                        Item.entryId = reader.GetAttribute("entryId");
                        if (Item.name != null && strItem != null && Item.entryId != null)
                        {
                            if (strItem == "tasks")
                            {
                                Item.type = HPIA_Viewer.XmlInfo.xmlDataDataFileType.tasks;
                            }
                            else if (strItem == "calendar")
                            {
                                Item.type = HPIA_Viewer.XmlInfo.xmlDataDataFileType.calendar;
                            }
                            else if (strItem == "contacts")
                            {
                                Item.type = HPIA_Viewer.XmlInfo.xmlDataDataFileType.contacts;
                            }
                            else if (strItem == "email")
                            {
                                Item.type = HPIA_Viewer.XmlInfo.xmlDataDataFileType.email;
                            }
                            else
                            {
                                // An unknown type string skips the Add, so that file never reaches
                                // a loader.
                                continue; //invalid type.
                            }

                            listItems.Add(Item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                HPIAEventLog.Instance.Error(ex, ResourceLoader.GetInstance().GetStringValue("EVTLOG_ERRORLOADINFO"), "Directory");
            }
            finally
            {
                reader.Close();

                // Runs even after an error. This replaces dataFile rather than merging into it, so
                // Read's foreach sees exactly the records gathered here, or an empty array when
                // there were none.
                g_XmlDataFinal.dataFile = new HPIA_Viewer.XmlInfo.xmlDataDataFile[listItems.Count];
                listItems.CopyTo(g_XmlDataFinal.dataFile);
            }
            return true;
        }

        /// <summary>
        /// Builds one record per contact element. name and fullname become empty strings when
        /// absent, while the other attributes stay null. The child elements notes, homeAddress,
        /// businessAddress and addresses are read from the contact's subtree. On error the scan
        /// stops, and the contacts gathered so far are still merged into the shared array.
        /// </summary>
        private void LoadDataContacts(string strFileFullName)
        {
           
            XmlTextReader reader = OpenXmlTextReader(strFileFullName);
            if (reader == null)
            {
                //could not load file.
            
                return;
            }
            HPIA_Viewer.XmlInfo.xmlDataContact contact = null;
            List<HPIA_Viewer.XmlInfo.xmlDataContact> listContacts = new List<HPIA_Viewer.XmlInfo.xmlDataContact>();
            try
            {
                while (reader.Read())
                {
                   
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "contact")
                    {
                        contact = new HPIA_Viewer.XmlInfo.xmlDataContact();
                        contact.name = Utility.EmptyStringForNull(reader.GetAttribute("name"));
                        contact.fullname = Utility.EmptyStringForNull(reader.GetAttribute("fullname"));
                        contact.email = reader.GetAttribute("email");
                        contact.businessNumber = reader.GetAttribute("businessNumber");
                        contact.mobileNumber = reader.GetAttribute("mobileNumber");
                        contact.pagerNumber = reader.GetAttribute("pagerNumber");
                        contact.homeNumber = reader.GetAttribute("homeNumber");
                        contact.companyName = reader.GetAttribute("companyName");
                        contact.businessFax = reader.GetAttribute("businessFax");
                        contact.homeFax = reader.GetAttribute("homeFax");
                        contact.title = reader.GetAttribute("title");
                        contact.entryId = reader.GetAttribute("entryId");

                        // ReadSubtree limits the inner loop to this contact's descendants, so
                        // child elements belonging to the next contact are not picked up here.
                        XmlReader subReader = reader.ReadSubtree();
                        if (subReader != null)
                        {
                            while (subReader.Read())
                            {
                                if (subReader.Name == "notes")
                                {
                                    // ReadElementString consumes the element and moves the reader
                                    // past it. Because the following checks are separate ifs
                                    // rather than else-ifs, the node it lands on is tested by them
                                    // in the same pass.
                                    contact.notes = subReader.ReadElementString();
                                }
                                if (subReader.Name == "homeAddress")
                                {
                                    contact.homeAddress = subReader.ReadElementString();
                                }
                                if (subReader.Name == "businessAddress")
                                {
                                    contact.businessAddress = subReader.ReadElementString();
                                }
                                if (subReader.Name == "addresses")
                                {
                                    // Each address child's text becomes one array item. A contact
                                    // without an addresses element leaves addresses unset.
                                    XmlReader subReader2 = subReader.ReadSubtree();
                                    if (subReader2 != null)
                                    {
                                        //using a list and appending since we dont know how many addresses that 
                                        //we are going to get.
                                        List<string> tmpAddresses = new List<string>();
                                        string strAddress = "";
                                        while (subReader2.Read())
                                        {
                                            if (subReader2.NodeType == XmlNodeType.Element && subReader2.Name == "address")
                                            {
                                                strAddress = subReader2.ReadString();
                                                if (strAddress != null)
                                                {
                                                    tmpAddresses.Add(strAddress);
                                                }
                                            }
                                        }
                                        contact.addresses = new string[tmpAddresses.Count];
                                        tmpAddresses.CopyTo(contact.addresses);
                                    }
                                }
                            }
                        }

                        // Every contact element is added, even one that has no attributes at all.
                        listContacts.Add(contact);
                       
                    }
                }
            }
            catch (Exception ex)
            {
                HPIAEventLog.Instance.Error(ex, ResourceLoader.GetInstance().GetStringValue("EVTLOG_ERRORLOADINFO"), "Contacts");
            }
            finally
            {
                reader.Close();

                // Merges instead of replacing, so several contacts files listed in the directory
                // file add up.
                g_XmlDataFinal.contact = AppendArray<XmlInfo.xmlDataContact>(listContacts, g_XmlDataFinal.contact);
            }
            
        }

        /// <summary>
        /// Opens the file read-only and wraps it in an XmlTextReader. Any failure to open, such as
        /// a missing file or denied access, raises LoadError and returns null, and every caller
        /// treats null as a reason to skip that file. Opening does not parse, so malformed XML
        /// shows up later, inside the callers' read loops.
        /// </summary>
        private static XmlTextReader OpenXmlTextReader(string strFullFileName)
        {
            XmlTextReader reader = null;
            FileStream fs = null;
            try
            {
                fs = new FileStream(strFullFileName, FileMode.Open, FileAccess.Read);
                reader = new XmlTextReader(fs);
                // A null XmlResolver stops the reader from resolving external resources, such as
                // DTDs, that the file refers to.
                reader.XmlResolver = null;
            }
            catch (Exception ex)
            {
                if (LoadError != null)
                {
                    LoadError(strFullFileName, ex);
                }
                
            }

            return reader;
        }
        /// <summary>
        /// Builds an entry from the node the reader is on, which must be an entry or exception
        /// start element. On any other node, or with a null reader, it returns null without moving
        /// the reader. For a match it reads the attributes, then walks the element's subtree for
        /// recurrence, attendees, body and exceptions. LoadDataCalender calls it for every node of
        /// the calendar file, and it calls itself for each exception.
        /// </summary>
        private XmlInfo.xmlDataEntry LoadCalendarEntry(ref XmlReader reader)
        {
            ulong startTimeInt = 0;
            ulong endTimeInt = 0;
            ulong baseDateInt = 0;
            Boolean recurInt = false;
            string strRequired = string.Empty;
            string strOptional = string.Empty;

            XmlInfo.xmlDataEntry entry = null;
            if (reader == null)
            {
                return entry;
            }

            if (reader.NodeType == XmlNodeType.Element)
            {
                if (reader.Name == "entry" || reader.Name == "exception")
                {
                    entry = new HPIA_Viewer.XmlInfo.xmlDataEntry();
                    entry.location = reader.GetAttribute("location");
                    entry.priority = reader.GetAttribute("priority");
                    
                    // TryParse leaves 0 when an attribute is missing or is not a number, so a bad
                    // time yields 0 instead of an exception.
                    ulong.TryParse(reader.GetAttribute("startTime"), out startTimeInt);
                    ulong.TryParse(reader.GetAttribute("endTime"), out endTimeInt);
                    ulong.TryParse(reader.GetAttribute("baseDate"), out baseDateInt);
                    entry.organizer = reader.GetAttribute("organizer");
                    
                    bool.TryParse(reader.GetAttribute("recurring"), out recurInt);
                    entry.recurring = recurInt;
                    // busy is the default. A busyStatus attribute replaces it only when it equals
                    // one of the enum names, ignoring case; for example, 'BUSY' matches busy.
                    entry.busyStatus = HPIA_Viewer.XmlInfo.xmlDataEntryBusyStatus.busy;
                    string busyStat = reader.GetAttribute("busyStatus");
                    if (busyStat != null)
                    {
                        busyStat = busyStat.ToLower();
                        foreach (HPIA_Viewer.XmlInfo.xmlDataEntryBusyStatus busy in Enum.GetValues(typeof(HPIA_Viewer.XmlInfo.xmlDataEntryBusyStatus)))
                        {
                            if (busy.ToString().ToLower().Equals(busyStat))
                            {
                                entry.busyStatus = busy;
                                break;
                            }
                        }
                    }
                   
                    entry.startTime = startTimeInt;
                    entry.endTime = endTimeInt;
                    entry.baseDate = baseDateInt;

                    entry.entryId = reader.GetAttribute("entryId");
                    entry.sourceFolder = reader.GetAttribute("sourceFolder");
                    entry.subject = Utility.EmptyStringForNull(reader.GetAttribute("subject"));

                    XmlReader subReader0 = reader.ReadSubtree();
                    if (subReader0 != null)
                    {
                        while (subReader0.Read())
                        {
                            // Unlike the entry's own times, the recurrence numbers use
                            // ulong.Parse, so a missing or non-numeric attribute throws. The
                            // exception leaves this method and ends LoadDataCalender's read of the
                            // whole file.
                            if (subReader0.Name == "recurrence")
                            {
                                XmlInfo.xmlDataEntryRecurrence recurr = new HPIA_Viewer.XmlInfo.xmlDataEntryRecurrence();
                                entry.recurrence = recurr;
                                entry.recurrence.occurrenceCount = ulong.Parse(subReader0.GetAttribute("occurrenceCount"));
                                entry.recurrence.startDate = ulong.Parse(subReader0.GetAttribute("startDate"));
                                entry.recurrence.endDate = ulong.Parse(subReader0.GetAttribute("endDate"));
                                entry.recurrence.maxDaysBefore = ulong.Parse(subReader0.GetAttribute("maxDaysBefore"));
                                entry.recurrence.maxDaysAfter = ulong.Parse(subReader0.GetAttribute("maxDaysAfter"));

                                XmlReader subReader = subReader0.ReadSubtree();
                                if (subReader != null)
                                {
                                    while (subReader.Read())
                                    {
                                        // Names are matched on every node of the subtree, and
                                        // DailyWeekly is treated as DailyWeekday. If several
                                        // patterns appear, each is stored, and AddRecurringEvents
                                        // uses the first one that is set in its own order of
                                        // checks.
                                        switch (subReader.Name)
                                        {
                                            case "Daily":
                                                recurr.Daily = new HPIA_Viewer.XmlInfo.xmlDataEntryRecurrenceDaily();
                                                recurr.Daily.every = ulong.Parse(subReader.GetAttribute("every"));
                                                break;
                                            case "DailyWeekly":
                                            case "DailyWeekday":
                                                recurr.DailyWeekday = new HPIA_Viewer.XmlInfo.xmlDataEntryRecurrenceDailyWeekday();
                                                break;
                                            case "Weekly":
                                                recurr.Weekly = new HPIA_Viewer.XmlInfo.xmlDataEntryRecurrenceWeekly();
                                                recurr.Weekly.onDays = subReader.GetAttribute("onDays");
                                                recurr.Weekly.every = ulong.Parse(subReader.GetAttribute("every"));
                                                break;
                                            case "MonthlySpecific":
                                                recurr.MonthlySpecific = new HPIA_Viewer.XmlInfo.xmlDataEntryRecurrenceMonthlySpecific();
                                                recurr.MonthlySpecific.day = ulong.Parse(subReader.GetAttribute("day"));
                                                recurr.MonthlySpecific.every = ulong.Parse(subReader.GetAttribute("every"));                                                
                                                break;
                                            case "MonthlyFuzzy":
                                                recurr.MonthlyFuzzy = new HPIA_Viewer.XmlInfo.xmlDataEntryRecurrenceMonthlyFuzzy();
                                                recurr.MonthlyFuzzy.dayName = subReader.GetAttribute("dayName");
                                                recurr.MonthlyFuzzy.every = ulong.Parse(subReader.GetAttribute("every"));
                                                recurr.MonthlyFuzzy.occurrence = ulong.Parse(subReader.GetAttribute("occurrence"));
                                                break;
                                            case "YearlySpecific":
                                                recurr.YearlySpecific = new HPIA_Viewer.XmlInfo.xmlDataEntryRecurrenceYearlySpecific();
                                                recurr.YearlySpecific.day = ulong.Parse(subReader.GetAttribute("day"));
                                                recurr.YearlySpecific.month = ulong.Parse(subReader.GetAttribute("month"));
                                                break;
                                            case "YearlyFuzzy":
                                                recurr.YearlyFuzzy = new HPIA_Viewer.XmlInfo.xmlDataEntryRecurrenceYearlyFuzzy();
                                                recurr.YearlyFuzzy.dayName = subReader.GetAttribute("dayName");
                                                recurr.YearlyFuzzy.month = ulong.Parse(subReader.GetAttribute("month"));
                                                recurr.YearlyFuzzy.occurrence = ulong.Parse(subReader.GetAttribute("occurrence"));
                                                break;
                                        }
                                    }
                                }

                            }//"recurrence"

                            if (subReader0.Name == "requiredAttendees")
                            {
                                XmlReader subReader = subReader0.ReadSubtree();
                                if (subReader != null)
                                {
                                    //using a list and appending since we dont know how many attendees that 
                                    //we are going to get.
                                    List<string> tmpAttendees = new List<string>();
                                    while (subReader.Read())
                                    {
                                        // Contains is used instead of equality, so any child
                                        // element with 'attendee' in its name counts.
                                        if (subReader.NodeType == XmlNodeType.Element && 
                                            subReader.Name.Contains("attendee"))
                                        {
                                            strRequired = subReader.ReadString();
                                            if (strRequired != null)
                                            {
                                                tmpAttendees.Add(strRequired);
                                            }
                                        }
                                    }
                                    entry.requiredAttendees = new string[tmpAttendees.Count];
                                    tmpAttendees.CopyTo(entry.requiredAttendees);
                                }
                            }//"requiredAttendees"

                            if (subReader0.Name == "optionalAttendees")
                            {
                                XmlReader subReader = subReader0.ReadSubtree();
                                if (subReader != null)
                                {
                                    //using a list and appending since we dont know how many attendees
                                    //that we will get.
                                    List<string> tmpAttendees = new List<string>();
                                    while (subReader.Read())
                                    {
                                        if (subReader.NodeType == XmlNodeType.Element && 
                                            subReader.Name.Contains("attendee"))
                                        {
                                            strOptional = subReader.ReadString();
                                            if (strOptional != null)
                                            {
                                                tmpAttendees.Add(strOptional);
                                            }
                                        }
                                    }

                                    entry.optionalAttendees = new string[tmpAttendees.Count];
                                    tmpAttendees.CopyTo(entry.optionalAttendees);
                                }
                            }//"optionalAttendees"
                            
                            // The body is taken as the element's text, and the reader moves past
                            // it.
                            if (subReader0.Name == "body")
                            {
                                entry.body = subReader0.ReadElementString();
                            }

                            // Each exception element is parsed by a recursive call on the subtree
                            // reader, so it gets the same fields as an entry. This includes
                            // baseDate, which AddRecurringEvents uses to find the occurrence the
                            // exception replaces.
                            if (subReader0.Name == "exceptions")
                            {
                                List<XmlInfo.xmlDataEntry> exceptionList = new List<XmlInfo.xmlDataEntry>();
                                //then fill in the exceptions
                                XmlReader subReader = subReader0.ReadSubtree();
                                if (subReader != null)
                                {
                                    while (subReader.Read())
                                    {
                                        if (subReader.Name == "exception")
                                        {
                                            // The subtree reader can be passed by ref because its
                                            // declared type is exactly XmlReader.
                                            XmlInfo.xmlDataEntry tmpException = LoadCalendarEntry(ref subReader);
                                            if (tmpException != null)
                                            {
                                                exceptionList.Add(tmpException);
                                            }
                                        }
                                    }
                                }
                                // An exceptions element with no exception children leaves an empty
                                // array, not null.
                                entry.exceptions = new HPIA_Viewer.XmlInfo.xmlDataEntry[exceptionList.Count];
                                exceptionList.CopyTo(entry.exceptions);
                               
                            }//"exceptions"
                        }
                    }
                }//"entry" 
                
            
            }//"element"
            return entry;
            
        }
        /// <summary>
        /// Calls LoadCalendarEntry for every node of the calendar file; nodes that are not entries
        /// yield null. Entries whose startDateTime or endDateTime is not later than
        /// DateTime.MinValue are dropped. Recurring entries are expanded into dated copies, and the
        /// others are added as they are. On error the scan stops, and the entries gathered so far
        /// are still merged.
        /// </summary>
        private void LoadDataCalender(string strFileFullName)
        {
            
            // Declared as XmlReader rather than XmlTextReader because a ref argument must match
            // the parameter type exactly.
            XmlReader reader = OpenXmlTextReader(strFileFullName);
            if (reader == null)
            {
                //could not load file.
                return;
            }
            HPIA_Viewer.XmlInfo.xmlDataEntry entry = null;
            List<HPIA_Viewer.XmlInfo.xmlDataEntry> listEntries = new List<HPIA_Viewer.XmlInfo.xmlDataEntry>();
            try
            {
                while (reader.Read())
                {
                    
                    entry = LoadCalendarEntry(ref reader);
           

                    if (entry != null && entry.startDateTime > DateTime.MinValue && entry.endDateTime > DateTime.MinValue)
                    {
                        // A recurring entry is not added itself; only its generated copies and its
                        // in-window exceptions are. A recurring entry without a recurrence element
                        // adds nothing.
                        if (entry.recurring)
                        {
                            AddRecurringEvents(listEntries, entry);
                        }
                        else
                        {
                            listEntries.Add(entry);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                HPIAEventLog.Instance.Error(ex, ResourceLoader.GetInstance().GetStringValue("EVTLOG_ERRORLOADINFO"), "Calendar");
            }
            finally
            {
                reader.Close();

                // Merges into the shared array, so several calendar files add up.
                g_XmlDataFinal.entry = AppendArray<XmlInfo.xmlDataEntry>(listEntries, g_XmlDataFinal.entry);
            }


           
        }

        /// <summary>
        /// Expands one recurring entry into copies dated between today minus maxDaysBefore and
        /// today plus maxDaysAfter. Starting at the entry's own start, it steps next by the first
        /// pattern that is set and records each in-window date; then it applies exceptions and adds
        /// one copy per remaining date. Example: Daily every 2, start ten days ago, maxDaysBefore
        /// 5, maxDaysAfter 3. Days -10, -8 and -6 are stepped over, -4, -2, 0 and +2 are recorded,
        /// and +4 ends the loop.
        /// </summary>
        private void AddRecurringEvents(IList<XmlInfo.xmlDataEntry> listEntries, HPIA_Viewer.XmlInfo.xmlDataEntry RecurringEvent)
        {

            if (listEntries == null ||
                RecurringEvent == null ||
                !RecurringEvent.recurring ||
                RecurringEvent.recurrence == null)
                return;

            XmlInfo.xmlDataEntryRecurrence recurrence = RecurringEvent.recurrence;

            DateTime start = RecurringEvent.startDateTime;
            // The last allowed start is the recurrence endDate less the entry's duration, so the
            // final copy ends by endDate. For example, a one-hour meeting whose endDate is 18:00
            // may start no later than 17:00.
            DateTime end = (Utility.ParseFileTime(recurrence.endDate)) - (RecurringEvent.endDateTime - RecurringEvent.startDateTime);
            DateTime next = start;
            DateTime prev = next;

            DateTime today = DateTime.Today;
            // The window is relative to the current day, not to the entry, so the same file yields
            // different copies on different days.
            DateTime earliestDate = today.AddDays((0 - (int)recurrence.maxDaysBefore));
            DateTime latestDate = today.AddDays((int)recurrence.maxDaysAfter);

            // There is nothing to add when the series begins after the window or its last start
            // falls before it.
            if (start > latestDate || end < earliestDate)
                return;
            // Keyed by calendar date, so there is at most one occurrence per day. Add throws
            // ArgumentException on a repeated date, and the sorted keys give the final copies in
            // date order.
            SortedList<DateTime, DateTime> recurr = new SortedList<DateTime, DateTime>();
            // Duration of the original entry, reused for every copy's end time.
            TimeSpan ts = RecurringEvent.endDateTime.Subtract(RecurringEvent.startDateTime);
            // next is recorded before it is stepped, so the entry's own start counts as the first
            // occurrence when it lies in the window.
            while (next <= latestDate && next <= end)
            {
                if (next >= earliestDate)
                {
                    recurr.Add(next.Date, next);
                }

                if (recurrence.Daily != null)
                {
                    // Daily steps a fixed number of days and keeps the time of day.
                    next = next.AddDays(recurrence.Daily.every);
                }
                else if (recurrence.DailyWeekday != null)
                {
                    // Steps one day, then skips Saturday and Sunday; for example, Friday goes to
                    // Monday.
                    next = next.AddDays(1);
                    bool weekdayFound = false;
                    while (!weekdayFound)
                    {
                        switch (next.DayOfWeek)
                        {
                            case DayOfWeek.Saturday:
                            case DayOfWeek.Sunday:
                                next = next.AddDays(1);
                                break;
                            default:
                                weekdayFound = true;
                                break;
                        }
                    }
                }
                else if (recurrence.MonthlyFuzzy != null)
                {
                    // Moves the month first, then chooses the day within the new month. The time
                    // of day is reset below because MonthFuzzyFinder returns midnight.
                    next = next.AddMonths((int)recurrence.MonthlyFuzzy.every);
                    IList<DayOfWeek> daysOfWeek = ParseDayOfWeek(recurrence.MonthlyFuzzy.dayName);
                    if (daysOfWeek == null || daysOfWeek.Count == 0)
                    {
                        // break leaves the loop, keeping the dates already recorded.
                        break;
                    }
                    next = MonthFuzzyFinder(next, (int)recurrence.MonthlyFuzzy.occurrence, daysOfWeek);
                }
                else if (recurrence.MonthlySpecific != null)
                {

                    // AddMonths clamps to the month's last day, and the loop then walks forward to
                    // the start day where the month has it. With a start on the 31st, a 30-day
                    // month gives the 30th and stays there; from that date the next 31-day month
                    // gives the 30th, which then steps to the 31st.
                    next = next.AddMonths((int)recurrence.MonthlySpecific.every);
                    while (next.Day < start.Day && next.Day < DateTime.DaysInMonth(next.Year, next.Month))
                    {
                        next = next.AddDays(1);
                    }
                }
                else if (recurrence.Weekly != null)
                {
                    // ParseDayOfWeek never returns null, so only the count is tested.
                    IList<DayOfWeek> daysOfWeek = ParseDayOfWeek(recurrence.Weekly.onDays);
                    // With no known weekday listed, the dates already recorded are kept.
                    if (daysOfWeek.Count == 0)
                    {
                        break;
                    }
                    // Walks forward day by day to a listed weekday other than prev, and each time
                    // it lands on Sunday it skips every-1 further weeks. Example: onDays
                    // monday,wednesday, every 2, starting Monday. Tuesday is passed and Wednesday
                    // matches; on the next pass Thursday to Sunday are passed, 7 days are added,
                    // and the Monday two weeks after the first is reached.
                    while (!daysOfWeek.Contains(next.DayOfWeek) || next == prev)
                    {
                        next = next.AddDays(1);
                        if (next.DayOfWeek == DayOfWeek.Sunday)
                            next = next.AddDays(7 * (recurrence.Weekly.every - 1));
                    }
                }
                else if (recurrence.YearlyFuzzy != null)
                {
                    // Moves one year on and picks the occurrence within the month that next falls
                    // in.
                    next = next.AddYears(1);
                    IList<DayOfWeek> daysOfWeek = ParseDayOfWeek(recurrence.YearlyFuzzy.dayName);
                    if (daysOfWeek == null || daysOfWeek.Count == 0)
                    {
                        break;
                    }
                    next = MonthFuzzyFinder(next, (int)recurrence.YearlyFuzzy.occurrence, daysOfWeek);
                }
                else if (recurrence.YearlySpecific != null)
                {
                    // AddYears keeps the month and day, turning February 29 into February 28 in
                    // years without it.
                    next = next.AddYears(1);
                   
                }
                else
                {
                    // A recurrence element with no known pattern logs this error, and only the
                    // dates already recorded are kept, as next cannot be moved.
                    HPIAEventLog.Instance.Error(new ArgumentException(), "Unknown recurrance type", null);
                    break;
                }

                // set proper time in case Fuzzy or Epoch crossed a DST boundary
                next = new DateTime(next.Year, next.Month, next.Day, start.Hour, start.Minute, start.Second);

                // prev lets the Weekly step move past the date just recorded.
                prev = next;
            }            
            // Each exception removes the generated occurrence on its baseDate, if there is one;
            // Remove on a missing key does nothing. The exception itself is added only if its own
            // start lies in the window, so a moved occurrence can enter or leave the window.
            if (RecurringEvent.exceptions != null)
            {
                for (int i = 0; i < RecurringEvent.exceptions.Length; i++)
                {
                    DateTime basedate = Utility.ParseFileTime(RecurringEvent.exceptions[i].baseDate);
                    DateTime exceptionstart = RecurringEvent.exceptions[i].startDateTime;
                    if(exceptionstart >= earliestDate && exceptionstart <= latestDate)
                        listEntries.Add(RecurringEvent.exceptions[i]);
                    recurr.Remove(basedate.Date);
                }
            }
            // Values come out in date order. Each copy starts at the occurrence time and keeps the
            // original duration.
            foreach (DateTime date in recurr.Values)
            {
                listEntries.Add(CopyRecurringEvent(RecurringEvent, date, date.Add(ts))); 
            }

        }
        /// <summary>
        /// Returns midnight of the intOccurrence-th day, in the month containing
        /// dtmRandomDayInMonth, whose weekday is in daysOfWeek; any listed weekday counts toward
        /// the total. An occurrence of 5 means the last such day. Example: days saturday,sunday,
        /// occurrence 2, a month beginning on a Saturday: day 1 counts 1, day 2 counts 2, so the
        /// 2nd is returned.
        /// </summary>
        private DateTime MonthFuzzyFinder(DateTime dtmRandomDayInMonth, int intOccurrence, IList<DayOfWeek> daysOfWeek)
        {

            DateTime dtmMonthBeginning = new DateTime(dtmRandomDayInMonth.Year, dtmRandomDayInMonth.Month, 1, 0, 0, 0);
            int intMonthLength = DateTime.DaysInMonth(dtmMonthBeginning.Year, dtmMonthBeginning.Month);

            Boolean blnDayFound = false;
            DateTime dtmSelectedDay = DateTime.MinValue;

            int intDaysOfWeekCounter = 0;
            DateTime dtmTester = dtmMonthBeginning;
            for (int intDayCounter = 1; intDayCounter <= intMonthLength; intDayCounter++)
            {
                if (daysOfWeek.Contains(dtmTester.DayOfWeek))
                {
                    blnDayFound = true;
                    dtmSelectedDay = dtmTester;
                    intDaysOfWeekCounter += 1;
                }

                dtmTester = dtmTester.AddDays(1);
                // For 5 there is no early stop, so the scan runs to the end of the month and keeps
                // the last match. An occurrence of 0, or one above the number of matches, ends the
                // same way.
                if (intOccurrence != 5)
                {
                    if (blnDayFound && intDaysOfWeekCounter == intOccurrence)
                    {
                        break;
                    }
                }
            }

            //If no matching day was found, search backwards from the end of the month
            if (!blnDayFound)
            {
                // Only reached when no day in the month matched; it walks back from the last day
                // to a listed weekday.
                dtmTester = new DateTime(dtmMonthBeginning.Year, dtmMonthBeginning.Month, intMonthLength, 0, 0, 0);
                while (!daysOfWeek.Contains(dtmTester.DayOfWeek))
                {
                    dtmTester = dtmTester.AddDays(-1);
                }
                dtmSelectedDay = dtmTester;
            }

            return dtmSelectedDay;
        }
        /// <summary>
        /// Turns commas and semicolons into spaces, lower-cases the text and splits on single
        /// spaces. Tokens that are not full English day names, including empty ones from doubled
        /// separators, are ignored, and duplicates are kept. Null gives an empty list, never null.
        /// For example, 'Monday; Friday' gives Monday and Friday.
        /// </summary>
        private IList<DayOfWeek> ParseDayOfWeek(string input)
        {
            List<DayOfWeek> days = new List<DayOfWeek>();
            if (input == null)
            {
                return days;
            }
            string str = input.Replace(',', ' ').Replace(';', ' ').Trim().ToLower();
            foreach (string dow in str.Split(' '))
            {
                if (dow == "monday")
                    days.Add(DayOfWeek.Monday);
                else if (dow == "tuesday")
                    days.Add(DayOfWeek.Tuesday);
                else if (dow == "wednesday")
                    days.Add(DayOfWeek.Wednesday);
                else if (dow == "thursday")
                    days.Add(DayOfWeek.Thursday);
                else if (dow == "friday")
                    days.Add(DayOfWeek.Friday);
                else if (dow == "saturday")
                    days.Add(DayOfWeek.Saturday);
                else if (dow == "sunday")
                    days.Add(DayOfWeek.Sunday);
            }
            return days;
        }

        /// <summary>
        /// Copies the fields by assignment, so the attendee arrays and the recurrence object are
        /// shared with the original, not duplicated. exceptions, startTime, endTime and baseDate
        /// are not copied; only startDateTime and endDateTime are set, from the given values. The
        /// copy keeps recurring and recurrence as they were.
        /// </summary>
        private XmlInfo.xmlDataEntry CopyRecurringEvent(XmlInfo.xmlDataEntry baseEvent, DateTime newStartDate, DateTime newEndDate)
        {
            XmlInfo.xmlDataEntry newEvent = new HPIA_Viewer.XmlInfo.xmlDataEntry();
            newEvent.body = baseEvent.body;
            newEvent.busyStatus = baseEvent.busyStatus;
            newEvent.busyStatusSpecified = baseEvent.busyStatusSpecified;
            newEvent.entryId = baseEvent.entryId;
            //duration not used
            newEvent.location = baseEvent.location;
            newEvent.optionalAttendees = baseEvent.optionalAttendees;
            newEvent.organizer = baseEvent.organizer;
            newEvent.recurrence = baseEvent.recurrence;
            newEvent.recurring = baseEvent.recurring;
            newEvent.recurringSpecified = baseEvent.recurringSpecified;
            newEvent.requiredAttendees = baseEvent.requiredAttendees;
            newEvent.sourceFolder = baseEvent.sourceFolder;
            newEvent.subject = Utility.EmptyStringForNull(baseEvent.subject);
            // replytime not used
            newEvent.priority = baseEvent.priority;
            
            newEvent.endDateTime = newEndDate;
            newEvent.startDateTime = newStartDate;
            return newEvent;

        }
        
        /// <summary>
        /// Builds one record per task element, with subject made empty when absent and the first
        /// body element under the task as its body. On error the scan stops, and the tasks gathered
        /// so far are still merged.
        /// </summary>
        private void LoadDataTask(string strFileFullName)
        {

            XmlTextReader reader = OpenXmlTextReader(strFileFullName);
            if (reader == null)
            {
                //could not load file.
                return;
            }
            HPIA_Viewer.XmlInfo.xmlDataTask task = null;
            ulong dueDateInt = 0;
            List<HPIA_Viewer.XmlInfo.xmlDataTask> listTasks = new List<HPIA_Viewer.XmlInfo.xmlDataTask>();
            try
            {
                while (reader.Read())
                {
                    
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "task")
                    {
                        task = new HPIA_Viewer.XmlInfo.xmlDataTask();
                        task.subject = Utility.EmptyStringForNull(reader.GetAttribute("subject"));
                        // TryParse always assigns its out value, 0 on failure, so a bad dueDate
                        // never carries over from the previous task.
                        ulong.TryParse(reader.GetAttribute("dueDate"), out dueDateInt);
                        task.dueDate = dueDateInt;
                        task.status = reader.GetAttribute("status");
                        task.priority = reader.GetAttribute("priority");
                        XmlReader subReader = reader.ReadSubtree();
                        if (subReader != null)
                        {
                            // ReadToFollowing within the subtree finds the first body element
                            // anywhere under this task, or none.
                            if (subReader.ReadToFollowing("body"))
                            {
                                task.body = subReader.ReadElementString();
                            }
                        }
                        // Every task element is added, whether or not it had a body.
                        listTasks.Add(task);
                    }
                }
            }
            catch (Exception ex)
            {
                HPIAEventLog.Instance.Error(ex, ResourceLoader.GetInstance().GetStringValue("EVTLOG_ERRORLOADINFO"), "Tasks");
            }
            finally
            {
                reader.Close();

                // Merges into the shared array, so several task files add up.
                g_XmlDataFinal.task = AppendArray<XmlInfo.xmlDataTask>(listTasks, g_XmlDataFinal.task);
            }
        }

        /// <summary>
        /// Builds one record per email element from its attributes, its base64 body and its to, cc,
        /// bcc and attachments lists. On error the scan stops, and the emails gathered so far are
        /// still merged.
        /// </summary>
        private void LoadDataEmail(string strFileFullName)
        {

            XmlTextReader reader = OpenXmlTextReader(strFileFullName);
            if (reader == null)
            {
                //could not load file.
                return;
            }
            HPIA_Viewer.XmlInfo.xmlDataEmail email = null;
            ulong dateInt = 0;
            List<HPIA_Viewer.XmlInfo.xmlDataEmail> listEmail = new List<HPIA_Viewer.XmlInfo.xmlDataEmail>();
            string strAttachments = string.Empty;
            string strTo = string.Empty;
            string strCC = string.Empty;
            string strBCC = string.Empty;

            try
            {
                while (reader.Read())
                {
                    
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "email")
                    {
                        email = new HPIA_Viewer.XmlInfo.xmlDataEmail();
                        email.subject = Utility.EmptyStringForNull(reader.GetAttribute("subject"));
                        ulong.TryParse(reader.GetAttribute("date"), out dateInt);
                        email.date = dateInt;
                        email.importance = reader.GetAttribute("importance");
                        email.flagStatus = reader.GetAttribute("flagStatus");
                        email.sensitivity = reader.GetAttribute("sensitivity");
                        string strHasAttachments = reader.GetAttribute("hasAttachments");
                        // A missing or blank attribute leaves hasAttachments at its default.
                        // Boolean.Parse accepts True or False in any case and throws on anything
                        // else, such as '1', which here becomes false.
                        if (strHasAttachments != null && strHasAttachments.Trim().Length > 0)
                        {
                            try
                            {
                                email.hasAttachments = Boolean.Parse(strHasAttachments);
                            }
                            catch (Exception)
                            {
                                email.hasAttachments = false;
                            }
                        }
                        email.from = reader.GetAttribute("from");
                        email.entryId = reader.GetAttribute("entryId");
                        email.flagRequest = reader.GetAttribute("flagRequest");

                        XmlReader subReader = reader.ReadSubtree();
                        if (subReader != null)
                        {
                            while (subReader.Read())
                            {
                                if (subReader.Name == "body")
                                {
                                    // The body is base64 text. The raw bytes are kept in
                                    // BodyBytes, and decoding them as ASCII for body turns each
                                    // byte above 127 into '?'. Invalid base64 throws
                                    // FormatException, which ends this file's scan through the
                                    // outer catch.
                                    byte[] base64 = Convert.FromBase64String(subReader.ReadElementString());
                                    email.BodyBytes = base64;
                                    email.body = Encoding.ASCII.GetString(base64);
                                }
                                if (subReader.Name == "to")
                                {
                                    // Each address child's text becomes one recipient; an email
                                    // without a to element leaves to unset.
                                    XmlReader subReader2 = subReader.ReadSubtree();
                                    if (subReader2 != null)
                                    {
                                        List<string> tmpTo = new List<string>();
                                         while (subReader2.Read())
                                         {
                                             if (subReader2.NodeType == XmlNodeType.Element && subReader2.Name == "address")
                                             {
                                                 strTo = subReader2.ReadString();
                                                 if (strTo != null)
                                                 {
                                                     tmpTo.Add(strTo);
                                                 }
                                             }
                                         }
                                         email.to = new string[tmpTo.Count];
                                         tmpTo.CopyTo(email.to);
                                    }
                                }
                                if (subReader.Name == "attachments")
                                {
                                    XmlReader subReader2 = subReader.ReadSubtree();
                                    if (subReader2 != null)
                                    {
                                        List<string> tmpAttachs = new List<string>();

                                        while (subReader2.Read())
                                        {
                                            if (subReader2.NodeType == XmlNodeType.Element && subReader2.Name == "attachment")
                                            {
                                                strAttachments = subReader2.ReadString();
                                                if (strAttachments != null)
                                                {
                                                    tmpAttachs.Add(strAttachments);
                                                }
                                            }
                                        }                                      
                                        email.attachments = new string[tmpAttachs.Count];
                                        tmpAttachs.CopyTo(email.attachments);
                                    }
                                }
                                if (subReader.Name == "cc")
                                {
                                    XmlReader subReader2 = subReader.ReadSubtree();
                                    if (subReader2 != null)
                                    {
                                        List<string> tmpCC = new List<string>();
                                        while (subReader2.Read())
                                        {
                                            if (subReader2.NodeType == XmlNodeType.Element && subReader2.Name == "address")
                                            {
                                                strCC = subReader2.ReadString();
                                                if (strCC != null)
                                                {
                                                    tmpCC.Add(strCC);
                                                }
                                            }
                                        }
                                        email.cc = new string[tmpCC.Count];
                                        tmpCC.CopyTo(email.cc);
                                    }
                                }
                                if (subReader.Name == "bcc")
                                {
                                    XmlReader subReader2 = subReader.ReadSubtree();
                                    if (subReader2 != null)
                                    {
                                        List<string> tmpBCC = new List<string>();
                                        while (subReader2.Read())
                                        {
                                            if (subReader2.NodeType == XmlNodeType.Element && subReader2.Name == "address")
                                            {
                                                strBCC = subReader2.ReadString();
                                                if (strBCC != null)
                                                {
                                                    tmpBCC.Add(strBCC);
                                                }
                                            }
                                        }
                                        email.bcc = new string[tmpBCC.Count];
                                        tmpBCC.CopyTo(email.bcc);
                                    }
                                }
                            }
                        }
                        // Every email element is added, even one that has no children.
                        listEmail.Add(email);
                    }
                }
            }
            catch (Exception ex)
            {
                HPIAEventLog.Instance.Error(ex, ResourceLoader.GetInstance().GetStringValue("EVTLOG_ERRORLOADINFO"), "Email");
            }
            finally
            {
                reader.Close();
                // Merges into the shared array, so several email files add up.
                g_XmlDataFinal.email = AppendArray<XmlInfo.xmlDataEmail>(listEmail, g_XmlDataFinal.email);
            }

        }
   
        /// <summary>
        /// Returns dest unchanged, possibly null, when source is null or empty. Otherwise it puts
        /// source items before dest's, sorts them with T's default comparer and returns a new
        /// array; the sort throws InvalidOperationException if T cannot be compared. For example, 2
        /// new items and a 3-item dest give a sorted 5-item array.
        /// </summary>
        private T[] AppendArray<T>(IList<T> source, T[] dest)
        {
            if (source == null || source.Count == 0)
            {
                return dest;
            }

            List<T> tmpList = new List<T>(source);
            if (dest != null)
            {
                tmpList.AddRange(dest);
            }          
            tmpList.Sort();

            T[] result = new T[tmpList.Count];
            tmpList.CopyTo(result, 0);
            return result;
        }


        /// <summary>
        /// Loads everything once: it creates the shared object, raises LoadBegin, reads the
        /// directory file, dispatches each listed file by type, then sets IsLoadComplete and raises
        /// LoadComplete.
        /// </summary>
        public void Read()
        {
            FileInfo file = null;
           
            // The shared object also serves as a run-once guard. A second call returns without
            // raising any events, even while the first is still loading on another thread.
            if (g_XmlDataFinal == null)
            {
                g_XmlDataFinal = new HPIA_Viewer.XmlInfo.xmlData();
            }
            else
            {
                return;
            }
            //tell the world we are starting now.
            if (LoadBegin != null)
            {
                LoadBegin();
            }
            
            // Both 'data/' and 'data' become 'data/' before the placeholders are expanded.
            string strPath = this.DataDirPath.TrimEnd('/') + "/";
            strPath = strPath.Replace("%AppData%", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            strPath = strPath.Replace("%LocalAppData%", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
            file = new FileInfo(strPath + "//" + this.DirectoryFileName);
            // Without the directory file nothing is loaded, IsLoadComplete stays false and
            // LoadComplete is not raised.
            if (!file.Exists)
            {
                // abort, xml is required or the data files are missing
                HPIAEventLog.Instance.Error(null,ResourceLoader.GetFormattedString("EVTLOG_LOADDATADIRERROR",file.FullName));
                return;
            }
            else
            {
                HPIAEventLog.Instance.Info(ResourceLoader.GetFormattedString("EVTLOG_LOADDATADIR", file.FullName));

                // False means the directory file could not be opened. Read then goes straight to
                // completion with dataFile left unset.
                if (LoadDataDirectoryFile(file.FullName))
                {
                    foreach (HPIA_Viewer.XmlInfo.xmlDataDataFile f in g_XmlDataFinal.dataFile)
                    {
                        // Listed files that do not exist are skipped without a log entry.
                        file = new FileInfo(strPath + "//" + f.name);
                        if (file.Exists)
                        {
                            // Files of the same type are processed in list order, and each merges
                            // into the same array.
                            switch (f.type)
                            {
                                case HPIA_Viewer.XmlInfo.xmlDataDataFileType.calendar:
                                    LoadDataCalender(file.FullName);
                                    break;

                                case HPIA_Viewer.XmlInfo.xmlDataDataFileType.contacts:
                                    LoadDataContacts(file.FullName);
                                    break;

                                case HPIA_Viewer.XmlInfo.xmlDataDataFileType.email:
                                    LoadDataEmail(file.FullName);
                                    break;

                                case HPIA_Viewer.XmlInfo.xmlDataDataFileType.tasks:
                                    LoadDataTask(file.FullName);
                                    break;
                            }

                        }
                    }
                }//if we did load the xmlfile

            }//valid xml file
            //set flag indicating complete
            IsLoadComplete = true;
            //fire the event
            if (LoadComplete != null)
            {
                // Handlers receive the shared object itself, not a copy.
                LoadComplete(g_XmlDataFinal);
            }

        }//end read()


        /// <summary>
        /// Configures a new loader from the Constants values DataDirectoryFileName and DataDir,
        /// starts Read on a new thread and returns at once. Subscribe to the events before calling
        /// it, or the early ones may be missed.
        /// </summary>
        public static void BeginXmlReadAsyc()
        {

            //Start a thread that will read the data files
            DataLoader ldr = new DataLoader();
            ldr.DirectoryFileName = Constants.GetValue("DataDirectoryFileName");
            string path = Constants.GetValue("DataDir");
            // A DataDir containing %AppData% or %LocalAppData% is kept as it is for Read to
            // expand; any other value is resolved through Utility.GetResourcePath. A null path
            // would throw here.
            if (path.Contains("%AppData%") || path.Contains("%LocalAppData%"))
            {
                ldr.DataDirPath = path;
            }
            else
            {
                ldr.DataDirPath = Utility.GetResourcePath(path);
            }
           
            ThreadStart readThreadStart = new ThreadStart(ldr.Read);
            Thread readThread = new Thread(readThreadStart);
            // The new thread is a foreground thread, so the process waits for the load to finish.
            // No reference to it is kept, so callers learn of completion only through LoadComplete
            // or IsLoadComplete.
            readThread.Start();

        }

    }//end class DataLoader


    
    
}
