/*
 * Holds static helpers used across the viewer. They map importance text to a number and wrap text
 * to a line length. They test whether a date falls in the current Sunday-based week and join
 * strings with commas. They also convert between DateTime and file times and enforce a single
 * running instance through a named mutex. Brushes are cached by colour and images by file name.
 * The static constructor sets the image cache's folder to the icon folder beside the executable
 * before any member is used. SelectionManager is created on first access and holds a property bag
 * and a layout name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Reflection;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace HPIA_Viewer
{
    class Utility
    {
        /// <summary>
        /// Name of the system-wide mutex that every running instance competes for.
        /// </summary>
        private const string c_strHPIAViewerAppID = "HPIAViewer-BE7664FE-6679-4cb1-96D6-249123D3F90F";
        private static string g_strDirectoryName;
        private static IDictionary<Color, Brush> g_dictBrushes;
        /// <summary>
        /// Kept in a static field so that the mutex this process owns stays referenced for the life
        /// of the application.
        /// </summary>
        private static Mutex mutexApplication = null;
        private static SelectionManager i_SelectionManagerObject = null;

        static Utility()
        {
            g_dictBrushes = new Dictionary<Color, Brush>();

            FileInfo info = new FileInfo(Assembly.GetExecutingAssembly().Location);
            g_strDirectoryName = info.DirectoryName;

            ImageCache.ImagePath = g_strDirectoryName + Path.DirectorySeparatorChar + IconConstants.c_strIconPath;
        }

        /// <summary>
        /// The match is exact after trimming and is case-sensitive. " High " gives 1, "high" gives
        /// 0, and null or blank gives 0.
        /// </summary>
        public static int ParseImportanceValue(String importance)
        {
            if (importance == null)
            {
                return 0;
            }

            String ImportantString = importance.Trim();
            if (ImportantString.Length == 0)
            {
                return 0;
            }

            if (ImportantString == "High")
            {
                return 1;
            }

            if (ImportantString == "Low")
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Breaks each input line at its last whitespace once a line passes MaxLength, and cuts a
        /// word that has no whitespace. With MaxLength 5, "aaa bbbbbbb" becomes "aaa", "bbbbbb" and
        /// "b". A piece can run to MaxLength + 1 characters. Every output line, including the last,
        /// ends with a newline.
        /// </summary>
        public static string LimitLineLength(String TextToWrap, int MaxLength)
        {
            StringReader reader = new StringReader(TextToWrap);
            StringBuilder builder = new StringBuilder();
            StringWriter writer = new StringWriter(builder);
            String currentLine;
            while ((currentLine = reader.ReadLine()) != null)
            {
                int start = 0;
                int lastWhiteSpace = 0;
                for (int i = 0; i < currentLine.Length; i++)
                {
                    char c = currentLine[i];
                    if (char.IsWhiteSpace(c))
                    {
                        lastWhiteSpace = i;
                    }

                    if ((i - start) > MaxLength)
                    {
                        try
                        {
                            // There is no whitespace since start, so the word is cut at the
                            // current position instead, which starts the next line.
                            if (lastWhiteSpace <= start)
                            {
                                lastWhiteSpace = i - 1;
                                writer.WriteLine(currentLine.Substring(start, i - start));
                            }
                            else
                            {
                                // The whitespace character itself is dropped. The next piece
                                // starts just after it.
                                writer.WriteLine(currentLine.Substring(start, lastWhiteSpace - start));
                            }
                        }
                        catch (Exception)
                        {
                        }

                        start = lastWhiteSpace + 1;
                        // This leaves lastWhiteSpace equal to start, so the no-whitespace test
                        // keeps holding until a new space is seen.
                        lastWhiteSpace++;
                    }
                }

                try
                {
                    writer.WriteLine(currentLine.Substring(start));
                }
                catch (Exception)
                {
                }
            }

            writer.Flush();
            writer.Dispose();
            reader.Dispose();
            return builder.ToString();
        }

        /// <summary>
        /// A week starts on Sunday. Dates more than seven days before today are rejected at once.
        /// After that, today is walked back to its Sunday, and any date on or after that Sunday
        /// returns true, including future dates.
        /// </summary>
        public static bool DateIsFromThisWeek(DateTime test)
        {
            DateTime dtmToday = DateTime.Today;
            DayOfWeek beginOfWeek = System.DayOfWeek.Sunday;

            if (dtmToday.Subtract(test).TotalDays > 7)
            {
                return false;
            }

            DateTime dtmStartOfWeek = dtmToday;
            while (dtmStartOfWeek.DayOfWeek != beginOfWeek)
            {
                dtmStartOfWeek = dtmStartOfWeek.AddDays(-1);
            }

            if (test < dtmStartOfWeek)
            {
                return false;
            }

            return true;
        }

        public static bool CanRun()
        {
            // WaitOne waits one millisecond. It returns true only if this process takes ownership,
            // meaning no other instance holds the mutex.
            mutexApplication = new Mutex(false, c_strHPIAViewerAppID);
            if (mutexApplication.WaitOne(1, true))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Null and whitespace-only entries are skipped, and kept values are not trimmed. ["a", "
        /// ", "b"] gives "a, b". A null or empty list gives an empty string.
        /// </summary>
        public static string CommaSeparated(IList<string> listInput)
        {
            if ((listInput == null) || (listInput.Count == 0))
            {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder();
            string strComma = string.Empty;

            foreach (string strValue in listInput)
            {
                if ((strValue != null) && (strValue.Trim().Length > 0))
                {
                    sb.Append(strComma);
                    sb.Append(strValue);
                    strComma = ", ";
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// One SolidBrush is kept for each colour and handed to every caller, so callers must not
        /// dispose it.
        /// </summary>
        internal static Brush GetBrush(Color color)
        {
            Brush ret;
            if (g_dictBrushes.ContainsKey(color))
            {
                ret = g_dictBrushes[color];
            }
            else
            {
                ret = new SolidBrush(color);
                g_dictBrushes.Add(color, ret);
            }

            return ret;
        }

        public static string GetResourcePath(string strResourceName)
        {
            // The resource name is joined to the executable's folder with a backslash, and
            // FullName returns the absolute path.
            FileInfo info = new FileInfo(g_strDirectoryName + @"\" + strResourceName);
            return info.FullName;
        }

        public static Image GetImage(string strFilename)
        {
            // Returns null for a null name, a missing file or a file that failed to load.
            return ImageCache.GetImage(strFilename);
        }

        /// <summary>
        /// Values up to year 1601, which include a zero FILETIME in any time zone, become
        /// DateTime.MinValue. So do values above long.MaxValue, which turn negative in the cast and
        /// make FromFileTime throw.
        /// </summary>
        public static DateTime ParseFileTime(UInt64 value)
        {
            DateTime dtmValue;
            try
            {
                dtmValue = DateTime.FromFileTime((long)value);
                if (dtmValue.Year <= 1601)
                {
                    dtmValue = DateTime.MinValue;
                }
            }
            catch (Exception)
            {
                dtmValue = DateTime.MinValue;
            }

            return dtmValue;
        }

        public static UInt64 ParseFileTime(DateTime dtmValue)
        {
            // Dates before any file time, as the DateTime.MinValue that stands for none, give 0.
            if (dtmValue.Year <= 1600)
            {
                return 0;
            }

            // ToFileTime treats a non-UTC value as local time, which pairs with FromFileTime in
            // the other overload.
            return (UInt64)dtmValue.ToFileTime();
        }

        public static SelectionManager Selection
        {
            get
            {
                // Created on first access and then reused for the rest of the process.
                if(i_SelectionManagerObject == null)
                {
                    i_SelectionManagerObject = new SelectionManager();
                }
                return i_SelectionManagerObject;
            }
        }

        /// <summary>
        /// Returns an empty string for null and the input itself otherwise.
        /// </summary>
        public static string EmptyStringForNull(string input)
        {
            string strReturn = string.Empty;
            if(input != null)
            {
                strReturn = input;
            }
            return strReturn;
        }

        /// <summary>
        /// Caches images by file name. A file that is missing or fails to load is stored as the
        /// shared 1x1 bitmap. That bitmap marks the failure, so the file is not tried again and
        /// null is returned for it.
        /// </summary>
        private class ImageCache
        {
            private static Image g_FailedImage = new Bitmap(1, 1);
            private static IDictionary<string, Image> g_dictImage = new Dictionary<string, Image>();
            private static string g_strImagepath = string.Empty;

            public static string ImagePath
            {
                get
                {
                    return g_strImagepath;
                }
                set
                {
                    string strPath = value;
                    // Adds a trailing separator so file names can be appended directly; null and
                    // empty stay as they are.
                    if ((strPath != null) && (strPath.Length > 0) && (!strPath.EndsWith(Path.DirectorySeparatorChar.ToString())))
                    {
                        // LoadImage appends file names directly to this path, which is why the
                        // trailing separator is needed.
                        strPath += Path.DirectorySeparatorChar;
                    }
                    g_strImagepath = strPath;
                }
            }

            private ImageCache()
            {
            }

            public static Image GetImage(string strFilename)
            {
                if (strFilename == null)
                {
                    return null;
                }

                // The name is checked again inside the lock, so that two threads arriving together
                // load the same file only once.
                if (!g_dictImage.ContainsKey(strFilename))
                {
                    Monitor.Enter(g_dictImage);

                    try
                    {
                        if (!g_dictImage.ContainsKey(strFilename))
                        {
                            LoadImage(strFilename);
                        }
                    }
                    finally
                    {
                        Monitor.Exit(g_dictImage);
                    }
                    
                }

                // LoadImage always adds the name, either as the loaded image or as the failure
                // marker, so this lookup finds it.
                Image ret = g_dictImage[strFilename];

                if (ret == g_FailedImage)
                {
                    return null;
                }

                return ret;
            }

            private static void LoadImage(string strFilename)
            {
                if (File.Exists(g_strImagepath + strFilename))
                {
                    try
                    {
                        Image imgNew = Image.FromFile(g_strImagepath + strFilename);
                        g_dictImage.Add(strFilename, imgNew);
                    }
                    catch (Exception)
                    {
                        g_dictImage.Add(strFilename, g_FailedImage);
                    }
                }
                else
                {
                    g_dictImage.Add(strFilename, g_FailedImage);
                }
            }
        }
    }

    /// <summary>
    /// Holds a property bag, which is null until assigned, and a layout name, which starts as the
    /// calendar view.
    /// </summary>
    class SelectionManager
    {
        public PropertyBag Properties
        {
            get
            {
                return i_dictProperties;
            }
            set
            {
                i_dictProperties = value;
            }
        }

        public string TodayViewActiveLayout
        {
            get
            {
                return i_strFocusView;
            }
            set
            {
                i_strFocusView = value;
            }
        }
        
        private string i_strFocusView = LayoutConstants.c_strCalendarView;

        private PropertyBag i_dictProperties = null;

        public SelectionManager()
        {
        }
    }

}
