/*
 * Draws an owner-painted grid of rows and cells on a Windows Forms control, and maps pointer
 * positions back to row and column indices. Rows live in an event-raising list, and adding rows or
 * cells triggers RecalcCellLayout. That method records the largest row and column spans and grows
 * the column size and renderer lists. OnPaint turns ColSizes into pixel widths, keeps them for hit
 * testing, and draws backgrounds, data rows and then the header, all offset by FakeScrollRow.
 * MouseMoved stores the pointer position that GetCurrentRowCol later reads for both tooltips and
 * clicks, so hit testing depends on an earlier mouse move and an earlier paint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GUI_Controls.Sizing;

namespace GUI_Controls
{
    internal class FancyGrid_Internal : Control
    {
        /// <summary>
        /// Index of the data row drawn directly beneath the header; rows before it are positioned
        /// above the visible area.
        /// </summary>
        private int i_intFakeScrollRow;
        private bool i_blnDrawEmptyRows;
        private bool i_blnShowHeaderRow;
        private Row i_HeaderRow;
        private EventWrappedList<Row> i_listRows;
        private Padding i_CellSpacing;
        /// <summary>
        /// Brush cache shared by every grid instance and keyed by colour. Entries are added on
        /// first use and kept, so brushes handed out by GetBrush must not be disposed by callers.
        /// </summary>
        private static IDictionary<Color, Brush> g_dictBrushes = new Dictionary<Color, Brush>();
        /// <summary>
        /// One tooltip shared by all grids; each grid shows and hides it against itself.
        /// </summary>
        private static ToolTip g_toolTip = new ToolTip();

        private IContainer components;

        /// <summary>
        /// While true, OnPaint returns at once, so callers can batch changes without intermediate
        /// repaints.
        /// </summary>
        private bool i_blnDontRepaintyet = false;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FancyGrid_Internal
            // 
            this.Name = "FancyGrid_Internal";
            this.Resize += new System.EventHandler(this.FancyGrid_Resize);
            this.ResumeLayout(false);

        }

        #endregion

        private int i_intRowHeight = 20;

        public int FakeScrollRow
        {
            get
            {
                return this.i_intFakeScrollRow;
            }
            set
            {
                // The cap keeps the last row at the bottom of the view. With 30 rows, Height 210,
                // RowHeight 20 and the header shown, floor(190 / 20) = 9 rows fit, so the value is
                // capped at 21.
                this.i_intFakeScrollRow = Math.Min(this.Rows.Count - (int)Math.Floor((double)(this.Height - this.RowHeight * (this.ShowHeaderRow ? 1 : 0)) / this.RowHeight), value);
                // Applied after the cap because the cap is negative when fewer rows exist than
                // fit; the value then becomes 0.
                this.i_intFakeScrollRow = Math.Max(0, this.i_intFakeScrollRow);
            }
        }

        public bool DrawEmptyRows
        {
            get
            {
                return this.i_blnDrawEmptyRows;
            }
            set
            {
                this.i_blnDrawEmptyRows = value;
            }
        }

        public bool ShowHeaderRow
        {
            get
            {
                return this.i_blnShowHeaderRow;
            }
            set
            {
                this.i_blnShowHeaderRow = value;
            }
        }

        public Row HeaderRow
        {
            get
            {
                if (this.i_HeaderRow == null)
                {
                    // Created lazily through CreateNewRow so that changes to its cells also
                    // trigger RecalcCellLayout.
                    this.i_HeaderRow = this.CreateNewRow();
                }

                return this.i_HeaderRow;
            }
        }

        public EventWrappedList<Row> Rows
        {
            get { return this.i_listRows; }
        }

        public int RowHeight
        {
            get
            {
                return this.i_intRowHeight;
            }
            set
            {
                // Kept at 1 or more because painting and hit testing divide by the row height.
                this.i_intRowHeight = Math.Max(value, 1);
            }
        }

        public Padding CellSpacing
        {
            get
            {
                return this.i_CellSpacing;
            }
            set
            {
                this.i_CellSpacing = value;
            }
        }

        /// <summary>
        /// Returns the cached brush for a colour, creating and storing a SolidBrush on the first
        /// request.
        /// </summary>
        protected static Brush GetBrush(Color color)
        {
            Brush bBrush;
            if (g_dictBrushes.ContainsKey(color))
            {
                bBrush = g_dictBrushes[color];
            }
            else
            {
                bBrush = new SolidBrush(color);
                g_dictBrushes.Add(color, bBrush);
            }

            return bBrush;
        }

        /// <summary>
        /// Paints in this order: alternating empty-row backgrounds, each visible row's back colour,
        /// the cells, and last the header, so the header covers anything scrolled or spanned into
        /// its band.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.DontRepaintYet)
            {
                return;
            }

            
            int intHeadspace = 0;

            // First row to draw: the row under the clip top plus the scroll offset, moved back by
            // the largest row span so that cells starting above the clip but spanning into it are
            // still drawn. Example: clip top 40, RowHeight 20, FakeScrollRow 5 and max span 2 give
            // 2 + 5 - 2 = 5, clamped to 0..Count.
            int intFirstRow = Math.Max(0, Math.Min(e.ClipRectangle.Top / RowHeight + this.i_intFakeScrollRow -  i_intMaxRowSpan, this.i_listRows.Count));
            // One past the last row to draw. With clip bottom 100, RowHeight 20, FakeScrollRow 5
            // and 50 rows it is min(6, 50) + 5 = 11.
            int intLastRow = Math.Min(Math.Min(e.ClipRectangle.Bottom / this.RowHeight + 1, this.Rows.Count) + this.i_intFakeScrollRow, this.i_listRows.Count);
            int[] listColSizes = null;
            int[] listColPosition = null;
            // Column geometry is built only when something will be drawn; otherwise both arrays
            // stay null and DrawRow is never reached.
            if (this.ShowHeaderRow || this.i_listRows.Count > 0)
            {
                intHeadspace = this.ShowHeaderRow ? this.RowHeight : 0;
                listColSizes = FlexibleSize.CalcSize(this.ColSizes, this.ClientRectangle.Width);
                // Kept for GetCurrentRowCol, which maps the pointer onto the widths used by the
                // latest paint.
                i_listintRealColSize = listColSizes;
                listColPosition = new int[listColSizes.Length];
                int intPosition = 0;
                // Prefix sums give each column's left edge: widths 50, 80, 70 give positions 0,
                // 50, 130.
                for (int intCurrColPosition = 0; intCurrColPosition < listColSizes.Length; intCurrColPosition++)
                {
                    listColPosition[intCurrColPosition] = intPosition;
                    intPosition += listColSizes[intCurrColPosition];
                }
            }


            

            if (this.i_blnDrawEmptyRows)
            {
                // Fills every band that could be visible, including one partial row, cycling
                // RowBackColors by absolute row index. With the two default colours, even rows are
                // Beige and odd rows LightSteelBlue. Real rows are painted over these afterwards.
                for (int intCurrEmptyRow = intFirstRow; intCurrEmptyRow <= (intFirstRow + (this.Height / this.RowHeight)); intCurrEmptyRow++)
                {
                    e.Graphics.FillRectangle(GetBrush(this.RowBackColors[intCurrEmptyRow % this.RowBackColors.Count]), 0, (intCurrEmptyRow - this.i_intFakeScrollRow) * this.RowHeight + intHeadspace, this.Width, this.RowHeight);
                }
            }

            if (this.Rows.Count > 0)
            {
                //Paint the back colors
                for (int intCurrRow = intFirstRow; intCurrRow < intLastRow; intCurrRow++)
                {
                    // Row y subtracts the scroll offset and adds the header height. Row
                    // FakeScrollRow therefore sits just below the header, and rows included only
                    // for their spans land at negative y.
                    e.Graphics.FillRectangle(GetBrush(this.Rows[intCurrRow].BackColor), 0, (intCurrRow - this.i_intFakeScrollRow) * this.RowHeight + intHeadspace, this.Width, this.RowHeight);
                }

                Point clipTopLeft = new Point(e.ClipRectangle.Left, e.ClipRectangle.Top);

                //paint the cells
                for (int intCurrRow = intFirstRow; intCurrRow < intLastRow; intCurrRow++)
                {
                    Row thisrow = this.Rows[intCurrRow];
                    // Index is set here because DrawRow computes the row's vertical position from
                    // it.
                    thisrow.Index = intCurrRow;
                    this.DrawRow(thisrow, intHeadspace, listColSizes, listColPosition, e.Graphics);

                }
            }
            
            if (this.ShowHeaderRow)
            {
                e.Graphics.FillRectangle(GetBrush(this.HeaderRow.BackColor.IsEmpty ? this.RowBackColors[0] : this.HeaderRow.BackColor), 0, 0, this.Width, this.RowHeight);
                // This offset cancels the scroll subtraction inside DrawRow, so the header stays
                // at the top whatever FakeScrollRow is.
                this.DrawRow(this.HeaderRow, this.RowHeight * this.FakeScrollRow, listColSizes, listColPosition, e.Graphics);
            }

            base.OnPaint(e);
         
        }

        /// <summary>
        /// Draws each non-null cell of a row through its column's renderer. Each cell is sized from
        /// the columns and rows it spans, minus CellSpacing. Position and left/right alignment are
        /// mirrored when right-to-left is on.
        /// </summary>
        private void DrawRow(Row thisrow, int yoff, int[] listColSizes, int[] listColPosition, Graphics graphics)
        {
            if (listColPosition.Length < 1 || listColSizes.Length < 1)
            {
                return;
            }

            // Mirror axis for right-to-left: the wider of the control and the total column width.
            int gridRightEdge = Math.Max(this.Width, listColPosition[listColPosition.Length - 1] + listColSizes[listColSizes.Length - 1]);

            for (int intCurrCol = 0; intCurrCol < thisrow.Cells.Count; intCurrCol++)
            {
                Cell thecell = thisrow.Cells[intCurrCol];

                if (thecell == null)
                    continue;

                int intX, intY, intWidth, intHeight;

                int intCellWidth = 0;
                // A cell covers the widths of all the columns it spans: ColSpan 2 starting over
                // columns of 50 and 80 gives 130 before spacing.
                for (int intCurrColScans = 0; intCurrColScans < thecell.ColSpan; intCurrColScans++)
                {
                    intCellWidth += listColSizes[intCurrCol + intCurrColScans];
                }

                intWidth = intCellWidth - (this.i_CellSpacing.Left + this.i_CellSpacing.Right);
                intHeight = this.RowHeight * thecell.RowSpan - (this.i_CellSpacing.Bottom + this.i_CellSpacing.Top);
                intX = listColPosition[intCurrCol] + this.i_CellSpacing.Left;
                intY = (thisrow.Index - this.i_intFakeScrollRow) * this.RowHeight + this.i_CellSpacing.Top + yoff;

                // Falls back to DefaultCellRenderer when the column has no renderer or a null
                // entry.
                FancyGrid.IDrawCellsDelegate drawcell = this.CollumnRenderers.Count > intCurrCol ? this.CollumnRenderers[intCurrCol] : null;
                drawcell = drawcell != null ? drawcell : new FancyGrid.IDrawCellsDelegate(DefaultCellRenderer);

                ContentAlignment alignment = thecell.Alignment;
                if (blnRightToLeft)
                {
                    // Mirrors the cell horizontally: with a right edge of 300, x 10 and width 80,
                    // the cell is drawn at 210.
                    intX = gridRightEdge - (intX + intWidth);
                    // Left and right alignments are swapped only for this draw; centre alignments
                    // are left alone.
                    switch (alignment)
                    {
                        case ContentAlignment.BottomLeft:
                            thecell.Alignment = ContentAlignment.BottomRight;
                            break;
                        case ContentAlignment.BottomRight:
                            thecell.Alignment = ContentAlignment.BottomLeft;
                            break;
                        case ContentAlignment.MiddleLeft:
                            thecell.Alignment = ContentAlignment.MiddleRight;
                            break;
                        case ContentAlignment.MiddleRight:
                            thecell.Alignment = ContentAlignment.MiddleLeft;
                            break;
                        case ContentAlignment.TopLeft:
                            thecell.Alignment = ContentAlignment.TopRight;
                            break;
                        case ContentAlignment.TopRight:
                            thecell.Alignment = ContentAlignment.TopLeft;
                            break;
                    }
                }
                drawcell(graphics, intX, intY, intWidth, intHeight, thecell);
                // Restores the stored alignment; without this, every paint would flip the cell
                // again.
                thecell.Alignment = alignment;

            }
        }

        public bool DontRepaintYet
        {
            get
            {
                return this.i_blnDontRepaintyet;
            }
            set
            {
                this.i_blnDontRepaintyet = value;
            }
        }

        private bool blnRightToLeft;
        /// <summary>
        /// Only Yes enables mirroring. Inherit and No are both stored as false, so the getter never
        /// returns Inherit.
        /// </summary>
        public override RightToLeft RightToLeft
        {
            get
            {
                return this.blnRightToLeft ? RightToLeft.Yes : RightToLeft.No;
            }
            set
            {
                this.blnRightToLeft = value == RightToLeft.Yes;
            }
        }

        private IList<Color> i_listRowBackColors;

        public IList<Color> RowBackColors
        {
            get
            {
                return this.i_listRowBackColors;
            }
        }


        public delegate void CellEventDelegate(FancyGrid_Internal grid, int row, int column, Cell thecell);
        public delegate void RowEventDelegate(FancyGrid_Internal grid, int row, Row therow);
        public delegate void SenderOnlyDelegate(object sender);

        private bool i_blnSuspendCellLayout;

        public bool SuspendCellLayout
        {
            get
            {
                return this.i_blnSuspendCellLayout;
            }
            // Turning layout back on recalculates at once, so spans and column lists catch up with
            // changes made while it was suspended.
            set
            {
                this.i_blnSuspendCellLayout = value;
                if (!value)
                {
                    this.RecalcCellLayout();
                }
            }
        }


        /// <summary>
        /// Per-column drawing delegates, indexed by column; RecalcCellLayout fills missing entries
        /// with DefaultCellRenderer.
        /// </summary>
        private IList<FancyGrid.IDrawCellsDelegate> i_listCollumnRenderers;

        public IList<FancyGrid.IDrawCellsDelegate> CollumnRenderers
        {
            get
            {
                return this.i_listCollumnRenderers;
            }
        }

        /// <summary>
        /// InitializeComponent hooks Resize to a repaint; Init creates the lists that painting and
        /// hit testing read.
        /// </summary>
        public FancyGrid_Internal()
        {
            // This call is required by the Windows.Forms Form Designer.
            this.InitializeComponent();

            this.Init();
            this.MouseClick += HandleClick;
            this.MouseMove += this.MouseMoved;
        }


        private Point i_LastToolTipLocation = Point.Empty;
        private DateTime i_dtmLastUpdateToolTip = DateTime.MinValue;

        /// <summary>
        /// Largest RowSpan and ColSpan of any cell, maintained by RecalcCellLayout. Painting uses
        /// the row span to start drawing earlier, and hit testing uses both to bound its search for
        /// a spanning cell.
        /// </summary>
        private int i_intMaxRowSpan;
        private int i_intMaxColSpan;

        /// <summary>
        /// Last pointer position in control coordinates, with X measured from the right edge in
        /// right-to-left mode. Hit testing reads these values instead of event arguments.
        /// </summary>
        private int i_intMouseX;
        private int i_intMouseY;

        /// <summary>
        /// Records the pointer, then shows the hovered cell's tooltip, else the row's, else hides
        /// it. When no cell is found, the current tooltip is left as it is.
        /// </summary>
        private void MouseMoved(object sender, MouseEventArgs e)
        {
            if (this.blnRightToLeft)
            {
                // Mirrors X to match the column layout, which hit testing always measures from the
                // left.
                this.i_intMouseX = this.Width - e.X;
            }
            else
            {
                this.i_intMouseX = e.X;
            }

            this.i_intMouseY = e.Y;
            this.Focus();

            int intCurrClickrow = 0;
            int intCurrClickCol = 0;
            if (this.GetCurrentRowCol(ref intCurrClickrow, ref intCurrClickCol))
            {
                
                Row therow = null;
                if (intCurrClickrow == -1)
                {
                    therow = this.HeaderRow;
                }
                else if (this.Rows.Count > intCurrClickrow)
                {
                    therow = this.Rows[intCurrClickrow];
                }
                if (therow != null)
                {
                    if (therow.Cells.Count > intCurrClickCol && therow.Cells[intCurrClickCol] != null && therow.Cells[intCurrClickCol].ToolTipText != string.Empty)
                    {
                        this.ShowToolTip(therow.Cells[intCurrClickCol].ToolTipText, e.Location);
                        
                    }
                    else if (therow.ToolTipText != string.Empty)
                    {
                        this.ShowToolTip(therow.ToolTipText, e.Location);
                    }
                    else
                    {
                        g_toolTip.Hide(this);
                        this.i_LastToolTipLocation = Point.Empty;
                    }
                }
                else
                {
                    g_toolTip.Hide(this);
                    this.i_LastToolTipLocation = Point.Empty;
                }
            }
        }

        public void ClearToolTip()
        {
            g_toolTip.Hide(this);
        }

        private const int c_intToolTipCorrection = 25;
        private const int c_intToolTipEdgePadding = 30;
        private const int c_intToolTipDisplyDuration = 5000;


        /// <summary>
        /// Updates at most once every 75 ms and only when the pointer has moved, so rapid moves do
        /// not re-show the tip on every event.
        /// </summary>
        private void ShowToolTip(string strText, Point point)
        {
            if (DateTime.Now.Subtract(this.i_dtmLastUpdateToolTip).TotalMilliseconds > 75 && point != this.i_LastToolTipLocation)
            {
		
                this.i_dtmLastUpdateToolTip = DateTime.Now;
                this.i_LastToolTipLocation = point;
                Graphics gFontMeasurer = this.CreateGraphics();
                // The text is measured in the control's font so the whole tip can be kept inside
                // the client area.
                SizeF szText = gFontMeasurer.MeasureString(strText, this.Font);
                 

                Rectangle rectTipSpace = new Rectangle(point, szText.ToSize());

                // Shifts the tip left when it would come within 30 px of the right edge. Client
                // width 400, pointer x 300 and text width 120 give right 420 > 370, so x becomes
                // 250.
                if (rectTipSpace.Right > this.ClientRectangle.Right - c_intToolTipEdgePadding)
                {
                    rectTipSpace.X = this.ClientRectangle.Right-c_intToolTipEdgePadding-rectTipSpace.Width;
                }

                // The tip normally sits 25 px below the pointer; if that would reach within 30 px
                // of the bottom, it is pinned above that margin instead.
                if (rectTipSpace.Bottom+c_intToolTipCorrection > this.ClientRectangle.Bottom - c_intToolTipEdgePadding)
                {
                    rectTipSpace.Y = this.ClientRectangle.Bottom - c_intToolTipEdgePadding - rectTipSpace.Height;
                }
                else
                {
                    rectTipSpace.Y += c_intToolTipCorrection;
                }
                // Shown for five seconds.
                g_toolTip.Show(strText, this, rectTipSpace.X, rectTipSpace.Y, c_intToolTipDisplyDuration);
                gFontMeasurer.Dispose();
                gFontMeasurer = null;
            }
        }

        /// <summary>
        /// Maps the stored pointer position to a row and column, with row -1 meaning the header.
        /// Returns true only when a cell with data covers the point, either directly or through
        /// another cell's span. The ref values are written even when it returns false.
        /// </summary>
        private bool GetCurrentRowCol(ref int intClickrow, ref int intClickcol)
        {
            bool blnFound = false;

            // Before the first paint that built columns, there are no pixel widths to test
            // against.
            if (this.i_listintRealColSize == null)
            {
                return blnFound;
            }

                int intMouseY = this.i_intMouseY;
                int intMouseX = this.i_intMouseX;

            
                this.Focus();
                // Example: RowHeight 20, y 65 and FakeScrollRow 3 give row 6. With the header
                // shown, the first band belongs to the header, so the row becomes 5.
                intClickrow = intMouseY / this.i_intRowHeight + this.i_intFakeScrollRow;
                if (this.ShowHeaderRow && intMouseY < this.i_intRowHeight)
                {
                    intClickrow = -1;
                }
                else if (this.ShowHeaderRow)
                {
                    intClickrow--;
                }
                intClickcol = -1;
                int intAccum = 0;
                // Picks the first column whose right edge is at or beyond x, so a point exactly on
                // a boundary belongs to the left column; past the last column the result stays -1.
                for (int intCurrColSize = 0; intCurrColSize < this.i_listintRealColSize.Length; intCurrColSize++)
                {
                    intAccum += this.i_listintRealColSize[intCurrColSize];
                    if (intAccum >= intMouseX)
                    {
                        intClickcol = intCurrColSize;
                        break;
                    }
                }


                if (intClickrow < this.Rows.Count && intClickcol > -1)
                {
                    Cell target = null;

                    Row thisrow = null;
                    if (intClickrow < 0)
                    {
                        thisrow = this.HeaderRow;
                    }
                    else
                    {
                        thisrow = this.Rows[intClickrow];
                    }
                    if (thisrow.Cells.Count > intClickcol)
                    {
                        target = thisrow.Cells[intClickcol];
                    }

                    // The search walks back from the hit by up to the largest spans, nearest rows
                    // and columns first, and accepts a cell with data whose spans reach the hit.
                    // Example: a cell at (2,1) with RowSpan 2 and ColSpan 3 covers (3,3), because
                    // 2 > 1 and 3 > 2. The search stops at row 0, so an empty header cell is never
                    // resolved.
                    if (target == null || target.Data == null) //we might be over another row/collumn's rowspan/colspan
                    {
                        int intSearchBoundsRow = intClickrow;
                        int intNewClickRow = Math.Max(0, intClickrow - i_intMaxRowSpan);
                        int intSearchBoundsCol = intClickcol;
                        int intNewClickCol = Math.Max(0, intClickcol - i_intMaxColSpan);
                        for (int intCurrSearchRow = intSearchBoundsRow; intCurrSearchRow >= intNewClickRow && !blnFound; intCurrSearchRow--)
                        {
                            Row searchRow = null;
                            if (intCurrSearchRow == -1)
                            {
                                searchRow = this.HeaderRow;
                            }
                            else if (this.Rows.Count > intCurrSearchRow)
                            {
                                searchRow = this.Rows[intCurrSearchRow];
                            }

                            for (int intCurrSearchCol = intSearchBoundsCol; intCurrSearchCol >= intNewClickCol && !blnFound; intCurrSearchCol--)
                            {
                                Cell searchCell = null;
                                if (searchRow.Cells.Count > intCurrSearchCol)
                                {
                                    searchCell = searchRow.Cells[intCurrSearchCol];
                                }
                                if (searchCell != null && searchCell.Data != null && searchCell.RowSpan > intSearchBoundsRow - intCurrSearchRow && searchCell.ColSpan > intSearchBoundsCol - intCurrSearchCol)
                                {
                                    intClickcol = intCurrSearchCol;
                                    intClickrow = intCurrSearchRow;
                                    blnFound = true; break;
                                }
                            }
                        }
                    }
                    else
                    {
                        blnFound = true;
                    }
                }
                return blnFound;
        }

        public delegate void CellClickHandler(int row, int column);
        /// <summary>
        /// Uses the position stored by the last mouse move. CellClicked receives the resolved cell,
        /// which may be the origin of a span. RowClicked fires for the header or any row index
        /// below Rows.Count even when no cell was found, for example with column -1.
        /// </summary>
        private void HandleClick(object sender, EventArgs e)
        {
            int intCurrClickrow = 0;
            int intCurrClickCol = 0;
            bool blnFoundClick = this.GetCurrentRowCol(ref intCurrClickrow, ref intCurrClickCol); 
            Row therow = null;
            if (intCurrClickrow == -1)
            {
                therow = this.HeaderRow;
            }
            else if (this.Rows.Count > intCurrClickrow)
            {
                therow = this.Rows[intCurrClickrow];
            }

            if (blnFoundClick && this.CellClicked != null)
            {
                this.CellClicked(this, intCurrClickrow, intCurrClickCol, therow.Cells[intCurrClickCol]);
            }


            if (this.RowClicked != null && intCurrClickrow < this.Rows.Count)
            {
                this.RowClicked(this, intCurrClickrow, therow);
            }
        }

        public event CellEventDelegate CellClicked;
        public event RowEventDelegate RowClicked;

        /// <summary>
        /// Creates the lists before anything can paint. The two default colours alternate for empty
        /// rows and serve as the header fallback, and row list changes trigger RecalcCellLayout.
        /// </summary>
        private void Init()
        {
            this.i_listCollumnRenderers = new List<FancyGrid.IDrawCellsDelegate>();
            this.i_CellSpacing = new Padding(0);
            // Double buffering, with all painting done in WM_PAINT, keeps the multi-pass paint
            // from flickering.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.i_listColSizes = new List<FlexibleSize>();
            this.i_listRowBackColors = new List<Color>();
            this.i_listRowBackColors.Add(Color.Beige);
            this.i_listRowBackColors.Add(Color.LightSteelBlue);
            this.i_listRows = new EventWrappedList<Row>();
            this.i_listRows.ListModified += this.CellsChanged;
        }

        private int[] i_listintRealColSize;

        /// <summary>
        /// Column size specifications, grown by RecalcCellLayout and converted to pixel widths on
        /// each paint.
        /// </summary>
        private IList<FlexibleSize> i_listColSizes;

        public IList<FlexibleSize> ColSizes
        {
            get
            {
                return this.i_listColSizes;
            }
        }

        public override void Refresh()
        {
            base.Refresh();
        }

        public event SenderOnlyDelegate CellCountChanged;

        /// <summary>
        /// Scans every cell of the rows and the header to find how many columns are needed and the
        /// largest spans. It then adds default column sizes and renderers until each needed column
        /// has one; nothing is removed when cells go away.
        /// </summary>
        private void RecalcCellLayout()
        {

            // Spans are reset before the suspension check, so while layout is suspended they read
            // as 0 and painting and hit testing ignore spans.
            this.i_intMaxColSpan = 0;
            this.i_intMaxRowSpan = 0;

            int intRequestSize = 0;

            if (this.SuspendCellLayout)
            {
                return;
            }
            // The header row counts too, as its cells are drawn over the same columns.
            foreach (Row row in this.Rows.Concat(new Row[] { this.i_HeaderRow }))
            {
                if (row == null)
                    continue;
                for (int intCurrCol = 0; intCurrCol < row.Cells.Count; intCurrCol++)
                {
                    Cell currCell = row.Cells[intCurrCol];
                    if (currCell == null)
                        continue;
                    // A cell in column 3 with ColSpan 2 needs 5 columns.
                    intRequestSize = Math.Max(intRequestSize, intCurrCol + currCell.ColSpan);
                    this.i_intMaxRowSpan = Math.Max(this.i_intMaxRowSpan, currCell.RowSpan);
                    this.i_intMaxColSpan = Math.Max(this.i_intMaxColSpan, currCell.ColSpan);
                }
            }


            while (intRequestSize > this.ColSizes.Count)
            {
                this.ColSizes.Add(new FlexibleSize("50", "50", "50"));
            }

            while (intRequestSize > this.CollumnRenderers.Count)
            {
                this.CollumnRenderers.Add(DefaultCellRenderer);
            }
            // Raised after the lists have grown, so handlers see the final counts.
            if (this.CellCountChanged != null && !this.SuspendCellLayout)
            {
                this.CellCountChanged(this);
            }
        }

        /// <summary>
        /// Creates rows up to the requested index and pads the row's cells with nulls up to the
        /// column, then puts a fresh cell holding data in that slot and returns it for further
        /// setup. Row -1 targets the header and adds no rows. Each added row raises ListModified,
        /// so layout is recalculated once per row unless suspended.
        /// </summary>
        public Cell SetCell(int row, int col, object data)
        {
            while (this.Rows.Count <= row)
            {
                this.Rows.Add(this.CreateNewRow());
            }

            Row target = null;
            if (row == -1)
            {
                target = this.HeaderRow;
            }
            else
            {
                target = this.Rows[row];
            }


            IList<Cell> cells = target.Cells;
            while (cells.Count <= col)
            {
                cells.Add(null);
            }

            cells[col] = target.CreateNewCell();
            cells[col].Data = data;
            return cells[col];
        }
        /// <summary>
        /// Rows should be created here so that their cell list is wired to RecalcCellLayout.
        /// </summary>
        public Row CreateNewRow()
        {
            Row row = new Row(this);
            row.Cells.ListModified += this.CellsChanged;
            return row;
        }
        private void CellsChanged(IList<Row> list)
        {
            this.RecalcCellLayout();
        }
        private void CellsChanged(IList<Cell> list)
        {
            this.RecalcCellLayout();
        }

        private static void DefaultCellRenderer(Graphics g, int x, int y, int width, int height, Cell thecell)
        {
            // A cell without data gets nothing drawn, not even a background.
            if (thecell.Data == null)
            {
                return;
            }

            Rectangle celledge = new Rectangle(x, y, width, height);
            Rectangle cellcontent = new Rectangle(x + thecell.BorderWidth.Left, y + thecell.BorderWidth.Top, width - (thecell.BorderWidth.Left + thecell.BorderWidth.Right), height - (thecell.BorderWidth.Top + thecell.BorderWidth.Bottom));

            Padding borderwidth = thecell.BorderWidth;
            bool blnDrawBorder = borderwidth.Left > 0 || borderwidth.Right > 0 || borderwidth.Top > 0 || borderwidth.Bottom > 0;
            if (blnDrawBorder)
            {
                // Borders are drawn by filling the whole cell with the border colour; the inset
                // content fill below then leaves only the border strips showing.
                g.FillRectangle(GetBrush(thecell.BorderColor), celledge);
            }

            // The fill is skipped only when there is no border and the back colour is Transparent
            // and equal to the row's colour.
            if (blnDrawBorder || thecell.BackColor != thecell.Row.BackColor || thecell.BackColor != Color.Transparent)
            {
                g.FillRectangle(GetBrush(thecell.BackColor), cellcontent);
            }
            
            // Image data is drawn at its own size and placed by CenterContent; any other data is
            // drawn as its ToString text.
            if (typeof(Image).IsAssignableFrom(thecell.Data.GetType()))
            {
                Image img = (Image)thecell.Data;
                g.DrawImageUnscaled(img, CenterContent(img.Width, img.Height, cellcontent, thecell.Alignment));
            }
            else
            {
                StringFormat formatter = new StringFormat();
                Rectangle drawcontent = cellcontent;
                // Without wrapping, the text stays on one line and is cut off with an ellipsis.
                if (!thecell.AutoWrap)
                {
                    formatter.Trimming = StringTrimming.EllipsisCharacter;
                    formatter.FormatFlags |= StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;
                }
                switch (thecell.Alignment)
                {
                    case ContentAlignment.TopLeft:
                        formatter.LineAlignment = StringAlignment.Near;
                        formatter.Alignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.TopCenter:
                        formatter.LineAlignment = StringAlignment.Near;
                        formatter.Alignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.TopRight:
                        formatter.LineAlignment = StringAlignment.Near;
                        formatter.Alignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.MiddleLeft:
                        formatter.LineAlignment = StringAlignment.Center;
                        formatter.Alignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.MiddleCenter:
                        formatter.LineAlignment = StringAlignment.Center;
                        formatter.Alignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.MiddleRight:
                        formatter.LineAlignment = StringAlignment.Center;
                        formatter.Alignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.BottomLeft:
                        formatter.LineAlignment = StringAlignment.Far;
                        formatter.Alignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.BottomCenter:
                        formatter.LineAlignment = StringAlignment.Far;
                        formatter.Alignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.BottomRight:
                        formatter.LineAlignment = StringAlignment.Far;
                        formatter.Alignment = StringAlignment.Far;
                        break;
                    // Alignments outside the nine named values centre the text.
                    default:
                        formatter.LineAlignment = StringAlignment.Center;
                        formatter.Alignment = StringAlignment.Center;
                        break;
                }

                g.DrawString(thecell.Data.ToString(), thecell.Font, GetBrush(thecell.ForeColor), drawcontent, formatter);
                formatter.Dispose();
            }
        }

        /// <summary>
        /// Returns where content goes within TargetSpace for an alignment, clamping its size to the
        /// target and adding one pixel. Example: target (10,10,100,40), image 30x20 and
        /// MiddleCenter give size 31x21, x = 10 + 50 - 15 = 45 and y = 10 + 20 - 10 = 20. Unknown
        /// alignments fall back to middle-left.
        /// </summary>
        private static Rectangle CenterContent(int oWidth, int oHeight, Rectangle TargetSpace, ContentAlignment alignment)
        {
            int iX = TargetSpace.Left;
            int iY = TargetSpace.Top;
            int iWidth = TargetSpace.Width;
            int iHeight = TargetSpace.Height;

            int cWidth = Math.Min(iWidth, oWidth)+1;
            int cHeight = Math.Min(iHeight, oHeight)+1;

            int x1 = iX;
            int x2 = iX + (iWidth / 2) - (cWidth / 2);
            int x3 = iX + iWidth - cWidth;
            int y1 = iY;
            int y2 = iY + (iHeight / 2) - (cHeight / 2);
            int y3 = iY + iHeight - cHeight;

            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                    return new Rectangle(x1, y1, cWidth, cHeight);
                case ContentAlignment.TopCenter:
                    return new Rectangle(x2, y1, cWidth, cHeight);
                case ContentAlignment.TopRight:
                    return new Rectangle(x3, y1, cWidth, cHeight);
                case ContentAlignment.MiddleLeft:
                    return new Rectangle(x1, y2, cWidth, cHeight);
                case ContentAlignment.MiddleCenter:
                    return new Rectangle(x2, y2, cWidth, cHeight);
                case ContentAlignment.MiddleRight:
                    return new Rectangle(x3, y2, cWidth, cHeight);
                case ContentAlignment.BottomLeft:
                    return new Rectangle(x1, y3, cWidth, cHeight);
                case ContentAlignment.BottomCenter:
                    return new Rectangle(x2, y3, cWidth, cHeight);
                case ContentAlignment.BottomRight:
                    return new Rectangle(x3, y3, cWidth, cHeight);
                default:
                    return new Rectangle(x1, y2, cWidth, cHeight);
            }
        }


        private void FancyGrid_Resize(object sender, EventArgs ignored)
        {
            // Repainting on resize recomputes the column widths, which depend on the client width.
            this.Refresh();
        }
    }
}
