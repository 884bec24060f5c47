/*
 * Offers a drop-down of fourteen named WPF colours and reports each user selection through a
 * callback. The constructor builds the list once by reflecting over the static Colors properties
 * and keeping those whose names are in a fixed set. The list order therefore follows the
 * reflection order, not the order of the names in the set. A caller assigns
 * SelectedColorChangedCallback and can preselect an entry with UpdateComboBoxColorSelection, which
 * finds the index by comparing colour strings.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Reflection;
using System.Globalization;

namespace RallaRex.Usercontrols
{
    /// <summary>
    /// Interaction logic for ColourPicker.xaml
    /// </summary>
    public partial class ColourPicker : UserControl
    {
        /// <summary>
        /// Name and Color pairs bound as the combo box items, so an index here is also a combo box
        /// index.
        /// </summary>
        List<KeyValuePair<String, Object>> colorArrayList = new List<KeyValuePair<string, Object>>();

        public Brush SelectedColor
        {
            get => (Brush)GetValue(SelectedColorProperty);
            set => SetValue(SelectedColorProperty, value);
        }

        public static DependencyProperty SelectedColorProperty =
            DependencyProperty.Register("SelectedColor", typeof(Brush), typeof(ColourPicker),
                new PropertyMetadata(null, OnSelectedColorChanged));

        /// <summary>
        /// The setter is internal, so only code in this assembly can register the callback.
        /// </summary>
        public Action<String> SelectedColorChangedCallback
        {
            get;
            internal set;
        }

        public ColourPicker()
        {
            InitializeComponent();

            InitialiseColorArrayList();
            comboBox_ColourPicker.ItemsSource = this.colorArrayList;
            // Index 0 is selected before SelectionChanged is hooked, so this initial selection
            // does not invoke the callback.
            this.comboBox_ColourPicker.SelectedIndex = 0;
            comboBox_ColourPicker.SelectionChanged += ComboBox_ColourPicker_SelectionChanged;
        }

        private void InitialiseColorArrayList()
        {
            var propBag = Helper_GetStaticPropertyBag(typeof(Colors));
            foreach (var p in propBag)
            {
                Color c = (Color)p.Value;
                if (p.Key.Equals("Aquamarine") || p.Key.Equals("Aqua") || p.Key.Equals("SkyBlue") || p.Key.Equals("Fuchsia") || p.Key.Equals("Red") ||
                    p.Key.Equals("Lime") || p.Key.Equals("Yellow") || p.Key.Equals("Orange") || p.Key.Equals("LightGreen") || p.Key.Equals("Peru") ||
                    p.Key.Equals("Pink") || p.Key.Equals("Lavender") || p.Key.Equals("Wheat") || p.Key.Equals("Silver"))
                {
                    Console.WriteLine(p.Key);
                    KeyValuePair<String, Object> kv = new KeyValuePair<string, object>(p.Key, p.Value);
                    this.colorArrayList.Add(kv);
                }
            }
        }

        public void UpdateComboBoxColorSelection(String hexColorString)
        {
            int index = Helper_Color_GetIndexFromHexColor(hexColorString);
            // An unmatched string yields -1, which leaves the combo box with no selection.
            this.comboBox_ColourPicker.SelectedIndex = index;
        }

        public static void OnSelectedColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Property-changed handler for SelectedColor; it only writes a console line.
            var brush = (Brush)e.NewValue;
            var colorPickerControl = ((ColourPicker)d).comboBox_ColourPicker;
            Console.WriteLine("Selected Color changed");
        }

        public void ComboBox_ColourPicker_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null SelectedValue, as when the selection is cleared, skips the callback. Any
            // exception from the callback is swallowed, including the one thrown when no callback
            // has been assigned.
            if (this.comboBox_ColourPicker.SelectedValue != null)
            {
                // Pass the Color Selected by the User to the registered Callback
                try
                {
                    SelectedColorChangedCallback(this.comboBox_ColourPicker.SelectedValue.ToString());
                }
                catch
                {
                }
            }
        }

        private Color Helper_GetColorFromHexString(String hexColorString)
        {
            // The unanchored pattern needs a '#', six hex digits, then a word boundary, so an
            // eight-digit #AARRGGBB string does not match and throws. Example: "#FF8000" parses to
            // r=255, g=128, b=0.
            if (!Regex.IsMatch(hexColorString, @"[#]([0-9]|[a-f]|[A-F]){6}\b"))
            {
                throw new ArgumentException();
            }
            int r = int.Parse(hexColorString.Substring(1, 2), NumberStyles.HexNumber);
            int g = int.Parse(hexColorString.Substring(3, 2), NumberStyles.HexNumber);
            int b = int.Parse(hexColorString.Substring(5, 2), NumberStyles.HexNumber);
            return Color.FromRgb((byte)r, (byte)g, (byte)b);
        }

        public int Helper_Color_GetIndexFromHexColor(String hexColorString)
        {
            int index = -1;
            for (int x = 0; x < this.colorArrayList.Count; x++)
            {
                // WPF Color.ToString gives #AARRGGBB in upper-case hex, for example "#FFFF0000"
                // for Red, so the argument must use that exact form. The first match wins.
                if (((Color)this.colorArrayList[x].Value).ToString() == hexColorString)
                {
                    index = x;
                    break;
                }
            }
            return index;
        }

        public static Dictionary<String, Object> Helper_GetStaticPropertyBag(Type t)
        {
            Dictionary<String, Object> properties = new Dictionary<String, Object>();

            // Includes non-public static properties. GetValue(null, null) runs each static getter,
            // and the results are keyed by property name.
            foreach (var prop in t.GetProperties(BindingFlags.Public | BindingFlags.Static | BindingFlags.NonPublic))
            {
                properties[prop.Name] = prop.GetValue(null, null);
            }

            return properties;
        }
    }
}
