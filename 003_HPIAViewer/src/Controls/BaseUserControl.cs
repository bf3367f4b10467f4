/*
 * Base for the viewer's user controls: it holds the property bag and view manager they are given,
 * and formats time ranges for display. Assigning Properties subscribes the control to that bag's
 * change events and calls PropertyModified at once with nulls. Assigning ViewManager calls
 * ViewManagerChanged. Subclasses override these two hooks, and they read loaded data through Data,
 * which Main fills under the "Data" key when background loading ends.
 */
using System;
using System.Windows.Forms;
using HPIA_Viewer.XmlInfo;

namespace HPIA_Viewer.Controls
{
    public partial class BaseUserControl : UserControl
    {
        #region Data

        /// <summary>
        /// Static, so every derived control shares one formatter instance.
        /// </summary>
        private static RegionalSettingsFormatter g_RegionalSettingsFormater = new RegionalSettingsFormatter();

        private PropertyBag i_dictProperties;
        private ViewManager i_ViewManager;

        #endregion

        #region Properties

        protected static RegionalSettingsFormatter Format
        {
            get { return g_RegionalSettingsFormater; }
        }

        /// <summary>
        /// Gets the property bag.
        /// </summary>
        /// <value>The property bag.</value>
        [LayoutProperties]
        [System.ComponentModel.Browsable(false)]
        public PropertyBag Properties
        {
            protected get 
            {
                return i_dictProperties;
            }
            set 
            {
                // A null bag throws here when the handler is attached. Assigning another bag adds
                // a handler to the new one.
                i_dictProperties = value;
                i_dictProperties.PropertyModified += new PropertyBag.PropertyModifiedHandlerDelegate(PropertyModified);
                // Immediate call with all-null arguments lets a subclass lay itself out from the
                // new bag, so overrides must accept null sender, key and values.
                PropertyModified(null, null, null, null);
            }
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <value>The data.</value>
        protected xmlData Data
        {
            get 
            { 
                if (i_dictProperties == null)
                    return null;

                // Returns null until Main stores the loaded xmlData under "Data". The cast throws
                // if another type is stored under that key.
                return (xmlData)i_dictProperties.GetObjValue("Data");
            }
        }

        /// <summary>
        /// Gets the view manager.
        /// </summary>
        /// <value>The view manager.</value>
        [ViewManagerAttribute()]
        public ViewManager ViewManager 
        {
            protected get
            {
                return i_ViewManager;
            }
            set
            {
                i_ViewManager = value;

                ViewManagerChanged();
            }
        }
        #endregion

        #region Constructor / Destructor
        public BaseUserControl()
        {
            this.InitializeComponent();
        }
        #endregion

        protected virtual void PropertyModified(object sender, string strKey, string previous, string current)
        {
            //nothing
        }

        protected virtual void ViewManagerChanged()
        {
            //nothing
        }

        /// <summary>
        /// Builds "[begin date, ]begin time - [end date, ]end time". Passing DateTime.MinValue as
        /// today leaves out the begin date.
        /// </summary>
        public static string DisplayTimeRange(DateTime beginTime, DateTime endTime, DateTime today)
        {
            string s = "";
            bool amPmSameRange = true;
            // Hours run 0 to 23. Examples: 9:00 to 11:00 (both below 12) clears the flag, so the
            // begin time uses ToShortTimeString; 9:00 to 14:00 matches no clause, so the flag
            // stays true and the begin time uses ToShortTimeStringWithOptionalAmPm.
            if (beginTime.Hour < 12 && endTime.Hour < 12
                || beginTime.Hour > 12 && endTime.Hour > 12
                || beginTime.Hour == 12 && endTime.Hour == 12
                || beginTime.Hour == 0 && endTime.Hour == 0
                || beginTime.Hour == 12 && endTime.Hour < 24 && beginTime.Hour == 12 && endTime.Hour != 0
                || beginTime.Hour == 0 && endTime.Hour < 12 && beginTime.Hour == 0 && endTime.Hour != 12)
            {
                amPmSameRange = false;
            }
            if (today.Date != DateTime.MinValue)
            {
                // The begin date is shown only when it differs from today's date, e.g. "Mar 04, ".
                if (beginTime.Date != today.Date)
                    s += beginTime.ToString("MMM dd") + ", ";
            }
            if (amPmSameRange == true)
                s += Format.ToShortTimeStringWithOptionalAmPm(beginTime);
            else
                s += Format.ToShortTimeString(beginTime);
            // Exactly one space separates the begin time from "- ", whether or not the formatter
            // already ended with one.
            if (!s.EndsWith(" "))
                s += " ";
            s += "- ";
            // The end date is added whenever the range crosses midnight, whatever today is.
            if (beginTime.Date != endTime.Date)
                s += endTime.ToString("MMM dd") + ", ";
            s += Format.ToShortTimeStringWithOptionalAmPm(endTime);
            return s;
        }
    }
}
