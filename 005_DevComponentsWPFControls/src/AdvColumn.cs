namespace DevComponents.WPF.Controls
{
    #region ColumnSortChangingEventHandler delegate
    /// <summary>
    /// Represents the method that will handle the ColumnSortChanging event of a AdvColumn.
    /// </summary>
    public delegate void ColumnSortChangingEventHandler(object sender, ColumnSortChangingEventArgs e);
    #endregion
}
