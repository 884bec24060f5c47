/*
 * Extension methods that attach, remove and look up WPF data bindings on dependency objects. Bind
 * builds a Binding from a source and property path, Unbind clears it, and GetBindingExpression
 * reads it back.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace DevComponents.WpfSchedule.Extensions
{
    public static class BindingExtension
    {
        public static void Bind(this DependencyObject target, DependencyProperty targetProperty, object source, string sourcePath, BindingMode mode = BindingMode.OneWay, IValueConverter converter = null, object converterParameter = null)
        {
            var binding = new Binding()
            {
                Path = new PropertyPath(sourcePath),
                Source = source,
                Mode = mode,
                Converter = converter,
                ConverterParameter = converterParameter,
            };
            BindingOperations.SetBinding(target, targetProperty, binding);
        }
        public static void Unbind(this DependencyObject target, DependencyProperty targetProperty)
        {
            // ClearValue removes the local binding, so the property falls back to its style or
            // default value.
            target.ClearValue(targetProperty);
        }

        public static BindingExpression GetBindingExpression(this DependencyObject target, DependencyProperty property)
        {
            if (target != null)
                return target.ReadLocalValue(property) as BindingExpression;
            return null;
        }
    }
}
