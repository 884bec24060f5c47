using System;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Responsible for creating new items that are either added interactively 
    /// in the DataGridView or using AddNew methods of the DataGridView.
    /// </summary>
    public abstract class NewItemProvider
    {
        /// <summary>
        /// When implemented in a derived class, gets new item for the view.
        /// </summary>
        /// <returns>Returns new item of the type suitable for view.</returns>
        public abstract object CreateNewItem(Type itemType = null);
    }
}
