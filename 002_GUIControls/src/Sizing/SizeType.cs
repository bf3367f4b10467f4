namespace GUI_Controls.Sizing
{
    /// <summary>
    /// Sizing modes for a column, either fixed pixels or a share of the available width.
    /// </summary>
    public enum SizeType
    {
        /// <summary>
        /// Columns are given an absolute given size in pixels
        /// </summary>
        absolute,
        /// <summary>
        /// Columns are given a percentage of the total available size
        /// </summary>
        percentage
    }//SizeType
}
