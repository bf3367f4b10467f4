using System.Drawing;
using System.Windows.Forms;

namespace GUI_Controls
{
    /// <summary>
    /// Collection of controls that have various customizable borders and background colors.
    /// Note that the inner content area is accessed through Controls_Content.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance")]
    public partial class FancyBox : UserControl
    {
        public delegate void BorderModifiedDelegate(object sender);
        
        /// <summary>
        /// Collection of controls within the parent area, which don't include
        /// the border.  This collection can be used to set the parent of all
        /// controls that normally go inside this container.
        /// </summary>
        public ControlCollection Controls_Content
        {
            get
            {
                // Children added here sit inside the border; adding them to Controls would place
                // them beside panelBorder instead.
                return panelContent.Controls;
            }
        }

        /// <summary>
        /// Controls the thickness of the border on each side
        /// </summary>
        [System.ComponentModel.Description("Controls the thickness of the border on each side")]
        [System.ComponentModel.EditorBrowsable]
        public Padding BorderWidth
        {
            get
            {
                return panelBorder.Padding;
            }
            set
            {
                // The border is panelBorder's colour showing through its padding around the
                // filling content panel, so these values are the border thickness on each side.
                panelBorder.Padding = value;
                // Raised only after the new value is stored, so handlers read the updated border.
                OnBorderChanged();
            }
        }

        /// <summary>
        /// Controls the color of the border
        /// </summary>
        [System.ComponentModel.Description("Controls the color of the border")]
        [System.ComponentModel.EditorBrowsable]
        public Color BorderColor
        {
            get
            {
                return panelBorder.BackColor;
            }
            set
            {
                // Stored as panelBorder's background, which is visible only within BorderWidth.
                panelBorder.BackColor = value;
                OnBorderChanged();
            }
        }

        /// <summary>
        /// This loads the background color of the panel containing the content,
        /// which does not include the border.
        /// </summary>
        public override Color BackColor
        {
            get
            {
                return panelContent.BackColor;
            }
            set
            {
                // The getter reads only the content panel; the base colour is kept equal to it.
                // Unlike the border properties, this raises no BorderChanged.
                panelContent.BackColor = value;
                base.BackColor = value;
            }
        }

        /// <summary>
        /// Support scrolling in the content portion
        /// </summary>
        public override bool AutoScroll
        {
            get
            {
                return panelContent.AutoScroll;
            }
            set
            {
                // Only the content panel scrolls; base AutoScroll is left untouched, so the border
                // stays in place while content moves.
                panelContent.AutoScroll = value;
            }
        }

        /// <summary>
        /// Like Padding, but only applies to the inner content area, not the border.
        /// </summary>
        [System.ComponentModel.EditorBrowsable]
        public Padding InnerPadding
        {
            get
            {
                return panelContent.Padding;
            }
            set
            {
                // Applies inside the border, between it and the child controls.
                panelContent.Padding = value;
            }
        }

        public FancyBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Event that informs of changes in the border making it necessary to redraw other dependent controls
        /// </summary>
        public event BorderModifiedDelegate BorderChanged;

        /// <summary>
        /// Causes the border changed event to fire
        /// </summary>
        protected virtual void OnBorderChanged()
        {
            // With no subscribers nothing happens; handlers receive only the sender.
            if (BorderChanged != null) BorderChanged(this);
        }
    }
}
