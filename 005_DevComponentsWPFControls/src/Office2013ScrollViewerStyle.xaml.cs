/*
 * Publishes the resource keys for a scroll viewer skin, all scoped to this dictionary type, and
 * loads the skin's XAML when constructed. A ComponentResourceKey compares equal by its type and
 * string id, so code elsewhere can reference these fields to find the same styles and brushes
 * through FindResource or DynamicResource.
 */
using System.Windows;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Provides the custom skin for ScrollViewer.
    /// </summary>
    public partial class Office2013ScrollViewerStyle : ResourceDictionary
    {
        /// <summary>
        /// Keys for whole styles: the scroll viewer, each scroll bar orientation, the two repeat
        /// button sizes and the thumb.
        /// </summary>
        public static readonly ComponentResourceKey ScrollViewerStyleKey = new ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "ScrollViewerStyleKey");
        public static readonly ComponentResourceKey HorizontalScrollBarStyleKey = new ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "HorizontalScrollBarStyleKey");
        public static readonly ComponentResourceKey VerticalScrollBarStyleKey = new ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "VerticalScrollBarStyleKey");
        public static readonly ComponentResourceKey SmallStepRepeatButtonStyleKey = new ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "SmallStepRepeatButtonStyleKey");
        public static readonly ComponentResourceKey BigStepRepeatButtonStyleKey = new ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "BigStepRepeatButtonStyleKey");
        public static readonly ComponentResourceKey ThumbStyleKey = new ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "ThumbStyleKey");

        /// <summary>
        /// Brush keys follow. Each id string matches its field name, and changing an id breaks any
        /// lookup that builds the key from the string.
        /// </summary>
        public static readonly ComponentResourceKey ScrollBarBackgroundKey = new ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "ScrollBarBackgroundKey");

        /// <summary>
        /// Small step repeat button colors, split into normal, hover and pressed states; the normal
        /// state also carries a glyph fill.
        /// </summary>
        public static readonly ComponentResourceKey SmallStepRepeatButtonBackgroundKey = new ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "SmallStepRepeatButtonBackgroundKey");
        public static readonly ComponentResourceKey SmallStepRepeatButtonBorderBrushKey = new ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "SmallStepRepeatButtonBorderBrushKey");
        public static readonly ComponentResourceKey SmallStepRepeatButtonGlyphFillKey = new ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "SmallStepRepeatButtonGlyphFillKey");
        public static readonly ComponentResourceKey SmallStepRepeatButtonHoverBackgroundKey = new ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "SmallStepRepeatButtonHoverBackgroundKey");
        public static readonly ComponentResourceKey SmallStepRepeatButtonHoverBorderBrushKey = new ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "SmallStepRepeatButtonHoverBorderBrushKey");
        public static readonly ComponentResourceKey SmallStepRepeatButtonPressedBackgroundKey = new ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "SmallStepRepeatButtonPressedBackgroundKey");
        public static readonly ComponentResourceKey SmallStepRepeatButtonPressedBorderBrushKey = new ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "SmallStepRepeatButtonPressedBorderBrushKey");

        /// <summary>
        /// Thumb colors, with a border and a background for each of the normal, hover and pressed
        /// states.
        /// </summary>
        public static readonly ComponentResourceKey ThumbBorderBrushKey = new ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "ThumbBorderBrushKey");
        public static readonly ComponentResourceKey ThumbBackgroundKey = new ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "ThumbBackgroundKey");
        public static readonly ComponentResourceKey ThumbHoverBackgroundKey = new ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "ThumbHoverBackgroundKey");
        public static readonly ComponentResourceKey ThumbHoverBorderBrushKey = new ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "ThumbHoverBorderBrushKey");
        public static readonly ComponentResourceKey ThumbPressedBackgroundKey = new ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "ThumbPressedBackgroundKey");
        public static readonly ComponentResourceKey ThumbPressedBorderBrushKey = new ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "ThumbPressedBorderBrushKey");

        public Office2013ScrollViewerStyle()
        {
            // Loads the markup that defines this dictionary's entries. The keys above are static,
            // so they can be used before this runs.
            InitializeComponent();
        }
    }
}
