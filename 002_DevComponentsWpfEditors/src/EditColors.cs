using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using DevComponents.WpfEditors.Themes;
using DevComponents.WpfSchedule;

namespace DevComponents.WpfEditors
{
	/// <summary>
	/// Provides support for reading and changing styles used by our edit components.
	/// </summary>
	public static class EditColors
    {
        #region Events

        /// <summary>
        /// Backing field for the lazily created event object. It stays null until
        /// VisualStyleChanged is first read.
        /// </summary>
        private static WeakEvent<EventArgs> _VisualStyleChanged;
        /// <summary>
        /// Occurs when VisualStyle has been changed.
        /// </summary>
        public static WeakEvent<EventArgs> VisualStyleChanged
        {
            get
            {
                // The event object is created on first read, so listeners can subscribe before any
                // scheme is applied. Every later read returns the same instance, so handlers added
                // earlier are kept.
                if (_VisualStyleChanged == null)
                    _VisualStyleChanged = new WeakEvent<EventArgs>();
                return _VisualStyleChanged;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets VisualStyle used by the components.
        /// </summary>
        public static eEditorsVisualStyle VisualStyle
        {
            // Reports the last style stored by a ChangeColorScheme overload, or Office2007Blue
            // before any call. It does not read back what is actually merged into the application
            // resources.
            get { return _VisualStyle; }
        }

        #endregion

        #region Methods

        public static void ChangeColorScheme(eEditorsVisualStyle colorTable)
        {
            // With no WPF Application running there is no application-wide dictionary to merge
            // into. The call then does nothing: VisualStyle, EffectiveStyle and the resources keep
            // their values, and no event is raised.
            if (Application.Current == null)
                return;
            ChangeColorScheme(colorTable, Application.Current.Resources);
        }

        /// <summary>
        /// Replaces default Bar color scheme with the one you supply. You should create and store
        /// your own color scheme as a XAML resource in one of your current application resource dictionaries.
        /// Then use this function to replace the color scheme with new one. Therefore without storing your own 
        /// color scheme and resources you cannot change the colors of the controls, meaning you cannot call this function.
        /// </summary>
        /// <param name="colorTable">New color table to apply.</param>
        /// <param name="parentDictionary">Dictionary to merge color scheme into.</param>
        public static void ChangeColorScheme(eEditorsVisualStyle colorTable, ResourceDictionary parentDictionary)
        {
            // The style is stored and EffectiveStyle recomputed before the dictionary is built and
            // merged, so a listener already sees the new VisualStyle.
            _VisualStyle = colorTable;
            UpdateEffectiveStyle();
            // GetColorTable constructs a new dictionary on each call. Applying the same style
            // twice therefore merges a new instance in place of the previous one.
            ResourceDictionary rd = GetColorTable(colorTable);
            // parent must not be null. A built-in skin already merged into it is replaced rather
            // than stacked.
            MergeDictionary(rd, parentDictionary);

            // Listeners receive the merged dictionary as sender, not this class, so they can read
            // the new brushes from it directly.
            var h = VisualStyleChanged;
            if (h != null)
                h.FireEvent(rd, EventArgs.Empty);
        }

        #region Properties

        /// <summary>
        /// This must agree with the initial _VisualStyle (Office2007Blue maps to Office2007),
        /// because EffectiveStyle is only recomputed inside ChangeColorScheme.
        /// </summary>
        private static eEffectiveStyle _EffectiveStyle = eEffectiveStyle.Office2007;
        /// <summary>
        /// Gets currently effective style that has been in use. VisualStyle property can be set to Office2016 but effective style
        /// will depict Office2013.
        /// </summary>
        public static eEffectiveStyle EffectiveStyle { get { return _EffectiveStyle; } }

        /// <summary>
        /// EffectiveStyle is cached, so this must run every time _VisualStyle is assigned.
        /// Otherwise EffectiveStyle keeps reporting the previous family.
        /// </summary>
        private static void UpdateEffectiveStyle()
        {
            _EffectiveStyle = GetEffectiveStyle(_VisualStyle);
        }

        /// <summary>
        /// Gets effective style for the visual style passed in.
        /// </summary>
        /// <param name="visualStyle">Visual style to return effective style for.</param>
        /// <returns>Effective style</returns>
        public static eEffectiveStyle GetEffectiveStyle(eEditorsVisualStyle visualStyle)
        {
            // Collapses styles into families. Every Office 2007 variant gives Office2007, and
            // every Office 2010 variant gives Office2010.
            if (visualStyle == eEditorsVisualStyle.Office2007Black || visualStyle == eEditorsVisualStyle.Office2007Blue || visualStyle == eEditorsVisualStyle.Office2007Silver)
                return eEffectiveStyle.Office2007;
            if (visualStyle == eEditorsVisualStyle.Office2010Black || visualStyle == eEditorsVisualStyle.Office2010Blue || visualStyle == eEditorsVisualStyle.Office2010Silver)
                return eEffectiveStyle.Office2010;
            // Office2016 sits in the Office 2013 group, so EffectiveStyle returns Office2013 when
            // VisualStyle is Office2016.
            if (visualStyle == eEditorsVisualStyle.Office2013 || visualStyle == eEditorsVisualStyle.Office2013DarkGray || visualStyle == eEditorsVisualStyle.Office2013LightGray || visualStyle == eEditorsVisualStyle.Office2016)
                return eEffectiveStyle.Office2013;

            // Any style not listed above throws here, including a newly added enum member. A new
            // member needs a case here and in GetColorTable.
            throw new ArgumentException("EditColors.VisualStyle not recognized in GetEffectiveStyle()");
        }

        #endregion

        /// <summary>
        /// Replaces default Bar color scheme with the one you supply. You should create and store
        /// your own color scheme as a XAML resource in one of your current application resource dictionaries.
        /// Then use this function to replace the color scheme with new one. Therefore without storing your own 
        /// color scheme and resources you cannot change the colors of the controls, meaning you cannot call this function.
        /// </summary>
        /// <param name="baseColorTable">Bases color scheme on given resource dictionary.</param>
        /// <param name="baseColor">Specifies base color to use</param>
        /// <remarks>
        /// Base color must be light enough to give good results. 
        /// </remarks>
        public static void ChangeColorScheme(eEditorsVisualStyle baseColorTable, Color baseColor)
        {
            // Same rule as the other overload: without a running Application nothing is tinted,
            // stored or raised.
            if (Application.Current == null)
                return;
            ChangeColorScheme(baseColorTable, baseColor, Application.Current.Resources);
        }

        /// <summary>
        /// Replaces default Bar color scheme with the one you supply. You should create and store
        /// your own color scheme as a XAML resource in one of your current application resource dictionaries.
        /// Then use this function to replace the color scheme with new one. Therefore without storing your own 
        /// color scheme and resources you cannot change the colors of the controls, meaning you cannot call this function.
        /// </summary>
        /// <param name="baseColorTable">Bases color scheme on given resource dictionary.</param>
        /// <param name="baseColor">Specifies base color to use. Base color must be light enough to give good results.</param>
        /// <param name="parent">Specifies parent resource dictionary that holds the skin dictionary that is going to have colors updated. Merged dictionaries are searched for skins and first
        /// one that is found is replaced by the new Skin color dictionary.
        /// </param>
        /// <remarks>
        /// Base color must be light enough to give good results. 
        /// </remarks>
        public static void ChangeColorScheme(eEditorsVisualStyle baseColorTable, Color baseColor, ResourceDictionary parent)
        {
            // The tinted dictionary is built and merged before the style is stored. If building
            // throws, VisualStyle, EffectiveStyle and the application resources all stay
            // unchanged.
            ResourceDictionary rd = CreateColorScheme(baseColorTable, baseColor);
            MergeDictionary(rd, parent);
            // Only the base table is recorded; baseColor is not kept anywhere. A later
            // ChangeColorScheme(eEditorsVisualStyle) call therefore applies the untinted scheme.
            _VisualStyle = baseColorTable;
            UpdateEffectiveStyle();

            var h = VisualStyleChanged;
            // Listeners receive the tinted dictionary as sender.
            if (h != null)
                h.FireEvent(rd, EventArgs.Empty);
        }

        /// <summary>
        /// Creates new style based on the supplied style and base color. This method can be used for testing theme/style colors in designer.
        /// </summary>
        /// <param name="baseColorTable">Bases color scheme on given resource dictionary.</param>
        /// <param name="baseColor">Specifies base color to use. Base color must be light enough to give good results.</param>
        /// <remarks>
        /// Base color must be light enough to give good results. 
        /// </remarks>
        public static ResourceDictionary CreateColorScheme(eEditorsVisualStyle baseColorTable, Color baseColor)
        {
            // All three Office 2013 variants make the same GenerateColors call, so the gray seeds
            // used by GetColorTable play no part here. Office2016 is not listed and goes through
            // the brush tinting path below.
            if (baseColorTable == eEditorsVisualStyle.Office2013 || baseColorTable == eEditorsVisualStyle.Office2013DarkGray || baseColorTable == eEditorsVisualStyle.Office2013LightGray)
            {
                var rdScheme = new Office2013Theme();
                // These variants are generated by the theme from white and baseColor.
                // CreateColorScheme(ResourceDictionary, Color) and its ColorFactory are not used
                // for them.
                rdScheme.GenerateColors(System.Windows.Media.Colors.White, baseColor);
                return rdScheme;
            }

            // Builds the untinted scheme first, then recolors its brushes in place. The object
            // returned is that same dictionary.
            return CreateColorScheme(GetColorTable(baseColorTable), baseColor);
        }

        /// <summary>
        /// Swaps the skin held in parent.MergedDictionaries: removes at most one known skin, then
        /// appends the new one.
        /// </summary>
        private static void MergeDictionary(ResourceDictionary rd, ResourceDictionary parent)
        {
            // Only the direct merged dictionaries of parent are searched. A skin nested inside one
            // of them is not found and is left in place.
            foreach (ResourceDictionary r in parent.MergedDictionaries)
            {
                // Only these types count as a skin to replace. Any other merged dictionary,
                // including one the application merged itself, is kept.
                if (r is Office2007BlackSkin 
                    || r is Office2007BlueSkin
                    || r is Office2007SilverSkin
                    || r is Office2010BlackSkin
                    || r is Office2010BlueSkin
                    || r is Office2010SilverSkin
                    || r is Office2013Theme)
                {
                    // Only the first match is removed, so if several skins were merged the others
                    // remain.
                    parent.MergedDictionaries.Remove(r);
                    // Leaving the loop right after Remove is required, because continuing to
                    // enumerate a collection that was just modified throws
                    // InvalidOperationException.
                    break;
                }
            }
            // WPF resolves a key from the last merged dictionary that defines it, so appending
            // makes the new skin win over earlier merged dictionaries. This also runs when no skin
            // was found, so the first call simply adds one.
            parent.MergedDictionaries.Add(rd);
        }

        #region Office 2013 Table Generation Settings
        /// <summary>
        /// Gets or sets default Office 2013 theme seed used to generated default Office theme when not explicitly specified.
        /// </summary>
        public static Themes.Office2013DockThemeSeed DefaultOffice2013ThemeSeed
        {
            // Read only when an Office2013 scheme is built by GetColorTable. Changing it does not
            // alter a theme already merged until ChangeColorScheme is called again.
            get { return _DefaultOffice2013ThemeSeed; }
            set { _DefaultOffice2013ThemeSeed = value; }
        }
        /// <summary>
        /// The LightGray and DarkGray styles and the tinted Office 2013 schemes never read this
        /// seed.
        /// </summary>
        private static Themes.Office2013DockThemeSeed _DefaultOffice2013ThemeSeed = Themes.Office2013DockThemeSeed.Default;

        /// <summary>
        /// Gets or sets default Office 2016 theme seed used to generate default Office 2016 theme when not explicitly specified.
        /// </summary>
        public static Themes.Office2016DockThemeSeed DefaultOffice2016ThemeSeed
        {
            // Read only when an Office2016 scheme is built. Changing it does not alter a theme
            // already merged until ChangeColorScheme is called again.
            get { return _DefaultOffice2016ThemeSeed; }
            set { _DefaultOffice2016ThemeSeed = value; }
        }
        private static Themes.Office2016DockThemeSeed _DefaultOffice2016ThemeSeed = Themes.Office2016DockThemeSeed.Default;
        #endregion

        /// <summary>
        /// Maps a style to a newly constructed, untinted resource dictionary. Unknown values throw
        /// InvalidEnumArgumentException.
        /// </summary>
        private static ResourceDictionary GetColorTable(eEditorsVisualStyle colorTable)
        {
            ResourceDictionary rd = null;

            if (colorTable == eEditorsVisualStyle.Office2013)
            {
                var rdScheme = new Office2013Theme();
                // Office2013 follows the configurable default seed as it is at this moment.
                rdScheme.GenerateColors(_DefaultOffice2013ThemeSeed);
                rd = rdScheme;
            }
            else if (colorTable == eEditorsVisualStyle.Office2016)
            {
                var rdScheme = new Office2016Theme();
                // Office2016 follows DefaultOffice2016ThemeSeed as it is at this moment.
                rdScheme.GenerateColors(_DefaultOffice2016ThemeSeed);
                rd = rdScheme;
            }
            else if (colorTable == eEditorsVisualStyle.Office2013LightGray)
            {
                Office2013Theme rdScheme = new Office2013Theme();
                // Uses a fixed seed, so DefaultOffice2013ThemeSeed has no effect on this style.
                rdScheme.GenerateColors(Themes.Office2013DockThemeSeed.Office2013LightGray);
                rd = rdScheme;
            }
            else if (colorTable == eEditorsVisualStyle.Office2013DarkGray)
            {
                Office2013Theme rdScheme = new Office2013Theme();
                // Uses a fixed seed, so DefaultOffice2013ThemeSeed has no effect on this style.
                rdScheme.GenerateColors(Themes.Office2013DockThemeSeed.Office2013DarkGray);
                rd = rdScheme;
            }
            else if (colorTable == eEditorsVisualStyle.Office2007Black)
            {
                // The Office 2007 and 2010 skins have no generation step; each branch just
                // constructs a new dictionary.
                rd = new Office2007BlackSkin();
            }
            else if (colorTable == eEditorsVisualStyle.Office2007Blue)
            {
                rd = new Office2007BlueSkin();
            }
            else if (colorTable == eEditorsVisualStyle.Office2007Silver)
            {
                rd = new Office2007SilverSkin();
            }
            else if (colorTable == eEditorsVisualStyle.Office2010Black)
            {
                rd = new Office2010BlackSkin();
            }
            else if (colorTable == eEditorsVisualStyle.Office2010Silver)
            {
                rd = new Office2010SilverSkin();
            }
            else if (colorTable == eEditorsVisualStyle.Office2010Blue)
            {
                rd = new Office2010BlueSkin();
            }
            else
                throw new InvalidEnumArgumentException("Color table not not recognized");

            return rd;
        }


        /// <summary>
        /// Recolors the given dictionary in place and returns it. Only this dictionary's own
        /// entries are visited, so brushes held in its MergedDictionaries keep their colors.
        /// </summary>
        private static ResourceDictionary CreateColorScheme(ResourceDictionary rd, Color baseColor)
        {
            // One factory is created per call and used for every color, so all brushes are blended
            // against the same base color.
            ColorFactory colorFactory = GetColorFactory(baseColor);

            // Only brush objects are changed, never dictionary entries, so enumerating Keys while
            // recoloring leaves the collection untouched.
            foreach (var key in rd.Keys)
            {
                object value = null;
                value = rd[key];
                // Brushes must be unfrozen, since assigning Color on a frozen brush throws
                // InvalidOperationException. Only Color changes; Opacity and other brush
                // properties keep their values.
                if (value is SolidColorBrush)
                {
                    SolidColorBrush brush = value as SolidColorBrush;
                    brush.Color = colorFactory.GetColor(brush.Color);
                    continue;
                }

                // Each gradient stop is recolored on its own. Stop count and offsets stay the
                // same, so only the colors shift.
                if (value is LinearGradientBrush)
                {
                    foreach (GradientStop stop in (value as LinearGradientBrush).GradientStops)
                        stop.Color = colorFactory.GetColor(stop.Color);
                    continue;
                }

                // This is the last type checked. Values of any other kind, such as other brush
                // types or plain Color values, are left unchanged.
                if (value is RadialGradientBrush)
                {
                    foreach (GradientStop stop in (value as RadialGradientBrush).GradientStops)
                        stop.Color = colorFactory.GetColor(stop.Color);
                }
            }

            return rd;
        }

        /// <summary>
        /// The single place that decides how colors are derived from baseColor. Every tinted scheme
        /// outside the Office 2013 branch goes through it.
        /// </summary>
        private static ColorFactory GetColorFactory(Color baseColor)
        {
            return new ColorBlendFactory(baseColor);
        }
        #endregion

        #region Private properties

        /// <summary>
        /// This is the default style until a ChangeColorScheme overload stores another. The initial
        /// _EffectiveStyle must agree with it.
        /// </summary>
        private static eEditorsVisualStyle _VisualStyle = eEditorsVisualStyle.Office2007Blue;

        #endregion

		#region Keys
        /// <summary>
        /// Represents class name for button elements.
        /// </summary>
        public static string ButtonClass = "Button";
        /// <summary>
        /// Represents class name for check box elements.
        /// </summary>
        public static string CheckBoxClass = "CheckBox";
        /// <summary>
        /// Represents class name for calendar control.
        /// </summary>
        public static string MonthCalendarClass = "MonthCalendar";
        /// <summary>
        /// Represents a key for tab navigation classname.
        /// </summary>
        public static string TabNavigationClass = "TabNavigation";
        /// <summary>
        /// Represents a key for tab close button.
        /// </summary>
        public static string TabCloseButtonClass = "TabCloseButton";

        #region Common Keys
        /// <summary>
        /// Represents edit control border in regular clases.
        /// </summary>
        public static string EditBorder = "EditBorder";
        /// <summary>
        /// Represents edit control border in ribbon class.
        /// </summary>
        public static string RibbonEditBorder = "RibbonEditBorder";
        /// <summary>
        /// Represents edit control background in ribbon control/group.
        /// </summary>
        public static string RibbonEditBackground = "RibbonEditBackground";
        /// <summary>
        /// Represents background color of the text selection.
        /// </summary>
        public static string EditSelectionBackground = "EditSelectionBackground";
        /// <summary>
        /// Represents foreground color of the text selection.
        /// </summary>
        public static string EditSelectionForeground = "EditSelectionForeground";
        #endregion

        #region Button Keys

        /// <summary>
        /// Represents button background color in normal state.
        /// </summary>
        public static string ButtonNormalBackground = ButtonClass + ButtonStateKeys.Normal + ButtonPartKeys.Background;
        /// <summary>
        /// Represents button text color in normal state.
        /// </summary>
        public static string ButtonNormalForeground = ButtonClass + ButtonStateKeys.Normal + ButtonPartKeys.Foreground;
        /// <summary>
        /// Represents button border color in normal state.
        /// </summary>
        public static string ButtonNormalBorder = ButtonClass + ButtonStateKeys.Normal + ButtonPartKeys.Border;
        /// <summary>
        /// Represents button inner border color in normal state.
        /// </summary>
        public static string ButtonNormalBorderInner = ButtonClass + ButtonStateKeys.Normal + ButtonPartKeys.BorderInner;

        /// <summary>
        /// Represents button background color in disabled state.
        /// </summary>
        public static string ButtonDisabledBackground = ButtonClass + ButtonStateKeys.Disabled + ButtonPartKeys.Background;
        /// <summary>
        /// Represents button text color in disabled state.
        /// </summary>
        public static string ButtonDisabledForeground = ButtonClass + ButtonStateKeys.Disabled + ButtonPartKeys.Foreground;
        /// <summary>
        /// Represents button border color in disabled state.
        /// </summary>
        public static string ButtonDisabledBorder = ButtonClass + ButtonStateKeys.Disabled + ButtonPartKeys.Border;
        /// <summary>
        /// Represents button inner border color in disabled state.
        /// </summary>
        public static string ButtonDisabledBorderInner = ButtonClass + ButtonStateKeys.Disabled + ButtonPartKeys.BorderInner;

        /// <summary>
        /// Represents button background color in hover state.
        /// </summary>
        public static string ButtonHoverBackground = ButtonClass + ButtonStateKeys.Hover + ButtonPartKeys.Background;
        /// <summary>
        /// Represents button text color in hover state.
        /// </summary>
        public static string ButtonHoverForeground = ButtonClass + ButtonStateKeys.Hover + ButtonPartKeys.Foreground;
        /// <summary>
        /// Represents button border color in hover state.
        /// </summary>
        public static string ButtonHoverBorder = ButtonClass + ButtonStateKeys.Hover + ButtonPartKeys.Border;
        /// <summary>
        /// Represents button inner border color in hover state.
        /// </summary>
        public static string ButtonHoverBorderInner = ButtonClass + ButtonStateKeys.Hover + ButtonPartKeys.BorderInner;

        /// <summary>
        /// Represents button background color in pressed state.
        /// </summary>
        public static string ButtonPressedBackground = ButtonClass + ButtonStateKeys.Pressed + ButtonPartKeys.Background;
        /// <summary>
        /// Represents button text color in pressed state.
        /// </summary>
        public static string ButtonPressedForeground = ButtonClass + ButtonStateKeys.Pressed + ButtonPartKeys.Foreground;
        /// <summary>
        /// Represents button border color in pressed state.
        /// </summary>
        public static string ButtonPressedBorder = ButtonClass + ButtonStateKeys.Pressed + ButtonPartKeys.Border;
        /// <summary>
        /// Represents button inner border color in pressed state.
        /// </summary>
        public static string ButtonPressedBorderInner = ButtonClass + ButtonStateKeys.Pressed + ButtonPartKeys.BorderInner;

        /// <summary>
        /// Represents button background color in checked state.
        /// </summary>
        public static string ButtonCheckedBackground = ButtonClass + ButtonStateKeys.Checked + ButtonPartKeys.Background;
        /// <summary>
        /// Represents button text color in checked state.
        /// </summary>
        public static string ButtonCheckedForeground = ButtonClass + ButtonStateKeys.Checked + ButtonPartKeys.Foreground;
        /// <summary>
        /// Represents button border color in checked state.
        /// </summary>
        public static string ButtonCheckedBorder = ButtonClass + ButtonStateKeys.Checked + ButtonPartKeys.Border;
        /// <summary>
        /// Represents button inner border color in checked state.
        /// </summary>
        public static string ButtonCheckedBorderInner = ButtonClass + ButtonStateKeys.Checked + ButtonPartKeys.BorderInner;
        #endregion

        #region Check Box Keys
        /// <summary>
        /// Represents background color in normal state.
        /// </summary>
        public static string CheckBoxNormalBackground = CheckBoxClass + CheckBoxStateKeys.Normal + CheckBoxPartKeys.Background;
        /// <summary>
        /// Represents background inner color in normal state.
        /// </summary>
        public static string CheckBoxNormalBackgroundInner = CheckBoxClass + CheckBoxStateKeys.Normal + CheckBoxPartKeys.BackgroundInner;
        /// <summary>
        /// Represents foreground color in normal state.
        /// </summary>
        public static string CheckBoxNormalForeground = CheckBoxClass + CheckBoxStateKeys.Normal + CheckBoxPartKeys.Foreground;
        /// <summary>
        /// Represents border color in normal state.
        /// </summary>
        public static string CheckBoxNormalBorder = CheckBoxClass + CheckBoxStateKeys.Normal + CheckBoxPartKeys.Border;
        /// <summary>
        /// Represents inner border color in normal state.
        /// </summary>
        public static string CheckBoxNormalBorderInner = CheckBoxClass + CheckBoxStateKeys.Normal + CheckBoxPartKeys.BorderInner;
        /// <summary>
        /// Represents check-mark color in normal state.
        /// </summary>
        public static string CheckBoxNormalCheckMark = CheckBoxClass + CheckBoxStateKeys.Normal + CheckBoxPartKeys.CheckMark;

        /// <summary>
        /// Represents background color in hover state.
        /// </summary>
        public static string CheckBoxHoverBackground = CheckBoxClass + CheckBoxStateKeys.Hover + CheckBoxPartKeys.Background;
        /// <summary>
        /// Represents background inner color in hover state.
        /// </summary>
        public static string CheckBoxHoverBackgroundInner = CheckBoxClass + CheckBoxStateKeys.Hover + CheckBoxPartKeys.BackgroundInner;
        /// <summary>
        /// Represents foreground color in hover state.
        /// </summary>
        public static string CheckBoxHoverForeground = CheckBoxClass + CheckBoxStateKeys.Hover + CheckBoxPartKeys.Foreground;
        /// <summary>
        /// Represents border color in hover state.
        /// </summary>
        public static string CheckBoxHoverBorder = CheckBoxClass + CheckBoxStateKeys.Hover + CheckBoxPartKeys.Border;
        /// <summary>
        /// Represents inner border color in hover state.
        /// </summary>
        public static string CheckBoxHoverBorderInner = CheckBoxClass + CheckBoxStateKeys.Hover + CheckBoxPartKeys.BorderInner;
        /// <summary>
        /// Represents check-mark color in hover state.
        /// </summary>
        public static string CheckBoxHoverCheckMark = CheckBoxClass + CheckBoxStateKeys.Hover + CheckBoxPartKeys.CheckMark;

        /// <summary>
        /// Represents background color in disabled state.
        /// </summary>
        public static string CheckBoxDisabledBackground = CheckBoxClass + CheckBoxStateKeys.Disabled + CheckBoxPartKeys.Background;
        /// <summary>
        /// Represents background inner color in disabled state.
        /// </summary>
        public static string CheckBoxDisabledBackgroundInner = CheckBoxClass + CheckBoxStateKeys.Disabled + CheckBoxPartKeys.BackgroundInner;
        /// <summary>
        /// Represents foreground color in disabled state.
        /// </summary>
        public static string CheckBoxDisabledForeground = CheckBoxClass + CheckBoxStateKeys.Disabled + CheckBoxPartKeys.Foreground;
        /// <summary>
        /// Represents border color in disabled state.
        /// </summary>
        public static string CheckBoxDisabledBorder = CheckBoxClass + CheckBoxStateKeys.Disabled + CheckBoxPartKeys.Border;
        /// <summary>
        /// Represents inner border color in disabled state.
        /// </summary>
        public static string CheckBoxDisabledBorderInner = CheckBoxClass + CheckBoxStateKeys.Disabled + CheckBoxPartKeys.BorderInner;
        /// <summary>
        /// Represents check-mark color in disabled state.
        /// </summary>
        public static string CheckBoxDisabledCheckMark = CheckBoxClass + CheckBoxStateKeys.Disabled + CheckBoxPartKeys.CheckMark;

        /// <summary>
        /// Represents background color in pressed state.
        /// </summary>
        public static string CheckBoxPressedBackground = CheckBoxClass + CheckBoxStateKeys.Pressed + CheckBoxPartKeys.Background;
        /// <summary>
        /// Represents background inner color in pressed state.
        /// </summary>
        public static string CheckBoxPressedBackgroundInner = CheckBoxClass + CheckBoxStateKeys.Pressed + CheckBoxPartKeys.BackgroundInner;
        /// <summary>
        /// Represents foreground color in pressed state.
        /// </summary>
        public static string CheckBoxPressedForeground = CheckBoxClass + CheckBoxStateKeys.Pressed + CheckBoxPartKeys.Foreground;
        /// <summary>
        /// Represents border color in pressed state.
        /// </summary>
        public static string CheckBoxPressedBorder = CheckBoxClass + CheckBoxStateKeys.Pressed + CheckBoxPartKeys.Border;
        /// <summary>
        /// Represents inner border color in pressed state.
        /// </summary>
        public static string CheckBoxPressedBorderInner = CheckBoxClass + CheckBoxStateKeys.Pressed + CheckBoxPartKeys.BorderInner;
        /// <summary>
        /// Represents check-mark color in pressed state.
        /// </summary>
        public static string CheckBoxPressedCheckMark = CheckBoxClass + CheckBoxStateKeys.Pressed + CheckBoxPartKeys.CheckMark;
        #endregion

        #region Tab Navigation
        /// <summary>
        /// Gets or sets tab navigation background color.
        /// </summary>
        public static string TabNavigationBackground = TabNavigationClass + TabNavigationPartKeys.Background;
        /// <summary>
        /// Gets or sets tab navigation foreground color.
        /// </summary>
        public static string TabNavigationForeground = TabNavigationClass + TabNavigationPartKeys.Foreground;
        /// <summary>
        /// Gets or sets tab navigation border color.
        /// </summary>
        public static string TabNavigationBorder = TabNavigationClass + TabNavigationPartKeys.Border;
        /// <summary>
        /// Gets or sets tab navigation title background color.
        /// </summary>
        public static string TabNavigationTitleBackground = TabNavigationClass + TabNavigationPartKeys.TitleBackground;
        /// <summary>
        /// Gets or sets tab navigation title foreground color.
        /// </summary>
        public static string TabNavigationTitleForeground = TabNavigationClass + TabNavigationPartKeys.TitleForeground;
        #endregion

        #region Month Calendar
        /// <summary>
        /// Gets or sets calendar background color.
        /// </summary>
        public static string MonthCalendarBackground = MonthCalendarClass + MonthCalendarPartKeys.Background;
        /// <summary>
        /// Gets or sets calendar foreground color.
        /// </summary>
        public static string MonthCalendarForeground = MonthCalendarClass + MonthCalendarPartKeys.Foreground;
        /// <summary>
        /// Gets or sets calendar border color.
        /// </summary>
        public static string MonthCalendarBorder = MonthCalendarClass + MonthCalendarPartKeys.Border;
        /// <summary>
        /// Gets or sets current date border color.
        /// </summary>
        public static string MonthCalendarTodayDateBorder = MonthCalendarClass + MonthCalendarPartKeys.TodayDateBorder;
        /// <summary>
        /// Gets or sets trailing days foreground color.
        /// </summary>
        public static string MonthCalendarTrailingDayForeground = MonthCalendarClass + MonthCalendarPartKeys.TrailingDayForeground;
        /// <summary>
        /// Gets or sets day names border color.
        /// </summary>
        public static string MonthCalendarDayNameBorder = MonthCalendarClass + MonthCalendarPartKeys.DayNameBorder;
        /// <summary>
        /// Gets or sets days disabled foreground color.
        /// </summary>
        public static string MonthCalendarDayDisabledForeground = MonthCalendarClass + MonthCalendarPartKeys.DayDisabledForeground;
        /// <summary>
        /// Gets or sets navigation background color.
        /// </summary>
        public static string MonthCalendarNavigationBackground = MonthCalendarClass + MonthCalendarPartKeys.NavigationBackground;
        /// <summary>
        /// Gets or sets navigation foreground color.
        /// </summary>
        public static string MonthCalendarNavigationForeground = MonthCalendarClass + MonthCalendarPartKeys.NavigationForeground;
        /// <summary>
        /// Gets or sets background color for the week number when showing the month calendar with week numbers.
        /// </summary>
        public static string MonthCalendarWeekBackground = MonthCalendarClass + MonthCalendarPartKeys.WeekBackground;
        #endregion


        #region Part/Status Keys
        /// <summary>
        /// Represents a key for tab close button in active state.
        /// </summary>
        public static string TabCloseButtonActiveBackground = TabCloseButtonClass + TabCloseButtonStateKeys.Active + TabCloseButtonPartKeys.Background;
        /// <summary>
        /// Represents a key for tab close button in active state.
        /// </summary>
        public static string TabCloseButtonActiveBorder = TabCloseButtonClass + TabCloseButtonStateKeys.Active + TabCloseButtonPartKeys.Border;
        /// <summary>
        /// Represents a key for tab close button in active state.
        /// </summary>
        public static string TabCloseButtonActiveBorderInner = TabCloseButtonClass + TabCloseButtonStateKeys.Active + TabCloseButtonPartKeys.BorderInner;
        /// <summary>
        /// Represents a key for tab close button in active state.
        /// </summary>
        public static string TabCloseButtonActiveForeground = TabCloseButtonClass + TabCloseButtonStateKeys.Active + TabCloseButtonPartKeys.Foreground;

        /// <summary>
        /// Represents a key for tab close button in inactive state.
        /// </summary>
        public static string TabCloseButtonInactiveBackground = TabCloseButtonClass + TabCloseButtonStateKeys.Inactive + TabCloseButtonPartKeys.Background;
        /// <summary>
        /// Represents a key for tab close button in inactive state.
        /// </summary>
        public static string TabCloseButtonInactiveBorder = TabCloseButtonClass + TabCloseButtonStateKeys.Inactive + TabCloseButtonPartKeys.Border;
        /// <summary>
        /// Represents a key for tab close button in inactive state.
        /// </summary>
        public static string TabCloseButtonInactiveBorderInner = TabCloseButtonClass + TabCloseButtonStateKeys.Inactive + TabCloseButtonPartKeys.BorderInner;
        /// <summary>
        /// Represents a key for tab close button in inactive state.
        /// </summary>
        public static string TabCloseButtonInactiveForeground = TabCloseButtonClass + TabCloseButtonStateKeys.Inactive + TabCloseButtonPartKeys.Foreground;

        /// <summary>
        /// Represents a key for tab close button in hover state.
        /// </summary>
        public static string TabCloseButtonHoverBackground = TabCloseButtonClass + TabCloseButtonStateKeys.Hover + TabCloseButtonPartKeys.Background;
        /// <summary>
        /// Represents a key for tab close button in hover state.
        /// </summary>
        public static string TabCloseButtonHoverBorder = TabCloseButtonClass + TabCloseButtonStateKeys.Hover + TabCloseButtonPartKeys.Border;
        /// <summary>
        /// Represents a key for tab close button in hover state.
        /// </summary>
        public static string TabCloseButtonHoverBorderInner = TabCloseButtonClass + TabCloseButtonStateKeys.Hover + TabCloseButtonPartKeys.BorderInner;
        /// <summary>
        /// Represents a key for tab close button in hover state.
        /// </summary>
        public static string TabCloseButtonHoverForeground = TabCloseButtonClass + TabCloseButtonStateKeys.Hover + TabCloseButtonPartKeys.Foreground;

        /// <summary>
        /// Represents a key for tab close button in pressed state.
        /// </summary>
        public static string TabCloseButtonPressedBackground = TabCloseButtonClass + TabCloseButtonStateKeys.Pressed + TabCloseButtonPartKeys.Background;
        /// <summary>
        /// Represents a key for tab close button in pressed state.
        /// </summary>
        public static string TabCloseButtonPressedBorder = TabCloseButtonClass + TabCloseButtonStateKeys.Pressed + TabCloseButtonPartKeys.Border;
        /// <summary>
        /// Represents a key for tab close button in pressed state.
        /// </summary>
        public static string TabCloseButtonPressedBorderInner = TabCloseButtonClass + TabCloseButtonStateKeys.Pressed + TabCloseButtonPartKeys.BorderInner;
        /// <summary>
        /// Represents a key for tab close button in pressed state.
        /// </summary>
        public static string TabCloseButtonPressedForeground = TabCloseButtonClass + TabCloseButtonStateKeys.Pressed + TabCloseButtonPartKeys.Foreground;

        /// <summary>
        /// Represents a key for tab close button in disabled state.
        /// </summary>
        public static string TabCloseButtonDisabledBackground = TabCloseButtonClass + TabCloseButtonStateKeys.Disabled + TabCloseButtonPartKeys.Background;
        /// <summary>
        /// Represents a key for tab close button in disabled state.
        /// </summary>
        public static string TabCloseButtonDisabledBorder = TabCloseButtonClass + TabCloseButtonStateKeys.Disabled + TabCloseButtonPartKeys.Border;
        /// <summary>
        /// Represents a key for tab close button in disabled state.
        /// </summary>
        public static string TabCloseButtonDisabledBorderInner = TabCloseButtonClass + TabCloseButtonStateKeys.Disabled + TabCloseButtonPartKeys.BorderInner;
        /// <summary>
        /// Represents a key for tab close button in disabled state.
        /// </summary>
        public static string TabCloseButtonDisabledForeground = TabCloseButtonClass + TabCloseButtonStateKeys.Disabled + TabCloseButtonPartKeys.Foreground;
        #endregion

        #region TabHeaderPanelBackground
        /// <summary>
        /// Represents a key for tab header panel background color
        /// </summary>
        public static string TabHeaderPanelBackground = "TabHeaderPanelBackground";
        #endregion

        #region TabHeaderControlForeground
        /// <summary>
        /// Represents a key for tab header control foreground color
        /// </summary>
        public static string TabHeaderControlForeground = "TabHeaderControlForeground";
        #endregion

        #region TabHeaderControlBorder
        /// <summary>
        /// Represents a key for tab header control border color
        /// </summary>
        public static string TabHeaderControlBorder = "TabHeaderControlBorder";
        #endregion

        #region TabHeaderControlBackground
        /// <summary>
        /// Represents a key for tab header control background color
        /// </summary>
        public static string TabHeaderControlBackground = "TabHeaderControlBackground";
        #endregion

        #region TabHeaderItemBorder
        /// <summary>
        /// Represents a key for inactive tab header item border color
        /// </summary>
        public static string TabHeaderItemBorder = "TabHeaderItemBorder";
        #endregion

        #region TabHeaderItemBackground
        /// <summary>
        /// Represents a key for inactive tab header item background color
        /// </summary>
        public static string TabHeaderItemBackground = "TabHeaderItemBackground";
        #endregion

        #region TabHeaderItemSelectedBackground
        /// <summary>
        /// Represents a key for active tab header item background color
        /// </summary>
        public static string TabHeaderItemSelectedBackground = "TabHeaderItemSelectedBackground";
        #endregion

        #region TabHeaderItemSelectedForeground
        /// <summary>
        /// Represents a key for active tab header item foreground color
        /// </summary>
        public static string TabHeaderItemSelectedForeground = "TabHeaderItemSelectedForeground";
        #endregion

        #region TabHeaderItemSelectedMouseOverBackground
        /// <summary>
        /// Represents a key for active tab header item mouse over background color
        /// </summary>
        public static string TabHeaderItemSelectedMouseOverBackground = "TabHeaderItemSelectedMouseOverBackground";
        #endregion

        #region TabHeaderItemSelectedMouseOverForeground
        /// <summary>
        /// Represents a key for active tab header item mouse over foreground color
        /// </summary>
        public static string TabHeaderItemSelectedMouseOverForeground = "TabHeaderItemSelectedMouseOverForeground";
        #endregion

        #region TabHeaderItemMouseOverBackground
        /// <summary>
        /// Represents a key for inactive tab header item mouse over background color
        /// </summary>
        public static string TabHeaderItemMouseOverBackground = "TabHeaderItemMouseOverBackground";
        #endregion

        #region TabHeaderItemForeground
        /// <summary>
        /// Represents a key for inactive tab header item foreground color
        /// </summary>
        public static string TabHeaderItemForeground = "TabHeaderItemForeground";
        #endregion

        #region ColorSwatchBorder
        /// <summary>
        /// Represents a key for color swatch border color
        /// </summary>
        public static string ColorSwatchBorder = "ColorSwatchBorder";
        #endregion

        #region ColorSwatchBackground
        /// <summary>
        /// Represents a key for color swatch background color
        /// </summary>
        public static string ColorSwatchBackground = "ColorSwatchBackground";
        #endregion

        #region ColorItemNormalBorder
        /// <summary>
        /// Represents a key for color item in normal state border color
        /// </summary>
        public static string ColorItemNormalBorder = "ColorItemNormalBorder";
        #endregion

        #region ColorItemHoverBorder
        /// <summary>
        /// Represents a key for color item in hover state border color
        /// </summary>
        public static string ColorItemHoverBorder = "ColorItemHoverBorder";
        #endregion

        #region ColorItemHoverInnerBorder
        /// <summary>
        /// Represents a key for color item in hover state inner border color
        /// </summary>
        public static string ColorItemHoverInnerBorder = "ColorItemHoverInnerBorder";
        #endregion

        #region ColorItemMenuBorder
        /// <summary>
        /// Represents a key for color item popup border color
        /// </summary>
        public static string ColorItemMenuBorder = "ColorItemPopupBorder";
        #endregion

        #region ColorItemMenuBackground
        /// <summary>
        /// Represents a key for color item popup background color
        /// </summary>
        public static string ColorItemMenuBackground = "ColorItemPopupBackground";
        #endregion

        #region ColorItemMenuSideBackground
        /// <summary>
        /// Represents a key for color item menu side background color
        /// </summary>
        public static string ColorItemMenuSideBackground = "ColorItemMenuSideBackground";
        #endregion

        #region ColorItemMenuSideLineDark
        /// <summary>
        /// Represents a key for color item menu side line dark color
        /// </summary>
        public static string ColorItemMenuSideLineDark = "ColorItemMenuSideLineDark";
        #endregion

        #region ColorItemMenuSideLineLight
        /// <summary>
        /// Represents a key for color item menu side line light color
        /// </summary>
        public static string ColorItemMenuSideLineLight = "ColorItemMenuSideLineLight";
        #endregion

        #region MenuHeaderLabelBackground
        /// <summary>
        /// Represents a key for menu header label background color
        /// </summary>
        public static string MenuHeaderLabelBackground = "MenuHeaderLabelBackground";
        #endregion

        #region MenuHeaderLabelForeground
        /// <summary>
        /// Represents a key for menu header label foreground color
        /// </summary>
        public static string MenuHeaderLabelForeground = "MenuHeaderLabelForeground";
        #endregion

        #region MenuHeaderLabelBorder
        /// <summary>
        /// Represents a key for menu header label border color
        /// </summary>
        public static string MenuHeaderLabelBorder = "MenuHeaderLabelBorder";
        #endregion

        #region MenuSeparatorBorder
        /// <summary>
        /// Represents a key for menu separator border color
        /// </summary>
        public static string MenuSeparatorBorder = "MenuSeparatorBorder";
        #endregion

        #region MenuSeparatorBackground
        /// <summary>
        /// Represents a key for menu separator background color
        /// </summary>
        public static string MenuSeparatorBackground = "MenuSeparatorBackground";
        #endregion

        #region MenuItemHoverBackground
        /// <summary>
        /// Represents a key for menu item in hover state background color
        /// </summary>
        public static string MenuItemHoverBackground = "MenuItemHoverBackground";
        #endregion

        #region MenuItemHoverBorder
        /// <summary>
        /// Represents a key for menu item in hover state border color
        /// </summary>
        public static string MenuItemHoverBorder = "MenuItemHoverBorder";
        #endregion

        #region MenuItemHoverBorderInner
        /// <summary>
        /// Represents a key for menu item in hover state inner border color
        /// </summary>
        public static string MenuItemHoverBorderInner = "MenuItemHoverBorderInner";
        #endregion

        #region MenuItemForeground
        /// <summary>
        /// Represents a key for menu item foreground color
        /// </summary>
        public static string MenuItemForeground = "MenuItemForeground";
        #endregion
        #endregion
    }

	#region Color key classes
    /// <summary>
    /// Contains part keys used for button elements.
    /// </summary>
    public static class ButtonPartKeys
    {
        /// <summary>
        /// Button background color.
        /// </summary>
        public static string Background = "Background";
        /// <summary>
        /// Button foreground color.
        /// </summary>
        public static string Foreground = "Foreground";
        /// <summary>
        /// Button border color.
        /// </summary>
        public static string Border = "Border";
        /// <summary>
        /// Button inner border color.
        /// </summary>
        public static string BorderInner = "BorderInner";
    }
    /// <summary>
    /// Contains state keys used for button elements.
    /// </summary>
    public static class ButtonStateKeys
    {
        /// <summary>
        /// Represents normal state.
        /// </summary>
        public static string Normal = "Normal";
        /// <summary>
        /// Represents hot state.
        /// </summary>
        public static string Hover = "Hover";
        /// <summary>
        /// Represents disabled state.
        /// </summary>
        public static string Disabled = "Disabled";
        /// <summary>
        /// Represents pressed state.
        /// </summary>
        public static string Pressed = "Pressed";
        /// <summary>
        /// Represents checked state.
        /// </summary>
        public static string Checked = "Checked";
    }
    /// <summary>
    /// Part keys used for CheckBox elements.
    /// </summary>
    public static class CheckBoxPartKeys
    {
        /// <summary>
        /// Element background color.
        /// </summary>
        public static string Background = "Background";
        /// <summary>
        /// Element background inner color.
        /// </summary>
        public static string BackgroundInner = "BackgroundInner";
        /// <summary>
        /// Element foreground color.
        /// </summary>
        public static string Foreground = "Foreground";
        /// <summary>
        /// Element border color.
        /// </summary>
        public static string Border = "Border";
        /// <summary>
        /// Element inner border color.
        /// </summary>
        public static string BorderInner = "BorderInner";
        /// <summary>
        /// Element check-mark color.
        /// </summary>
        public static string CheckMark = "CheckMark";
    }

    /// <summary>
    /// State keys used for check box elements.
    /// </summary>
    public static class CheckBoxStateKeys
    {
        /// <summary>
        /// Represents normal state.
        /// </summary>
        public static string Normal = "Normal";
        /// <summary>
        /// Represents hot state.
        /// </summary>
        public static string Hover = "Hover";
        /// <summary>
        /// Represents disabled state.
        /// </summary>
        public static string Disabled = "Disabled";
        /// <summary>
        /// Represents pressed state.
        /// </summary>
        public static string Pressed = "Pressed";
    }

    /// <summary>
    /// Contains part keys for calendar control.
    /// </summary>
    public static class MonthCalendarPartKeys
    {
        /// <summary>
        /// Calendar background color.
        /// </summary>
        public static string Background = "Background";
        /// <summary>
        /// Calendar foreground color.
        /// </summary>
        public static string Foreground = "Foreground";
        /// <summary>
        /// Calendar border color.
        /// </summary>
        public static string Border = "Border";
        /// <summary>
        /// Gets or sets trailing days foreground color.
        /// </summary>
        public static string TrailingDayForeground = "TrailingDayForeground";
        /// <summary>
        /// Gets or sets current date border color.
        /// </summary>
        public static string TodayDateBorder = "TodayDateBorder";
        /// <summary>
        /// Gets or sets border color of the day names.
        /// </summary>
        public static string DayNameBorder = "DayNameBorder";
        /// <summary>
        /// Gets or sets foreground color of the disabled days.
        /// </summary>
        public static string DayDisabledForeground = "DayDisabledForeground";
        /// <summary>
        /// Gets or sets background color of the navigation area.
        /// </summary>
        public static string NavigationBackground = "NavigationBackground";
        /// <summary>
        /// Gets or sets foreground color of the navigation area.
        /// </summary>
        public static string NavigationForeground = "NavigationForeground";
        /// <summary>
        /// Gets or sets background color of the week number when using calendar with week numbers.
        /// </summary>
        public static string WeekBackground = "WeekBackground";
    }

    /// <summary>
    /// Contains part keys for the tab navigation element.
    /// </summary>
    public static class TabNavigationPartKeys
    {
        /// <summary>
        /// Tab navigation background color.
        /// </summary>
        public static string Background = "Background";
        /// <summary>
        /// Tab navigation foreground color.
        /// </summary>
        public static string Foreground = "Foreground";
        /// <summary>
        /// Tab navigation border color.
        /// </summary>
        public static string Border = "Border";
        /// <summary>
        /// Tab naviagation title background color.
        /// </summary>
        public static string TitleBackground = "TitleBackground";
        /// <summary>
        /// Tab navigation title foreground color.
        /// </summary>
        public static string TitleForeground = "TitleForeground";
    }

    /// <summary>
    /// Contains part keys for tab close button.
    /// </summary>
    public static class TabCloseButtonPartKeys
    {
        /// <summary>
        /// Close button background color.
        /// </summary>
        public static string Background = "Background";
        /// <summary>
        /// Close button border color.
        /// </summary>
        public static string Border = "Border";
        /// <summary>
        /// Close button inner border color.
        /// </summary>
        public static string BorderInner = "BorderInner";
        /// <summary>
        /// Close button foreground color.
        /// </summary>
        public static string Foreground = "Foreground";
    }

    /// <summary>
    /// Contains state keys for tab close button.
    /// </summary>
    public static class TabCloseButtonStateKeys
    {
        /// <summary>
        /// Represents active state.
        /// </summary>
        public static string Active = "Active";
        /// <summary>
        /// Represents inactive state.
        /// </summary>
        public static string Inactive = "Inactive";
        /// <summary>
        /// Represents hot state.
        /// </summary>
        public static string Hover = "Hover";
        /// <summary>
        /// Represents pressed state.
        /// </summary>
        public static string Pressed = "Pressed";
        /// <summary>
        /// Represents disabled state.
        /// </summary>
        public static string Disabled = "Disabled";
    }
    #endregion
}
