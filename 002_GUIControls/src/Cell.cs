/*
 * Holds a grid cell's data and per-cell styling, with no drawing code of its own. BackColor,
 * ForeColor and Font store only overrides: while unset, their getters fall back to the owning
 * Row's colours or to the grid reached through that Row. A cell is created only inside this
 * assembly, bound to its Row, and then starts with a zero-width black border.
 */
namespace GUI_Controls
{
    using System.Linq.Expressions;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Class contains all information (but not rendering code) about an individual cell
    /// in the grid.
    /// </summary>
    public class Cell
    {
        #region Member Variables
        object i_Data;
        object i_Owner;
        ContentAlignment i_Align = ContentAlignment.MiddleLeft;
        object i_Tag;
        /// <summary>
        /// Row and column spans start at 1 (the cell covers only itself), and the setters accept
        /// any value without checks.
        /// </summary>
        int i_intRowSpan = 1;
        int i_intColSpan = 1;
        Padding i_BorderWidth;
        Color i_BorderColor;
        /// <summary>
        /// Left as the default Color, which counts as empty, so the cell inherits its Row's back
        /// colour until one is assigned.
        /// </summary>
        Color i_BackColor;
        Color i_ForeColor;
        /// <summary>
        /// Null means the cell uses the grid's font.
        /// </summary>
        Font i_Font;
        bool i_blnAutoWrap = true;
        Row i_Row;
        string i_strTooltipText = string.Empty;
        #endregion
        #region Member Special
        #region Member Properties
        public object Data
        { get { return i_Data; } set { i_Data = value; } }

        public object Owner
        { get { return i_Owner; } set { i_Owner = value; } }

        public ContentAlignment Alignment
        { get { return i_Align; } set { i_Align = value; } }

        public object Tag
        { get { return i_Tag; } set { i_Tag = value; } }

        public Padding BorderWidth
        { get { return i_BorderWidth; } set { i_BorderWidth = value; } }

        public Color BorderColor
        { get { return i_BorderColor; } set { i_BorderColor = value; } }

        public Color BackColor
        {
            get
            {
                // Assigning Color.Empty puts the cell back to inheriting the row colour. The
                // fallback reads Row, so the cell must have a Row at this point.
                if(i_BackColor.IsEmpty) {
                    return Row.BackColor;
                }
                return i_BackColor;
            }
            set { i_BackColor = value; }
        }//BackColor

        public Font Font
        {
            get
            {
                if(i_Font == null) {
                    // The grid is reached through Row.Grid, so the Font fallback also needs the
                    // cell to be attached to a row.
                    return Grid.Font;
                }
                return i_Font;
            }
            set { i_Font = value; }
        }

        public Row Row
        {
            get { return i_Row; }
            // Only this assembly or a subclass can move a cell to another row.
            protected internal set { i_Row = value; }
        }
        private FancyGrid_Internal Grid
        { get { return Row.Grid; } }
        #endregion
        #region Member Cumputed
        public int RowSpan
        {
            get { return i_intRowSpan; }
            set { i_intRowSpan = value; }
        }

        public int ColSpan
        {
            get { return i_intColSpan; }
            set { i_intColSpan = value; }
        }

        [System.ComponentModel.Description("If true, hints to the delegate rendering the cell to wrap text onto the next line when it exceeds the width of the cell. Behaviour may change slightly between cell renderers.")]
        [System.ComponentModel.Browsable(true)]
        public bool AutoWrap
        {
            get { return i_blnAutoWrap; }
            set { i_blnAutoWrap = value; }
        }//AutoWrap

        public Color ForeColor
        {
            set { i_ForeColor = value; }
            get
            {
                // Same fallback as BackColor: an empty fore colour defers to the Row.
                if(i_ForeColor.IsEmpty) {
                    return Row.ForeColor;
                }
                return i_ForeColor;
            }
        }

        public string ToolTipText
        {
            set { i_strTooltipText = value; }
            get { return i_strTooltipText; }
        }
        #endregion
        #endregion
        #region Constructor/Destructor
        #region Constructor/Destructor Internal
        internal Cell(Row row) {
            i_Row = row;

            init();
        }//Cell
        #endregion
        #region Private Functions
        void init() {
            // Padding is a struct, so each cell gets its own copy of the shared zero border.
            i_BorderWidth = g_NoBorder;
            i_BorderColor = Color.Black;
        }//init
        #endregion
        #endregion
        #region Class Defines
        static private Padding g_NoBorder = new Padding(0);
        #endregion
    }//Cell
}//GUI_Controls
