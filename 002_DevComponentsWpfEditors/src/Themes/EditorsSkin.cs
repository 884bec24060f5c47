using System.Windows;
using System.Windows.Media;

namespace DevComponents.WpfEditors.Themes
{
    /// <summary>
    /// A colour scheme of the edit controls, held under the keys of EditColors. The brushes are
    /// left unfrozen so that EditColors can tint them.
    /// </summary>
    public abstract class EditorsSkin : ResourceDictionary
    {
        protected void SetColors(Color selectionBackground, Color selectionForeground)
        {
            this[EditColors.EditSelectionBackground] = new SolidColorBrush(selectionBackground);
            this[EditColors.EditSelectionForeground] = new SolidColorBrush(selectionForeground);
        }
    }
}
