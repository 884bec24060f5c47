/*
 * Swaps the color set merged into this skin dictionary to match an Office2016 visual style, and
 * publishes keys for the skin's highlight colors. ApplyStyleSkinColor removes the set it merged
 * last before merging the new one, so repeated calls keep at most one set in MergedDictionaries.
 */
using System.Collections.Generic;
using System.Windows;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Provides resource dictionary for Office2016 skin.
    /// </summary>
    public partial class Office2016VisualStyleResources : ResourceDictionary
    {
        /// <summary>
        /// These keys compare by this type and id, so a merged color set can supply values under
        /// them and consumers resolve whichever set is current.
        /// </summary>
        public static readonly ComponentResourceKey HighlightColorKey = new ComponentResourceKey(typeof(Office2016VisualStyleResources), "HighlightColorKey");
        public static readonly ComponentResourceKey SecondaryHighlightColorKey = new ComponentResourceKey(typeof(Office2016VisualStyleResources), "SecondaryHighlightColorKey");
        public static readonly ComponentResourceKey HighlightForegroundColorKey = new ComponentResourceKey(typeof(Office2016VisualStyleResources), "HighlightForegroundColorKey");

        /// <summary>
        /// Initializes a new instance of the <see cref="Office2016VisualStyleResources"/> class.
        /// </summary>
        public Office2016VisualStyleResources()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Key of the color set merged last; null before the first call or after an unsupported
        /// style.
        /// </summary>
        private object _CurrentSkinDictionaryKey;
        /// <summary>
        /// Applies Skin specific colors by replacing dictionary.
        /// </summary>
        public bool ApplyStyleSkinColor(VisualStyle visualStyle)
        {
            if (_CurrentSkinDictionaryKey != null)
            {
                MergedDictionaries.Remove(this[_CurrentSkinDictionaryKey] as ResourceDictionary);
            }

            switch (visualStyle)
            {
                case VisualStyle.Office2016White:
                    _CurrentSkinDictionaryKey = "White";
                    break;
                case VisualStyle.Office2016DarkGray:
                    _CurrentSkinDictionaryKey = "DarkGray";
                    break;
                case VisualStyle.Office2016Colorful:
                    _CurrentSkinDictionaryKey = "Colorful";
                    break;
                // Returns false with nothing merged, because the previously merged set was already
                // removed above.
                default:
                    _CurrentSkinDictionaryKey = null;
                    return false;
            }

            MergedDictionaries.Add(this[_CurrentSkinDictionaryKey] as ResourceDictionary);
            return true;
        }
    }
}
