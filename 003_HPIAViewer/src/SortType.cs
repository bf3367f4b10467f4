namespace HPIA_Viewer
{
    /// <summary>
    /// The e-mail list's sort columns, in the order of the sort option's list. Date is the fourth,
    /// the option that EmailListSortOption preselects, as the list starts sorted by date.
    /// </summary>
    public enum SortType
    {
        Importance,
        Attachment,
        Flag,
        Date,
        From,
        Subject,
        CC
    }
}
