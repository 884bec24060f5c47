using System;
using System.Text;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents an editor descriptor for dialog window or content dialog editor. This editor allows user to have the option of entering custom content in a dialog.
    /// </summary>
    public class DialogWindowEditorDescriptor : EditorDescriptor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DialogWindowEditorDescriptor"/> class.
        /// </summary>
        public DialogWindowEditorDescriptor()
        {
            EnableInCellEditing = false;
            // A sentinel marks Text as unset, so a null or empty Text still replaces the displayed
            // value.
            Text = TEXT_UNSET_VALUE;
            // NaN leaves the window size unset.
            WindowWidth = Double.NaN;
            WindowHeight = Double.NaN;
        }

        /// <summary>
        /// Gets the Editor style associated with the editor.
        /// </summary>
        public override Style GetEditorStyle(PropertyGridItem property)
        {
            // The dialog style is read from the editor style's resources or its BasedOn style, and
            // only when none was set explicitly. Later calls keep the first style found.
            var es = property.TryFindResource(PropertyGridEditor.DefaultDialogWindowEditorStyleKey) as Style;
            if (es == null)
                return null;
            if (DialogWindowStyle == null)
            {
                if (es.Resources.Contains("DialogWindowStyle"))
                    DialogWindowStyle = es.Resources["DialogWindowStyle"] as Style;
                else if (es.BasedOn != null && es.BasedOn.Resources.Contains("DialogWindowStyle"))
                    DialogWindowStyle = es.BasedOn.Resources["DialogWindowStyle"] as Style;
            }

            return es;
        }

        /// <summary>
        /// One shared converter serves all instances. It reads per-property settings from the
        /// converter parameter.
        /// </summary>
        private static readonly DialogWindowEditorStringValueConverter _DefaultValueConverter = new DialogWindowEditorStringValueConverter();
        public override IValueConverter ToStringValueConverter
        {
            get { return _DefaultValueConverter; }
        }

        /// <summary>
        /// Gets or sets type of dialog to invoke.
        /// </summary>
        public Type DialogWindowType { get; set; }
        /// <summary>
        /// Gets or sets text that is displayed in read-only state. If not set property value is displayed.
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// Gets or sets the title of the dialog window.
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// Gets or sets the icon of the dialog window.
        /// </summary>
        public ImageSource WindowIcon { get; set; }
        /// <summary>
        /// Gets or sets the default window height.
        /// </summary>
        public double WindowHeight { get; set; }
        /// <summary>
        /// Gets or sets default window width.
        /// </summary>
        public double WindowWidth { get; set; }
        /// <summary>
        /// Gets or sets the style for the DialogWindow.
        /// </summary>
        public Style DialogWindowStyle { get; set; }
        /// <summary>
        /// Gets or sets the PropertyGrid property definitions when dialog is used with same instance of the PropertyGrid is being edited.
        /// </summary>
        public PropertyDefinitionCollection PropertyGridPropertyDefinitions { get; set; }

        private const string TEXT_UNSET_VALUE = "TEXT_UNSET_VALUE";

        private class DialogWindowEditorStringValueConverter : PropertyToStringValueConverter
        {
            public override object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
            {
                var pi = parameter as PropertyGridProperty;
                if (pi != null)
                {
                    var desc = pi.EditorDescriptor as DialogWindowEditorDescriptor;
                    // Text is shown only when the parameter is a PropertyGridProperty whose
                    // descriptor is of this type. Otherwise the value is formatted by the base
                    // converter.
                    if (desc != null && desc.Text != TEXT_UNSET_VALUE)
                        return desc.Text;
                }

                return base.Convert(value, targetType, parameter, culture);
            }

            public override Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
            {
                return base.ConvertBack(value, targetType, parameter, culture);
            }
        }
    }
}
