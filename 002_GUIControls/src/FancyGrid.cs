namespace GUI_Controls {

    // Class to make setting up a simple grid control easy
    // designed to be very customisable
    public partial class FancyGrid : FancyBox 
    {
        #region Member Properties
        FancyGrid_Internal i_innerGrid;
        System.Windows.Forms.VScrollBar i_scrollbar;
        bool i_blnNeedRedraw;

        /// <summary>
        /// Renderers used to draw the cells of each column
        /// </summary>
        public System.Collections.Generic.IList<IDrawCellsDelegate> CollumnRenderers
        { get { return i_innerGrid.CollumnRenderers; } }

        bool i_blnShowScrollBar;
        [System.ComponentModel.EditorBrowsable]
        public bool ShowScrollBar {
            get { return i_blnShowScrollBar; }
            set
            {
                i_blnShowScrollBar = value;
                i_scrollbar.Visible = value;
            }
        }

        // Public flag to control whether or not to keep showing out-of-range cells
        public bool DrawEmptyRows
        {
            get { return i_innerGrid.DrawEmptyRows; }
            set { i_innerGrid.DrawEmptyRows = value; }
        }
        
        /// <summary>
        /// Spacing between cells
        /// </summary>
        public System.Windows.Forms.Padding CellSpacing { 
            get { return i_innerGrid.CellSpacing; }
            set { i_innerGrid.CellSpacing = value; }
        }
        /// <summary>
        /// Gets or sets whether the header row (from the HeaderRow property) should be displayed as at the top of the grid.
        /// </summary>
        [System.ComponentModel.EditorBrowsable]
        public bool ShowHeaderRow {
            get { return i_innerGrid.ShowHeaderRow; }
            set { i_innerGrid.ShowHeaderRow = value; }
        }
        /// <summary>
        /// Gets the header row of the grid
        /// </summary>
        [System.ComponentModel.EditorBrowsable]
        public Row HeaderRow {
            get { return i_innerGrid.HeaderRow; }
        }

        /// <summary>
        /// Gies row collection of the grid
        /// </summary>
        [System.ComponentModel.EditorBrowsable]
        public System.Collections.Generic.IList<Row> Rows {
            get { return i_innerGrid.Rows; }
        }

        /// <summary>
        /// Gets or sets a fixed row height for the grid
        /// </summary>
        [System.ComponentModel.EditorBrowsable]
        public int RowHeight {
            get { return i_innerGrid.RowHeight; }
            set { i_innerGrid.RowHeight = value; }
        }

        /// <summary>
        /// Gets a handle to the row colours which is a list of colors the grid moves through, applying then sequentially to successive rows
        /// </summary>
        [System.ComponentModel.EditorBrowsable]
        public System.Collections.Generic.IList<System.Drawing.Color> RowBackColors {
            get { return i_innerGrid.RowBackColors; }
        }

        /// <summary>
        /// Gets/sets (for internal use) a value whether the Grid should suspend its SetCell-driven layouts until OnLayout() is next explicitly called.
        /// If you want precise control over when layouts occur, set SuspendCellLayout to true.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        public bool SuspendCellLayout {
            get { return i_innerGrid.SuspendCellLayout; }
            set { i_innerGrid.SuspendCellLayout = value; }
        }

        /// <summary>
        /// Gets collection of column size objects for collumns in the grid.
        /// This should be edited so that its count matches the count of collumns in the grid (which is set after setting contents via SetCell()).
        /// </summary>
        [System.ComponentModel.EditorBrowsable]
        public System.Collections.Generic.IList<GUI_Controls.Sizing.FlexibleSize> ColSizes {
            get { return i_innerGrid.ColSizes; }
        }
        #endregion

        #region Member Functions
        /// <summary>
        /// Sets the cell data for a given row and column
        /// </summary>
        /// <param name="row">Row number starting from 0 at the top of the grid.</param>
        /// <param name="col">Column number starting from 0 at the left.</param>
        /// <param name="data">The data to store in the cell.</param>
        public Cell SetCell(int row, int col, object data) {
            return i_innerGrid.SetCell(row, col, data);
        }

        public Row CreateNewRow() {
            return i_innerGrid.CreateNewRow();
        }
        #endregion

        public FancyGrid()
        {
            InitializeComponent();
            init();

            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(MouseWheelMoved);

            // Inner grid clicks are forwarded through the public events of this control.
            i_innerGrid.CellClicked += new FancyGrid_Internal.CellEventDelegate(OnCellClicked);
            i_innerGrid.RowClicked += new FancyGrid_Internal.RowEventDelegate(OnRowClicked);
        }

        private void init() {
            i_innerGrid = new FancyGrid_Internal();
            i_scrollbar = new System.Windows.Forms.VScrollBar();

            Controls_Content.Add(i_innerGrid);
            Controls_Content.Add(i_scrollbar);
            
            // Default inner grid and scrollbar config
            i_innerGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            i_scrollbar.Dock = System.Windows.Forms.DockStyle.Right;
            // One row per page click, so scrollbar values map directly to row indexes in
            // FakeScrollRow.
            i_scrollbar.LargeChange = 1;
            // Goes through the property so the flag and the scrollbar's visibility start out
            // matching.
            ShowScrollBar = false;

            // Keep the scrollbar range in step with the grid's contents
            i_innerGrid.CellCountChanged += new FancyGrid_Internal.SenderOnlyDelegate(OnCellCountChanged);
            i_scrollbar.Scroll += new System.Windows.Forms.ScrollEventHandler(ScrollBarMoved);
        }

        private void OnCellCountChanged(object Sender) {
            // Scroll range counts the rows that do not fit. Visible rows are the inner height,
            // less one row for the header when shown, divided by RowHeight and floored. Example:
            // 20 rows, height 230, header shown, RowHeight 20 gives floor(210/20)=10 visible, so
            // Maximum is 10. Clamped at 0 when every row fits. RowHeight of 0 makes the division
            // yield infinity or NaN.
            i_scrollbar.Maximum = System.Math.Max(0, i_innerGrid.Rows.Count - (int)(System.Math.Floor((double)(i_innerGrid.Height - i_innerGrid.RowHeight * (ShowHeaderRow ? 1 : 0)) / i_innerGrid.RowHeight)));
            i_scrollbar.Minimum = 0;
        }

        private void ScrollBarMoved(object sender, System.Windows.Forms.ScrollEventArgs e) {
            // The new scrollbar value is passed straight on as the top row index.
            i_innerGrid.FakeScrollRow = e.NewValue;
            Refresh();
        }

        private void MouseWheelMoved(object sender, System.Windows.Forms.MouseEventArgs e) {
            if(e.Delta != 0) {
                // Each wheel notch moves ten rows whatever the size of Delta, since Delta/|Delta|
                // keeps only its sign. Wheel up (positive Delta) lowers the value. The result is
                // clamped to the scrollbar range so setting Value cannot throw.
                i_scrollbar.Value = System.Math.Max(i_scrollbar.Minimum, System.Math.Min(i_scrollbar.Maximum, i_scrollbar.Value + (-10 * (e.Delta / System.Math.Abs(e.Delta)))));
                i_innerGrid.FakeScrollRow = i_scrollbar.Value;
            }
            // Runs even when Delta is zero, so a wheel event always repaints.
            Refresh();
        }

        protected override void OnBorderChanged() {
            base.OnBorderChanged();
        }

        public override System.Windows.Forms.RightToLeft RightToLeft {
            set {
                base.RightToLeft = value;

                // Assign to grid's contents too
                if(i_innerGrid != null) {
                    i_innerGrid.RightToLeft = value;
                }
            }
            get { return base.RightToLeft; }
        }//RightToLeft

        #region Events

        public delegate void IDrawCellsDelegate(System.Drawing.Graphics g, int x, int y, int width, int height, Cell thecell);

        public delegate void CellEventDelegate(FancyGrid grid, int row, int column, Cell thecell);
        private event CellEventDelegate i_CellClicked;
        public event CellEventDelegate CellClicked {
            // Add and remove lock on this instance, so concurrent subscriptions do not lose
            // handlers.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { i_CellClicked += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { i_CellClicked -= value; }
        }

        public delegate void RowEventDelegate(FancyGrid grid, int row, Row therow);
        private event RowEventDelegate i_RowClicked;
        public event RowEventDelegate RowClicked {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { i_RowClicked += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { i_RowClicked -= value; }
        }

        private void OnCellClicked(FancyGrid_Internal grid, int row, int column, Cell thecell) {
            // A null check so that no subscribers means no call. The event is re-raised with this
            // outer control as the sender in place of the inner grid.
            if(i_CellClicked != null) {
                i_CellClicked(this, row, column, thecell);
            }
        }

        private void OnRowClicked(FancyGrid_Internal grid, int row, Row therow) {
            // Same rule as for cell clicks: the row event is passed on only when there are
            // handlers, with this control as the sender.
            if(i_RowClicked != null) {
                i_RowClicked(this, row, therow);
            }
        }

        #endregion

        /// <summary>
        /// Scrolls the grid contents so that a given row in the grid's row list becomes the topmost row in the visible grid.
        /// </summary>
        /// <param name="intRow"></param>
        public void ScrollToRow(int intRow) {
            // The inner grid takes the requested row unclamped, while the scrollbar value is
            // clamped to its range. A row past Maximum therefore leaves the scrollbar thumb and
            // the grid out of step.
            i_innerGrid.FakeScrollRow = intRow;
            i_scrollbar.Value = System.Math.Max(i_scrollbar.Minimum, System.Math.Min(i_scrollbar.Maximum, intRow));
            Refresh();
        }

        public void ClearToolTip() {
            i_innerGrid.ClearToolTip();
        }

        public override void Refresh() {
            // The flag is set before repainting, so the next timer tick paints once more and then
            // clears it.
            i_blnNeedRedraw = true;
            i_innerGrid.Refresh();
            base.Refresh();
        }

        private void FancyGrid_Resize(object sender, System.EventArgs e) {
            // A resize changes how many rows fit, so the scroll range is recomputed. The handler
            // ignores its sender, so null is passed.
            OnCellCountChanged(null);
            i_blnNeedRedraw = true;
        }

        protected void OnScroll(object sender, System.Windows.Forms.ScrollEventArgs se) {
            i_blnNeedRedraw = true;
        }

        private void timerRedraw_Tick(object sender, System.EventArgs e) {
            // Called on the redraw timer. It coalesces requests so that at most one extra repaint
            // happens per tick.
            if(i_blnNeedRedraw) {
                Refresh();
                i_blnNeedRedraw = false;
            }
        }
    }//FancyGrid
}
