/*
 * Turns an XML layout description into a tree of Windows Forms controls and sizes them. Read
 * deserializes a Layout root holding named views whose nested Control elements are panels,
 * controls, spacers or includes; Resolve copies the chosen view into a fresh element tree,
 * expanding includes through the property bag. RedoLayout then creates or reuses one control per
 * element, caching controls and per-panel size lists in dictionaries keyed by ViewElement hash,
 * and records tab stops. ResizeLayout does nothing until RedoLayout has stored a current view;
 * after that it splits each panel's client area among its children with FlexibleSize.CalcSize.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using GUI_Controls.Sizing;
using System.Drawing;
using System.Reflection;

namespace HPIA_Viewer
{
/// <summary>
/// Root of the serialized layout; members marked XmlIgnore hold runtime state only.
/// </summary>
[Serializable()]
[XmlRoot("Layout")]
public class ViewManager
{
    /// <summary>
    /// One serializer for the type, built once and shared by Read and Write.
    /// </summary>
    static XmlSerializer c_serializer = new XmlSerializer(typeof(ViewManager));

    /// <summary>
    /// Filled in depth-first layout order by RedoLayout from elements marked tabstop, and cleared
    /// by each RedoLayout(Control, View) call; TabIndex indexes into it.
    /// </summary>
    IList<Control> i_listTabStops = new List<Control>();
    int i_intTabIndex;

    string i_strRootView;
    List<View> i_listViews = new List<View>();

    RightToLeft i_RightToLeft;

    PropertyBag i_properties;

    #region Tab logic

    [XmlIgnore()]
    public IList<Control> TabStops
    {
        get
        {
            return i_listTabStops;
        }
    }

    [XmlIgnore()]
    public Control TabCurrent
    {
        get
        {
            // Returns null when there are no tab stops or the stored index lies past the end,
            // which can happen after a relayout shrinks the list.
            if (i_listTabStops.Count == 0)
                return null;

            if (i_intTabIndex >= i_listTabStops.Count)
                return null;

            return i_listTabStops[i_intTabIndex];
        }

        set
        {
            // A control that is not in the list leaves the index and focus unchanged.
            if (value == null)
                return;

            for (int inx = 0; inx < i_listTabStops.Count; inx++)
                if (i_listTabStops[inx] == value)
                {
                    i_intTabIndex = inx;
                    value.Focus();
                }
        }
    }

    [XmlIgnore()]
    public int TabIndex
    {
        get
        {
            return i_intTabIndex;
        }

        set
        {
            int intCount = i_listTabStops.Count;

            // With no tab stops the value is ignored and the stored index stays as it was.
            if (intCount == 0)
                return;

            // Wraps any value, negatives included, into range: with 3 stops, -1 gives (3 + -1) % 3
            // = 2 and 4 gives (3 + 1) % 3 = 1, so stepping past either end cycles around.
            i_intTabIndex = (intCount + (value % intCount)) % intCount;

            if (intCount > 0)
                i_listTabStops[i_intTabIndex].Focus();
        }
    }
    #endregion

    #region XML Parsed Items

    [XmlAttribute("RootView")]
    public string RootView
    {
        get
        {
            return i_strRootView;
        }

        set
        {
            i_strRootView = value;
        }
    }

    /// <summary>
    /// Not read from XML; GetControl applies it when a control is first created, and ResizeLayout
    /// uses it to mirror horizontal positions.
    /// </summary>
    [XmlIgnore()]
    public RightToLeft RightToLeft
    {
        get
        {
            return i_RightToLeft;
        }

        set
        {
            i_RightToLeft = value;
        }
    }

    [XmlElement("View")]
    public List<View> Views
    {
        get
        {
            return i_listViews;
        }
    }
    #endregion

    /// <summary>
    /// Bag used to look up include names, size values and FontAntiScaleRatio, and injected into
    /// created controls that ask for it.
    /// </summary>
    public PropertyBag Properties
    {
        get
        {
            return i_properties;
        }
    }

    /// <summary>
    /// XmlSerializer uses this parameterless constructor, so instances returned by Read also start
    /// with empty caches and an empty property bag.
    /// </summary>
    public ViewManager()
    {
        this.i_dictSizes = new Dictionary<ViewElement, IList<FlexibleSize>>();
        i_dictControls = new Dictionary<ViewElement, Control>();

        i_properties = new PropertyBag();
    }

    #region Construction/Destruction

    public static ViewManager Read(Stream input)
    {
        // Views is get-only, so the serializer adds the View elements to the existing list.
        ViewManager ret = (ViewManager)c_serializer.Deserialize(input);
        return (ret);
    }

    public void Write(Stream output)
    {
        c_serializer.Serialize(output, this);
    }
    #endregion

    #region Layout Resolution

    public View Resolve(PropertyBag properties)
    {
        return (Resolve(properties, this.RootView));
    }

    public View Resolve()
    {
        return (this.Resolve(this.Properties));
    }

    /// <summary>
    /// Builds a detached View whose single child panel holds the resolved tree; if no view has this
    /// name the result has no children, and RedoLayout, which reads Controls[0], cannot use it.
    /// </summary>
    public View Resolve(PropertyBag properties, string strViewName)
    {
        // Names of views already expanded in this call; an include of any name in here is skipped.
        Dictionary<string, View> dictLoopcatcher = new Dictionary<string, View>();

        PropertyBag props = properties != null ? properties : new PropertyBag();

        View main = new View();

        View view = GetView(strViewName);

        if (view != null)
        {
            dictLoopcatcher.Add(strViewName, view);

            main.Direction = view.Direction;
            main.IconName = view.IconName;
            main.Name = view.Name;
            main.UserSelectable = false;
            main.Controls.Add(Resolve(props, view.Controls, dictLoopcatcher));

            // transfer any values we may have in the topmost panel
            // to the actual top-level view element.
            main.Controls[0].Direction = main.Direction;
            // A key derived from the view name keeps the top panel's cache entries the same across
            // resolves within a run, so RedoLayout reuses its controls and size list.
            main.Controls[0].HashOverride = strViewName.GetHashCode();
        }

        dictLoopcatcher.Clear();

        return main;
    }

    /// <summary>
    /// This function returns a ViewElement that represents the Xml <View/> element that was passed in.  This also
    /// resolves insufficent property references like like ref=[GENERIC] => GENERIC.bottom.  Is ALSO resolves "include"
    /// xml item references. If include names are matched (there is a reference to itself somewhere) then that
    /// include is skipped.
    /// </summary>
    /// <param name="properties"></param>
    /// <param name="view"></param>
    /// <returns></returns>
    private ViewElement Resolve(PropertyBag properties, IList<ViewElement> listViewElementControls, Dictionary<string, View> dictLoopcatcher)
    {
        // Each call wraps the given children in a new Panel element; Control and Spacer children
        // are kept as the same objects, so their identity and cache keys carry over between
        // resolves.
        ViewElement element = new ViewElement();
        element.ElementType = ViewElementType.Panel;
        IList<ViewElement> listControls = element.Controls;

        foreach (ViewElement elementTmp in listViewElementControls)
        {
            ViewElement elementTarget = null;

            switch (elementTmp.ElementType)
            {
                case ViewElementType.Control:
                    elementTarget = elementTmp;
                    break;
                case ViewElementType.Spacer:
                    elementTarget = elementTmp;
                    break;
                case ViewElementType.Panel:
                    {
                        // Nested panels are resolved recursively, then keyed by the source
                        // element's hash so every re-resolution maps to the same cached control.
                        elementTarget = this.Resolve(properties, elementTmp.Controls, dictLoopcatcher);

                        elementTarget.HashOverride = elementTmp.GetHashCode();
                        elementTarget.Direction = elementTmp.Direction;
                        break;
                    }
                case ViewElementType.Include:
                    {
                        // The ref value goes through the property bag to get the view name, so one
                        // include can point at different views depending on the properties.
                        string strViewName = properties.QuickLookup(elementTmp.ReferenceName);

                        // A name already seen, whether from a cycle or from an earlier include of
                        // the same view, adds nothing here.
                        if (!dictLoopcatcher.ContainsKey(strViewName))
                        {
                            View viewFound = this.GetView(strViewName);

                            if (viewFound != null)
                            {
                                dictLoopcatcher.Add(strViewName, viewFound);
                                elementTarget = this.Resolve(properties, viewFound.Controls, dictLoopcatcher);

                                // Keyed by the include element, so the cache entry follows this
                                // include position rather than the included view.
                                elementTarget.HashOverride = elementTmp.GetHashCode();
                                elementTarget.Direction = viewFound.Direction;
                            }
                            else
                            {
                                // shouldn't run into this, but if so log and warn user
                                HPIAEventLog.Instance.Error(null, ResourceLoader.GetInstance().GetStringValue("VIEW_NOT_EXISTS"),
                                    strViewName, elementTmp.Name);

                                MessageBox.Show(ResourceLoader.GetFormattedString("VIEW_NOT_EXISTS", strViewName, elementTmp.Name));
                            }
                        }
                        break;
                    }

                default:
                    // Any other element type aborts the whole resolve.
                    throw new Exception("Unknown Element type encountered while trying to resolve Xml Gui Layout");
            }

            if (elementTarget != null)
            {
                // The source element's sizing, styling and tab settings are copied onto the
                // target; for Control and Spacer children target and source are the same object.
                elementTarget.Max = elementTmp.Max;
                elementTarget.Min = elementTmp.Min;
                elementTarget.Pref = elementTmp.Pref;
                elementTarget.Name = elementTmp.Name;
                elementTarget.BackColor = elementTmp.BackColor;
                elementTarget.ForeColor = elementTmp.ForeColor;
                elementTarget.FontSize = elementTmp.FontSize;
                elementTarget.FontStyle = elementTmp.FontStyle;
                elementTarget.FontFamily = elementTmp.FontFamily;
                elementTarget.Padding = elementTmp.Padding;
                elementTarget.TabStop = elementTmp.TabStop;

                listControls.Add(elementTarget);
            }
        }

        return element;
    }

    /// <summary>
    /// Linear, case-sensitive search by exact name; the first match wins and null is returned when
    /// none matches.
    /// </summary>
    private View GetView(string strName)
    {
        foreach (View viewFound in this.Views)
            if (strName.Equals(viewFound.Name))
            {
                return viewFound;
            }
        return null;
    }
    #endregion

    #region Layout Assembly
    /// <summary>
    /// Builds a layout into the navigation control, This method will take the provided <see cref="View"/>, flatten
    /// the hierarchy, then accurately populate the container/control. XmlGui has strict rules for child/parent hierarchy for
    /// panels and controls. Basically if a parent object has children, it must be a panel, and if a parent object doesn't have
    /// children, it must be a control.
    /// </summary>
    /// <param name="view"></param>
    public void RedoLayout(Control target)
    {
        // Resolves RootView with the stored properties and rebuilds the controls under target.
        RedoLayout(target, Resolve(i_properties));
    }

    public void RedoLayout(Control target, View view)
    {
        // Tab stops are rebuilt from scratch, and the view and target are kept so ResizeLayout can
        // run later without arguments.
        i_listTabStops.Clear();
        i_currentView = view;
        i_LastControl = target;
        this.RedoLayout(i_currentView.Controls[0], target);
    }

    public void RedoLayout(Control target, string strView)
    {
        // The view looked up by name is resolved as the root view is, includes and all.
        target.SuspendLayout();

        // Layout of target stays suspended across the whole rebuild, so its children are
        // rearranged without intermediate layout passes.
        RedoLayout(target, Resolve(i_properties, strView));

        target.ResumeLayout();
    }

    /// <summary>
    /// Workhorse method that peforms the add/remove from the child parent relationship in the GUI.  Since this work
    /// is faily time intensive, it SHOULD only be called when the layout has been modified (switching profiles).
    /// It is not meant to resolve proper the properties in the sizing algorithm, the "GetControl" and the
    /// "ResizeLayout" method provide that functionality.
    /// </summary>
    /// <param name="view"></param>
    /// <param name="target"></param>
    private void RedoLayout(ViewElement element, Control target)
    {
        target.SuspendLayout();

        // get the sizes of the ViewElement, because the GetSizes method also remove any
        // previously-created sizes.
        IList<FlexibleSize> listSizes = GetSizes(element);
        // Sizes are rebuilt each time; entry i belongs to element.Controls[i] and, once this
        // method ends, to target.Controls[i], the pairing ResizeLayout relies on.
        listSizes.Clear();

        // Snapshot of the current children so an unchanged layout can skip the Clear and AddRange
        // below.
        Control[] arrOriginal = new Control[target.Controls.Count];
        Control[] arrProposed = new Control[element.Controls.Count];

        // save the original controls, since they're needed to check for a difference
        target.Controls.CopyTo(arrOriginal, 0);

        // This adds the controls and their associated size
        int intIndex = -1;

        foreach (ViewElement view in element.Controls)
        {
            // intIndex tracks the position shared by element.Controls, arrProposed and listSizes.
            intIndex++;

            try
            {
                // Missing bounds default to min 0, pref 50 and max 10000 before property lookup; a
                // failure here adds those defaults, so later sizes stay on their controls.
                listSizes.Add(new FlexibleSize(Properties.QuickLookup(NullReplace(view.Min, "0")),
                    Properties.QuickLookup(NullReplace(view.Pref, "50")),
                    Properties.QuickLookup(NullReplace(view.Max, "10000"))));
            }
            catch (Exception ex)
            {
                HPIAEventLog.Instance.Error(ex, ResourceLoader.GetFormattedString("EVTLOGREBUILDLAYOUTERROR",
                    view.Name, view.Min, view.Pref, view.Max));

                MessageBox.Show(ResourceLoader.GetFormattedString("EVTLOGREBUILDLAYOUTERROR",
                    view.Name, view.Min, view.Pref, view.Max));
                listSizes.Add(new FlexibleSize("0", "50", "10000"));
            }

            // A cached control comes back as the same instance when the element key matches, which
            // lets the comparison below find no change.
            Control control = GetControl(view);

            // A panel is added before its children are visited, so tab order follows the layout in
            // pre-order.
            if (view.TabStop)
                i_listTabStops.Add(control);

            // save the control(s) we are going to add
            arrProposed[intIndex] = control;

            // Only need to recursive if this control has interior panels/controls
            if (view.Controls.Count > 0)
                this.RedoLayout(view, control);
        }

        // This checks for a difference in controls
        bool blnReplace = false;

        // A change in count, or a different control at any position, triggers a full replace;
        // original [A, B] against proposed [B, A] differs at index 0.
        if (arrOriginal.Length != arrProposed.Length)
            blnReplace = true;

        if (!blnReplace)
        {
            for (int intInx = 0; intInx < arrOriginal.Length; intInx++)
            {
                if (arrOriginal[intInx] != arrProposed[intInx])
                {
                    blnReplace = true;
                    break;
                }
            }
        }

        // only set the whole Control collection if there are any differences
        // this reduces collection flash in the view, as well as reduces the
        // number of paint events.
        if (blnReplace)
        {
            target.Controls.Clear();
            target.Controls.AddRange(arrProposed);
        }

        // ResumeLayout(false) skips an immediate layout pass; positions are set later by
        // ResizeLayout.
        target.ResumeLayout(false);
    }

    /// <summary>
    /// Both null and "" give the fallback, so ("", "50") returns "50"; whitespace-only text is
    /// returned as is.
    /// </summary>
    private string NullReplace(string strText, string strReplace)
    {
        if (strText == null || strText.Length == 0)
            return strReplace;

        return strText;
    }

    /// <summary>
    /// Returns the list cached for this element, creating and registering an empty one on first
    /// use, so RedoLayout fills the same list object that ResizeLayout later reads.
    /// </summary>
    private IList<FlexibleSize> GetSizes(ViewElement element)
    {
        IList<FlexibleSize> listSizes;

        if (i_dictSizes.ContainsKey(element))
            listSizes = i_dictSizes[element];
        else
        {
            listSizes = new List<FlexibleSize>();
            i_dictSizes.Add(element, listSizes);
        }

        return listSizes;
    }
    #endregion

    #region GUI Parent/Child Layout methods R->L and container creation
    /// <summary>
    /// Sets the layout of the control as well as if it has any interior controls.  This is a recursive method.
    /// </summary>
    /// <param name="c1"></param>
    /// <param name="rtl"></param>
    private static void SetRightToLeft(Control c1, RightToLeft rtl)
    {
        // Children are handled first, then the control itself; a control that throws
        // NotSupportedException keeps its setting but still has its docking mirrored.
        foreach (Control c2 in c1.Controls)
            SetRightToLeft(c2, rtl);

        try
        {
            c1.RightToLeft = rtl;
        }
        catch (NotSupportedException)
        {
        }

        // the base control RightToLeft setting does not reverse docking settings.
        // we have to do this manually.
        if (rtl == RightToLeft.Yes)
        {
            // Only Left and Right docking swap; Top, Bottom, Fill and None stay as they are.
            switch (c1.Dock)
            {
                case DockStyle.Right:
                    c1.Dock = DockStyle.Left;
                    break;
                case DockStyle.Left:
                    c1.Dock = DockStyle.Right;
                    break;
            }
        }
    }

    // only lookup each control once, then cache it into a hashtable for future use
    // logic is build off of HashCode to allow per-include caching, per-parent caching
    // and per-control caching to all possible
    private Dictionary<ViewElement, Control> i_dictControls;

    /// <summary>
    /// On a cache miss the control is built, styled, cached and given its injected properties; on a
    /// hit the cached instance is returned untouched, so later changes to styling or RightToLeft do
    /// not reach it.
    /// </summary>
    private Control GetControl(ViewElement element)
    {
        Control control = null;

        if (i_dictControls.ContainsKey(element))
            control = i_dictControls[element];
        else
        {
            // For Control elements ref names a type; every loaded assembly is searched in order
            // with case-insensitive matching, and the first match is built through its public
            // parameterless constructor.
            if (element.ElementType == ViewElementType.Control)
            {
                try
                {
                    Type[] paramTypes = new Type[0];
                    Type controlType = null;

                    Assembly[] arrAssemblies = AppDomain.CurrentDomain.GetAssemblies();

                    foreach (Assembly assembly in arrAssemblies)
                    {
                        controlType = assembly.GetType(element.ReferenceName, false, true);

                        if (controlType != null)
                            break;
                    }

                    if (controlType != null)
                        control = (Control)controlType.GetConstructor(paramTypes).Invoke(paramTypes);
                    else
                        throw new Exception("Type not found");
                }
                catch (Exception ex)
                {
                    HPIAEventLog.Instance.Error(ex, ResourceLoader.GetFormattedString("LOAD_CONTROL_ERROR", element.ReferenceName, ex.Message));
                    MessageBox.Show(ResourceLoader.GetFormattedString("LOAD_CONTROL_ERROR", element.ReferenceName, ex.Message));
                    // A Label stands in when the type is not found or cannot be constructed, so
                    // the layout keeps its shape.
                    control = new Label();
                }
            }
            else
                control = new Panel();

            // Title is a resource key for the text, with Name as the fallback; the control name
            // falls back from Name to ref.
            string name = element.Name != null ? element.Name : element.ReferenceName;

            if (element.Title != null)
                control.Text = ResourceLoader.GetInstance().GetStringValue(element.Title);
            else
                control.Text = element.Name;

            control.Name = name;

            if (element.BackColor != null)
                control.BackColor = GetColor(element.BackColor);

            if (element.ForeColor != null)
                control.ForeColor = GetColor(element.ForeColor);

            // Properties must hold a boxed float under this key; unboxing anything else fails
            // here.
            float fltAntiScaleRatio = (float)Properties.GetObjValue("FontAntiScaleRatio");

            Font fontOriginal = control.Font;

            // Font size is adjusted by the anti-scale ratio.
            float fltFontSize = element.FontSize != null ?
                float.Parse(element.FontSize.Replace(".", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)) : 
                fontOriginal.Size;

            // Example: fontsize "10.5" under a culture whose decimal separator is ',' becomes
            // "10,5", parses to 10.5, and with a ratio of 0.8 gives 8.4.
            fltFontSize *= fltAntiScaleRatio;

            FontStyle fontStyle = FontStyle.Regular;
            FontFamily fontFamily = fontOriginal.FontFamily;

            string strFontStyle = element.FontStyle;

            if (strFontStyle != null)
            {
                // Matching is by lowercase substring anywhere in the text, so "Bold Italic" gives
                // Bold | Italic and unmatched words are ignored; without fontstyle the style is
                // Regular, not the control's own style.
                strFontStyle = strFontStyle.ToLower();

                if (strFontStyle.IndexOf("bold") >= 0)
                    fontStyle |= FontStyle.Bold;

                if (strFontStyle.IndexOf("ital") >= 0)
                    fontStyle |= FontStyle.Italic;

                if (strFontStyle.IndexOf("und") >= 0)
                    fontStyle |= FontStyle.Underline;

                if (strFontStyle.IndexOf("str") >= 0)
                    fontStyle |= FontStyle.Strikeout;
            }

            string strFontFamily = element.FontFamily;

            if (strFontFamily != null)
                strFontFamily = strFontFamily.Trim();

            Font fontTarget = null;

            // A blank or missing family, or one the Font constructor rejects, falls back to the
            // control's current family with its charset and vertical-font setting.
            if (strFontFamily != null && strFontFamily.Length > 0)
            {
                try
                {
                    fontTarget = new Font(strFontFamily, fltFontSize, fontStyle, fontOriginal.Unit);
                }
                catch (Exception)
                {
                    // failure is handled below
                }
            }

            if (fontTarget == null)
                fontTarget = new Font(fontFamily, fltFontSize, fontStyle, fontOriginal.Unit, fontOriginal.GdiCharSet, fontOriginal.GdiVerticalFont);

            // the child controls' fonts are rescaled by the anti-scale ratio before the
            // target font is applied to the control itself.
            ForceChildControlsNoFontScale(control, fltAntiScaleRatio);

            // The call above also rescales this control's own font, which this assignment
            // replaces, so only descendants keep the rescaled fonts.
            control.Font = fontTarget;

            if (element.Padding != null)
            {
                // Expects "left,top,right,bottom" with spaces ignored, such as "2, 4, 2, 4"; fewer
                // than four parts or a non-integer leaves Padding unchanged.
                string[] arrParts = element.Padding.Replace(" ", "").Split(',');

                try
                {
                    control.Padding = new Padding(int.Parse(arrParts[0]), int.Parse(arrParts[1]), int.Parse(arrParts[2]), int.Parse(arrParts[3]));
                }
                catch (Exception)
                {
                }
            }

            SetRightToLeft(control, this.RightToLeft);

            // Cached under the element's hash before properties are injected.
            i_dictControls.Add(element, control);

            // see if there are any PropertyBags that need setting for the user control
            PropertyInfo[] arrProperties = control.GetType().GetProperties();

            // Only public writable properties count: a PropertyBag-typed one marked
            // LayoutProperties receives this manager's bag, and a ViewManager-typed one marked
            // ViewManager receives this manager.
            if (arrProperties != null)
                foreach (PropertyInfo prop in arrProperties)
                    if (prop.CanWrite)
                    {
                        if (typeof(PropertyBag).IsAssignableFrom(prop.PropertyType) &&
                            prop.GetCustomAttributes(typeof(LayoutPropertiesAttribute), false).Length > 0)
                            prop.SetValue(control, this.Properties, null);

                        if (typeof(ViewManager).IsAssignableFrom(prop.PropertyType) &&
                            prop.GetCustomAttributes(typeof(ViewManagerAttribute), false).Length > 0)
                            prop.SetValue(control, this, null);
                    }
        }

        return control;
    }

    /// <summary>
    /// Recurses to the deepest controls first, then rebuilds each font, this control's included, at
    /// SizeInPoints times the ratio with family and style kept; 10 pt with a ratio of 0.8 becomes 8
    /// pt.
    /// </summary>
    private static void ForceChildControlsNoFontScale(Control control, float fltAntiScaleRatio)
    {
        foreach (Control subControl in control.Controls)
            ForceChildControlsNoFontScale(subControl, fltAntiScaleRatio);

        control.Font = new Font(control.Font.FontFamily, control.Font.SizeInPoints * fltAntiScaleRatio, control.Font.Style);
    }

    /// <summary>
    /// Accepts "#RRGGBB" and "0xRRGGBB", and at length 9 or more skips two alpha digits after the
    /// prefix, so "#80FF0000" is read from index 3 and gives opaque red; text without a hex prefix
    /// is looked up as a color name.
    /// </summary>
    private static Color GetColor(string strText)
    {
        Color color = Color.Empty;

        if (strText.StartsWith("0x") || strText.StartsWith("#"))
        {
            int intAlphaOffsetCompensate = strText.Length < 9 ? 0 : 2;
            int intOffset = intAlphaOffsetCompensate + (strText.StartsWith("0x") ? 2 : 1);

            int r = HexParse(strText.Substring(intOffset, 2));
            int g = HexParse(strText.Substring(intOffset + 2, 2));
            int b = HexParse(strText.Substring(intOffset + 4, 2));

            color = Color.FromArgb(r, g, b);
        }

        // FromArgb never returns Color.Empty, so the name lookup runs only for text without a hex
        // prefix.
        if (color.IsEmpty)
            color = Color.FromName(strText);

        return color;
    }

    /// <summary>
    /// Each hex digit's value is its index in this string.
    /// </summary>
    private static string strHexParseLookup = "0123456789ABCDEF";

    /// <summary>
    /// Reads the digits right to left, adding each digit's value times a growing power of 16 after
    /// upper-casing it; "1f" gives 15 × 1 + 1 × 16 = 31.
    /// </summary>
    private static int HexParse(string strText)
    {
        int intOut = 0;
        int intPowerOf16 = 1;

        char[] arrText = strText.ToCharArray();

        for (int intInx = arrText.Length - 1; intInx >= 0; intInx--)
        {
            intOut += strHexParseLookup.IndexOf(char.ToUpperInvariant(arrText[intInx])) * intPowerOf16;
            intPowerOf16 *= 16;
        }

        return intOut;
    }
    #endregion

    #region GUI Sizing methods

    /// <summary>
    /// Set by RedoLayout(Control, View); the parameterless ResizeLayout works from these.
    /// </summary>
    private View i_currentView;
    private Dictionary<ViewElement, IList<FlexibleSize>> i_dictSizes;
    private Control i_LastControl;

    public void ResizeLayout()
    {
        // Does nothing until a layout has been built, then resizes the stored view against the
        // stored control.
        if (i_currentView != null)
            this.ResizeLayout(i_currentView.Controls[0], this.i_LastControl);
    }

    /// <summary>
    /// xml gui layout works on the basis of layers.  This method recursively resizes control layers.  If a panel, contains
    /// controls that are panels, then a call to itself is made to ResizeLayout, passing that panel as the ControlZero.
    /// </summary>
    /// <param name="layout"></param>
    /// <param name="element"></param>
    /// <param name="target"></param>
    private void ResizeLayout(ViewElement element, Control target)
    {
        // "TopDown" stacks children vertically; "LeftRight", null or empty lay them out
        // horizontally, and any other value shows a message and is also laid out horizontally.
        bool blnTopDown = element.Direction == "TopDown";
        bool blnLeftRight = element.Direction == "LeftRight";

        if (!blnLeftRight && !blnTopDown && element.Direction != null && element.Direction != string.Empty)
            MessageBox.Show(ResourceLoader.GetFormattedString("ERROR_INVALIDELEMENTDIRECTION", element.Name, element.Direction, "TopDown", "LeftRight"));

        // The space to divide is the client extent along the direction minus the padding on both
        // sides.
        int intTargetSize = blnTopDown ? target.ClientSize.Height - target.Padding.Vertical :
            target.ClientSize.Width - target.Padding.Horizontal;

        IList<FlexibleSize> listSizes = GetSizes(element);

        // Sizes come from the list RedoLayout filled, so arrSizes, element.Controls and
        // target.Controls line up by index.
        int[] arrSizes = FlexibleSize.CalcSize(listSizes, intTargetSize);

        int intOffset = 0;

        for (int intInx = 0; intInx < arrSizes.Length; intInx++)
        {
            ViewElement elementTmp = element.Controls[intInx];
            Control controlTmp = target.Controls[intInx];

            // intLeft is the left edge before mirroring; with RightToLeft set, a child at intLeft
            // 10 and width 100 inside a parent 400 wide gets Left 400 − 110 = 290.
            int intLeft;

            // Example: TopDown, client height 300 and padding 5 at top and bottom leave 290; sizes
            // [90, 200] put the first child at Top 5, height 90, and the second at Top 95, height
            // 200, both at full inner width.
            if (blnTopDown)
            {
                controlTmp.Height = arrSizes[intInx];
                controlTmp.Top = intOffset + target.Padding.Top;
                controlTmp.Width = target.ClientSize.Width - target.Padding.Horizontal;

                intLeft = target.Padding.Left;
                intOffset += arrSizes[intInx];
            }
            else
            {
                controlTmp.Width = arrSizes[intInx];
                intLeft = intOffset + target.Padding.Left;

                controlTmp.Height = target.ClientSize.Height - target.Padding.Vertical;
                controlTmp.Top = target.Padding.Top;
                intOffset += arrSizes[intInx];
            }

            // none of the sub containers know what their parent's direction is
            // make sure every control positions correctly.
            if (i_RightToLeft == RightToLeft.Yes)
                controlTmp.Left = controlTmp.Parent.Width - (intLeft + controlTmp.Width);
            else
                controlTmp.Left = intLeft;

            // Each nested panel is resized after its own bounds are set, so it divides its new
            // client area.
            if (elementTmp.Controls.Count > 0)
                ResizeLayout(elementTmp, controlTmp);
        }
    }

    #endregion
}



/// <summary>
/// One named view from the XML; Resolve copies its name, direction and icon and wraps its top-level
/// elements in a fresh panel.
/// </summary>
[Serializable()]
public class View
{
    [XmlAttribute("name")]
    public string Name
    {
        get
        {
            return i_strName;
        }

        set
        {
            i_strName = value;
        }
    }

    [XmlAttribute("direction")]
    public string Direction
    {
        get
        {
            return (i_strDirection);
        }

        set
        {
            i_strDirection = value;
        }
    }

    [XmlAttribute("userselectable")]
    public bool UserSelectable
    {
        get
        {
            return (i_blnUserSelectable);
        }

        set
        {
            i_blnUserSelectable = value;
        }
    }

    [XmlAttribute("icon")]
    public string IconName
    {
        get
        {
            return (i_strIconName);
        }

        set
        {
            i_strIconName = value;
        }
    }

    /// <summary>
    /// Each Control child element of a View becomes an entry here.
    /// </summary>
    [XmlElement("Control")]
    public List<ViewElement> Controls
    {
        get
        {
            return (i_listControls);
        }
    }

    private string i_strName;
    private string i_strDirection;
    private bool i_blnUserSelectable;
    private string i_strIconName;
    private List<ViewElement> i_listControls = new List<ViewElement>();
}

/// <summary>
/// A ViewElement represents an affective "layer" in the XmlGui Layout View.
/// </summary>
[Serializable()]
public class ViewElement
{
    #region XML Items
    [XmlAttribute("name")]
    public string Name
    {
        get
        {
            return (i_strName);
        }

        set
        {
            i_strName = value;
        }
    }

    [XmlAttribute("Title")]
    public string Title
    {
        get
        {
            return (i_strTitle);
        }

        set
        {
            i_strTitle = value;
        }
    }

    [XmlAttribute("fontsize")]
    public string FontSize
    {
        get
        {
            return (i_strFontSize);
        }

        set
        {
            i_strFontSize = value;
        }
    }

    [XmlAttribute("fontstyle")]
    public string FontStyle
    {
        get
        {
            return (i_strFontStyle);
        }

        set
        {
            i_strFontStyle = value;
        }
    }

    [XmlAttribute("fontfamily")]
    public string FontFamily
    {
        get
        {
            return (i_strFontFamily);
        }

        set
        {
            i_strFontFamily = value;
        }
    }

    /// <summary>
    /// Read from the type attribute; Resolve handles Control, Spacer, Panel and Include, and throws
    /// for any other value.
    /// </summary>
    [XmlAttribute("type")]
    public ViewElementType ElementType
    {
        get
        {
            return (i_ElementType);
        }

        set
        {
            i_ElementType = value;
        }
    }

    [XmlAttribute("tabstop")]
    public bool TabStop
    {
        get
        {
            return (i_blnTabStop);
        }

        set
        {
            i_blnTabStop = value;
        }
    }

    [XmlElement("Control")]
    public List<ViewElement> Controls
    {
        get
        {
            return (i_listControls);
        }
    }

    /// <summary>
    /// For Control elements a type name; for Include elements a key looked up in the property bag
    /// to get the view name.
    /// </summary>
    [XmlAttribute("ref")]
    public string ReferenceName
    {
        get
        {
            return (i_strReferenceName);
        }

        set
        {
            i_strReferenceName = value;
        }
    }

    [XmlAttribute("direction")]
    public string Direction
    {
        get
        {
            return (i_strDirection);
        }

        set
        {
            i_strDirection = value;
        }
    }

    /// <summary>
    /// Min, pref and max stay strings and pass through the property bag before FlexibleSize gets
    /// them; null or empty default to 0, 50 and 10000.
    /// </summary>
    [XmlAttribute("min")]
    public string Min
    {
        get
        {
            return (i_strMin);
        }

        set
        {
            i_strMin = value;
        }
    }

    [XmlAttribute("pref")]
    public string Pref
    {
        get
        {
            return (i_strPref);
        }

        set
        {
            i_strPref = value;
        }
    }

    [XmlAttribute("max")]
    public string Max
    {
        get
        {
            return (i_strMax);
        }

        set
        {
            i_strMax = value;
        }
    }

    [XmlAttribute("backcolor")]
    public string BackColor
    {
        get
        {
            return i_strBackColor;
        }

        set
        {
            i_strBackColor = value;
        }
    }

    [XmlAttribute("forecolor")]
    public string ForeColor
    {
        get
        {
            return i_strForeColor;
        }

        set
        {
            i_strForeColor = value;
        }
    }

    [XmlAttribute("padding")]
    public string Padding
    {
        get
        {
            return i_strPadding;
        }

        set
        {
            i_strPadding = value;
        }
    }

    /// <summary>
    /// Also read from XML, so a layout can fix an element's cache key.
    /// </summary>
    [XmlAttribute("hashoverride")]
    public int HashOverride
    {
        get
        {
            return i_intHashOverride;
        }

        set
        {
            i_intHashOverride = value;
        }
    }
    #endregion

    #region XML Overrides

    // match the XML hashcode at runtime for unique provider
    public override int GetHashCode()
    {
        // An override other than -1 makes distinct objects hash alike, which is how resolved
        // copies hit the same cache entries as earlier ones.
        return (i_intHashOverride == -1 ? base.GetHashCode() : i_intHashOverride);
    }

    public override bool Equals(object obj)
    {
        // Equality is by hash only, so two elements with the same HashOverride are the same
        // dictionary key whatever their other fields hold.
        return (obj.GetHashCode() == this.GetHashCode());
    }

    public override string ToString()
    {
        return (this.Name + ":" + this.GetType().ToString() + ":" + this.GetHashCode());
    }
    #endregion

    #region Construction/Destruction

    public ViewElement() {}
    #endregion

    private string i_strName;
    private string i_strTitle;
    private string i_strFontSize;
    private string i_strFontStyle;
    private string i_strFontFamily;
    private ViewElementType i_ElementType;
    private bool i_blnTabStop;
    private string i_strReferenceName;
    private string i_strDirection;
    private string i_strMin;
    private string i_strPref;
    private string i_strMax;
    private string i_strBackColor;
    private string i_strForeColor;
    private string i_strPadding;

    /// <summary>
    /// -1 uses the default hash code, any other value allows a control to be preserved in the next round.
    /// </summary>
    private int i_intHashOverride = -1;

    private List<ViewElement> i_listControls = new List<ViewElement>();
}

/// <summary>
/// Marks a PropertyBag property that GetControl fills with the manager's bag.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class LayoutPropertiesAttribute : Attribute { }

/// <summary>
/// Marks a ViewManager property that GetControl fills with the manager itself.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class ViewManagerAttribute : Attribute { }

}
