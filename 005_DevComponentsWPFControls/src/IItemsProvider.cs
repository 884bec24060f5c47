namespace DevComponents.WPF.Controls.Data
{
    /// <summary>
    /// Marks a source that provides the items of a view.
    /// </summary>
    public interface IItemsProvider
    {
    }
}
