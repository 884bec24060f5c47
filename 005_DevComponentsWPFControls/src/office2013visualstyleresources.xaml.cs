/*
 * Switches which color set is merged into this skin dictionary for an Office2013 visual style,
 * keeping at most one set merged at a time.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Markup;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Provides resource dictionary for Office2013 skin.
    /// </summary>
    public partial class Office2013VisualStyleResources : ResourceDictionary
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Office2013VisualStyleResources"/> class.
        /// </summary>
        public Office2013VisualStyleResources()
        {
            InitializeComponent();
        }

        private object _CurrentSkinDictionaryKey;
        public bool ApplyStyleSkinColor(VisualStyle visualStyle)
        {
            // The previous set is removed first, so switching styles never leaves two color sets
            // merged.
            if (_CurrentSkinDictionaryKey != null)
            {
                MergedDictionaries.Remove(this[_CurrentSkinDictionaryKey] as ResourceDictionary);
            }

            switch (visualStyle)
            {
                case VisualStyle.Office2013White:
                    _CurrentSkinDictionaryKey = "White";
                    break;
                case VisualStyle.Office2013DarkGray:
                    _CurrentSkinDictionaryKey = "DarkGray";
                    break;
                case VisualStyle.Office2013LightGray:
                    _CurrentSkinDictionaryKey = "LightGray";
                    break;
                // An unsupported style leaves no set merged and clears the key, so the next call
                // removes nothing.
                default:
                    _CurrentSkinDictionaryKey = null;
                    return false;
            }

            // The string key picks a nested dictionary from this dictionary's own entries.
            MergedDictionaries.Add(this[_CurrentSkinDictionaryKey] as ResourceDictionary);
            return true;
        }
    }
}
