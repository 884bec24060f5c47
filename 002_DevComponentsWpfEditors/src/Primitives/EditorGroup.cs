using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Lays out the items of an editor side by side.
    /// </summary>
    public class EditorGroup : StackPanel
    {
        public EditorGroup()
        {
            Orientation = Orientation.Horizontal;
        }

        /// <summary>
        /// Gets the items of the group.
        /// </summary>
        public UIElementCollection Items
        {
            get { return Children; }
        }
    }
}
