/*
 * Builds a borderless, full-screen, topmost window. It loads language resources, reads layout.xml
 * into a ViewManager, fills its property bag (orientation, current view, display size, selected
 * date), then starts reading the XML data in the background. The loader's events arrive on another
 * thread and are marshalled with Invoke. Loaded data is stored in the bag under "Data" for the
 * controls. Changes to "currentview" or "orientation" rebuild the layout. A keyboard hook passes
 * sanitized keys to KeyPressed: Ctrl+Tab cycles views, Tab moves between tab stops, and other keys
 * go to the focused control.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using HPIA_Viewer.XmlInfo;

namespace HPIA_Viewer
{
    public partial class Main : Form, ISanitizedKeyboardInterface
    {
        /// <summary>
        /// Matched case-insensitively against the first argument after leading '/', '-' or '\' is
        /// stripped, so "/sandboxed" and "-SANDBOXED" both match.
        /// </summary>
        private const string c_strSandBoxModeArg = "SANDBOXED";

        #region Data Members

        ViewManager i_vm;
        HPIA_Viewer.XmlInfo.xmlData i_data = null;

        /// <summary>
        /// Set only by the sandbox argument; it makes application exit call
        /// SysLogoff.DoLockWorkstation.
        /// </summary>
        private bool i_blnLogoffOnExit = false;

        IXVEVO.Utilities.KeyboardHook hook;
        KeyboardInterfaceSanitizingKeyCatcher BlockEverything;

        public System.Windows.Forms.Timer delayedRefresh;

        private bool blnIgnorePaint = false;

        private delegate void LoadingIsDoneDelegate(HPIA_Viewer.XmlInfo.xmlData finalData);
        private delegate void LoadingWithErrorDelegate(string strFullFileName, Exception ex);

        #endregion


        #region Constructor

        /// <summary>
        /// Any failure to load resources or the layout shows a message and ends the process with
        /// exit code 1.
        /// </summary>
        public Main(string[] arguments)
        {
            // Necessary for Dpi scaling because AutoscaleMode level is set to none.
            Graphics g = Graphics.FromHwnd(this.Handle);
            // Reading this.Handle creates the window handle before InitializeComponent so the real
            // DPI can be read.
            float dpiX = g.DpiX;
            g.Dispose();

            // Counteracts DPI scaling because AutoScaleMode is None: at 96 DPI the ratio is 1 (8
            // pt); at 120 DPI it is 0.8 (6.4 pt). The ratio is also published as
            // "FontAntiScaleRatio".
            float fontRatio =  96.0f / dpiX;
            this.Font = new Font(Font.FontFamily, fontRatio*8.0f);

            if (!ResourceLoader.GetInstance().LoadReasource())
            {
                HPIAEventLog.Instance.Error(null, "Unable to find language resource file or access is denied, application can not continue.");
                MessageBox.Show("Unable to find language resource file, application can not continue.", "Error loading resource file", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Environment.Exit(1);
                return;
            }

            //* Handle command line arguments,  SANDBOXED mode
            if (arguments.Length > 0)
            {
                char[] charsToTrim = { '/', '-', '\\' };

                // Only the first argument is examined; any other value is logged as a warning and
                // ignored.
                string strCommandArg = arguments[0].TrimStart(charsToTrim);
                if (strCommandArg.ToUpper() == c_strSandBoxModeArg)
                {
                    i_blnLogoffOnExit = true;
                }
                else
                    HPIAEventLog.Instance.Warning(ResourceLoader.GetInstance().GetStringValue("EVTLOG_INVALIDCOMMANDLINE"), arguments[0]);
            }

            // Keyboard Hook
            hook = new IXVEVO.Utilities.KeyboardHook();
            BlockEverything = new KeyboardInterfaceSanitizingKeyCatcher();
            // Hooked keys are filtered into SanitizedInput values and delivered to this form's
            // KeyPressed.
            BlockEverything.AttachTo(hook);
            BlockEverything.KeyConsumer = this;

            Application.ApplicationExit +=new EventHandler(Application_ApplicationExit);

            InitializeComponent();
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);

            string strTitle = ResourceLoader.GetInstance().GetStringValue("APPLICATION_TITLE");
            this.Text = strTitle;

            try
            {
                FileStream fs = new FileStream(Utility.GetResourcePath("layout.xml"), FileMode.Open, FileAccess.Read);
                i_vm = ViewManager.Read(fs);
                fs.Close();

                // Called once i_vm exists so "orientation" is set before the first layout; the bag
                // has no handler yet, so no relayout runs.
                this.displaySettingsChanged(null, null);

                // hook up data provider
                Utility.Selection.Properties = i_vm.Properties;

                // decide the right to left property based on the language specified in xml resource
                string strRightToLeft = ResourceLoader.GetFormattedString("LANGUAGE_RIGHT_TO_LEFT");
                // Compared untrimmed and ignoring case, so only "yes" in any case turns on
                // right-to-left; surrounding spaces do not match.
                if ((strRightToLeft != null) && (strRightToLeft.Trim().Length > 0) && (strRightToLeft.ToLower() == "yes"))
                {
                    i_vm.RightToLeft = RightToLeft.Yes;
                }
                else
                {
                    i_vm.RightToLeft = RightToLeft.No;
                }

                // select the default view
                i_vm.Properties["currentview"] = "Today";
                i_vm.Properties.SetObjValue("FontAntiScaleRatio", fontRatio);

                String strSize = Constants.GetValue("DisplaySize");
                if (strSize != null)
                {
                    // "800 x 600" becomes "800x600", then splits into "800" and "600". A value
                    // without 'x' makes strDim[1] throw, which the catch below turns into an exit.
                    string strTemp = strSize.Replace(" ", "");
                    string[] strDim = strTemp.Split('x');

                    i_vm.Properties["DisplayWidth"] = strDim[0];
                    i_vm.Properties["DisplayHeight"] = strDim[1];
                    i_vm.Properties["padd"] = "50%";
                }
                else
                {
                    HPIAEventLog.Instance.Warning(ResourceLoader.GetInstance().GetStringValue("EVTLOG_READLAYOUTWARNING"));
                    
                    i_vm.Properties["DisplayWidth"] = "100%";
                    i_vm.Properties["DisplayHeight"] = "100%";
                    i_vm.Properties["padd"] = "10";
                }


                i_vm.Properties.SetObjValue("SelectedDate", DateTime.Now);

                // Subscribed after the initial values so they cause no relayout; the explicit
                // RedoLayout and ResizeLayout below build the first one.
                i_vm.Properties.PropertyModified += new PropertyBag.PropertyModifiedHandlerDelegate(this.OnPropertyChanged);

                i_vm.RedoLayout(ContentContainer);
                i_vm.ResizeLayout();

                i_vm.Properties["currentview"] = "Today";
            }
            catch (Exception ex)
            {
                HPIAEventLog.Instance.Error(ex, ResourceLoader.GetInstance().GetStringValue("EVTLOG_LOADLAYOUTERROR"));
                MessageBox.Show(string.Format(ResourceLoader.GetInstance().GetStringValue("ERROR_LOAD_LAYOUT"), ex.Message), ResourceLoader.GetInstance().GetStringValue("APPLICATION_TITLE"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Environment.Exit(1);
                return;
            }

            // From here on, resolution changes re-run the orientation check; the call after it now
            // raises a relayout through OnPropertyChanged.
            SystemEvents.DisplaySettingsChanged += new EventHandler(this.displaySettingsChanged);
            this.displaySettingsChanged(null, null);

            // **BEGIN LOADING DATA IN BACKGROUND**
            try
            {
                // Handlers are attached before the read starts so no event is missed.
                DataLoader.LoadComplete += new DataLoader.XmlLoadCompleteDelegate(DataLoader_LoadComplete);
                DataLoader.LoadBegin += new DataLoader.XmlLoadBeginDelegate(DataLoader_LoadBegin);
                DataLoader.LoadError += new DataLoader.XmlLoadErrorDelegate(DataLoader_LoadError);
                DataLoader.BeginXmlReadAsyc();
                // Reached only if the read started; otherwise the error is shown and the window
                // stays not topmost.
                this.TopMost = true;
            }
            catch(Exception ex)
            {
                HPIAEventLog.Instance.Error(ex, ResourceLoader.GetInstance().GetStringValue("EVTLOG_DATAREADERTHREADFAIL"));
                MessageBox.Show(ex.Message, ResourceLoader.GetInstance().GetStringValue("APPLICATION_TITLE"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        
        #endregion


       
        /// <summary>
        /// catches any screen size/resolution change and changes display accordingly.
        /// </summary>
        private void displaySettingsChanged(object sender, EventArgs e)
        {
            // Height greater than width means Portrait; a square screen counts as Landscape.
            Rectangle rcBounds = Screen.GetBounds(this);

            if (i_vm != null && i_vm.Properties != null)
            {
                //sets the orientation depending on screen resolution
                if (rcBounds.Height > rcBounds.Width)
                {
                    i_vm.Properties["orientation"] = "Portrait";
                    HPIAEventLog.Instance.Info(ResourceLoader.GetFormattedString("EVTLOG_ORIENTATIONCHANGED", i_vm.Properties["orientation"]));
                }
                else
                {
                    i_vm.Properties["orientation"] = "Landscape";
                    HPIAEventLog.Instance.Info(ResourceLoader.GetFormattedString("EVTLOG_ORIENTATIONCHANGED", i_vm.Properties["orientation"]));
                }
            }

            // Sizing the form to the screen bounds raises Resize, which calls Main_Resize and
            // resizes the layout.
            this.Width = rcBounds.Width;
            this.Height = rcBounds.Height;
            this.Top = 0;
            this.Left = 0;

        }
        private void Application_ApplicationExit(object sender, EventArgs e)
        {
            // The event log is closed on both paths; in sandbox mode it is closed before the
            // workstation call.
            if (i_blnLogoffOnExit)
            {
                HPIAEventLog.Instance.Info(ResourceLoader.GetInstance().GetStringValue("EVTLOG_EXIT_SANDBOX"));
                HPIAEventLog.Instance.Close();
                SysLogoff.DoLockWorkstation();
                return;
            }
            
            HPIAEventLog.Instance.Close();
        }

        void DataLoader_LoadBegin()
        {
            HPIAEventLog.Instance.Info(ResourceLoader.GetInstance().GetStringValue("EVTLOG_XMLREADSTART"));
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.Focus();

            // Double-checked lock so only one timer is created however many times the form is
            // shown.
            if (delayedRefresh == null)
            {
                lock (this)
                {
                    if (delayedRefresh == null)
                    {
                        delayedRefresh = new System.Windows.Forms.Timer();
                        // One-shot: the Tick handler stops the timer, so each Show gives one full
                        // repaint 750 ms later.
                        delayedRefresh.Interval = 750;
                        delayedRefresh.Tick += new EventHandler(delayedRefresh_Tick);
                    }
                }
            }
            delayedRefresh.Start();
        }

    private void delayedRefresh_Tick(object sender, EventArgs e)
    {
        delayedRefresh.Stop();
        Refresh();
    }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            this.Focus();
        }

        /// <summary>
        /// Raised on the loader thread; Invoke runs the handler on the UI thread and blocks the
        /// loader until it returns.
        /// </summary>
        void DataLoader_LoadComplete(xmlData finalData)
        {
            LoadingIsDoneDelegate del = new LoadingIsDoneDelegate(MarshelledLoadComplete);
            this.Invoke(del, new object[] {finalData});
        }
        void DataLoader_LoadError(string strFullFileName, Exception ex)
        {
            LoadingWithErrorDelegate del = new LoadingWithErrorDelegate(this.MarshelledLoadingWithError);
            this.Invoke(del, new object[] { strFullFileName , ex });
        }
        private void MarshelledLoadingWithError(string strFullFileName, Exception ex)
        {
            MessageBox.Show(this, ResourceLoader.GetFormattedString("DATA_READ_ERROR", strFullFileName, ex.Message), ResourceLoader.GetFormattedString("APPLICATION_TITLE"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
        private void MarshelledLoadComplete(xmlData finalData)
        {
            i_data = finalData;
            HPIAEventLog.Instance.Info(ResourceLoader.GetInstance().GetStringValue("EVTLOG_XMLREADCOMPLETE"));

            // Controls read this through BaseUserControl.Data. Storing it also raises the bag's
            // PropertyModified handlers.
            i_vm.Properties.SetObjValue("Data", i_data);

            Refresh();
        }

        public Control ContentContainer
        {
            get
            {
                return panel1;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // When blnIgnorePaint is set, the form paints nothing.
            if (blnIgnorePaint)
                return;
            base.OnPaint(e);
        }

        // monitors the changes in bound properties -
        // currently bound properties are orientation and currentview
        private void OnPropertyChanged(object sender, string strKey, string previous, string current)
        {
            try
            {
                // Layout is suspended during the rebuild so controls are not laid out halfway. An
                // orientation change also forces a full repaint.
                if (strKey == "currentview" || strKey == "orientation")
                {
                    SuspendLayout();
                    i_vm.RedoLayout(ContentContainer);
                    i_vm.ResizeLayout();
                    ResumeLayout();
                }
                if (strKey == "orientation")
                {
                    this.Refresh();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(ResourceLoader.GetInstance().GetStringValue("ERROR_LOAD_LAYOUT"), ex.Message), ResourceLoader.GetInstance().GetStringValue("APPLICATION_TITLE"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                // Any layout failure is fatal: the user is told and the process exits with code 1.
                Environment.Exit(1);
            }
        }
        
        private void Main_Resize(object sender, EventArgs e)
        {
            try
            {
                if (i_vm != null)
                {
                    i_vm.ResizeLayout();
                }
            }
            catch (Exception ex)
            {
                HPIAEventLog.Instance.Error(ex, ResourceLoader.GetInstance().GetStringValue("ERROR_RESIZE_LAYOUT"), ex.Message);
                MessageBox.Show(string.Format(ResourceLoader.GetInstance().GetStringValue("ERROR_RESIZE_LAYOUT"), ex.Message), ResourceLoader.GetInstance().GetStringValue("APPLICATION_TITLE"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Environment.Exit(1);
            }
        }
        /// <summary>
        /// Records the control that gained focus on the last plain Tab.
        /// </summary>
        Control lastTabControl = null;
        BorderStyle lastTabControlBorder;
        PropertyInfo lastTabControlBorderProperty;
        Color lastTabControlColor = Color.Empty;

        /// <summary>
        /// Returns the focused control's result for forwarded keys, otherwise false.
        /// </summary>
        public bool KeyPressed(SanitizedInput WhatKey, bool Ctrl, bool Shift)
        {
            
                if (i_vm != null)
                {
                if (WhatKey == SanitizedInput.Tab)
                {
                    if (Ctrl == true)
                    {
                        bool foundView = false;
                        string viewName = i_vm.Properties["currentview"];
                        List<View> views = i_vm.Views;
                        int viewIndex = 0;
                        // Finds the index of the current view by name. If no view has that name,
                        // Ctrl+Tab does nothing.
                        for (; viewIndex < views.Count; viewIndex++)
                        {
                            View view = views[viewIndex];
                            if (view.Name == viewName)
                            {
                                foundView = true;
                                break;
                            }
                        }

                        if (foundView)
                        {
                            bool first = true;
                            if (Shift)
                            {
                                // The loop steps at least once (first) and keeps stepping past
                                // views that are not UserSelectable. Backward wrap with 3 views
                                // from index 0: (3 + 0 - 1) % 3 = 2.
                                for (; first || !views[viewIndex].UserSelectable; viewIndex = (views.Count + viewIndex - 1) % views.Count, first = false) ;
                            }
                            else
                            {
                                for (; first || !views[viewIndex].UserSelectable; viewIndex = (viewIndex + 1) % views.Count, first = false) ;
                            }

                            i_vm.Properties["currentview"] = views[viewIndex].Name;

                            i_vm.Properties["currentview"] = views[viewIndex].Name;
                        }
                    }
                    else
                    {
                        // Plain Tab moves the view manager's tab index; Shift moves it back.
                        if (Shift == true)
                            i_vm.TabIndex--;
                        else
                            i_vm.TabIndex++;

                        lastTabControl = i_vm.TabCurrent;

                        // set the value of the selected index -
                        // this will trigger a relayout of the selected tab.
                        i_vm.Properties.SetObjValue("TabIndex", i_vm.TabCurrent);
                    }

                }
                else if (i_vm.TabCurrent != null && typeof(ISanitizedKeyboardInterface).IsAssignableFrom(i_vm.TabCurrent.GetType()))
                {
                    // Keys other than Tab go to the focused control only if it implements
                    // ISanitizedKeyboardInterface.
                    return ((ISanitizedKeyboardInterface)i_vm.TabCurrent).KeyPressed(WhatKey, Ctrl, Shift);
                }
            }
            return false;
        }


    }
}
