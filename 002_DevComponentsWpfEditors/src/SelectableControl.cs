/*
 * Tracks a selected state and announces each change with the same routed Selected and Unselected
 * events that Selector uses. The state is stored in Selector's IsSelected dependency property,
 * which this control also owns; it defaults to false and binds two-way by default. A change passes
 * from the static callback to the overridable hooks and then to RaiseEvent. A left mouse press, or
 * Return or Space while focused, sets the state to true, but nothing here sets it back to false.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.ComponentModel;

namespace DevComponents.WpfEditors
{
    [DesignTimeVisible(false)]
    public class SelectableControl:Control
    {
        #region Public Properties
        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="DevComponents.WpfEditors.SelectableControl"/> is selected. This is a dependency property.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is selected; otherwise, <c>false</c>.
        /// </value>
        [Bindable(true), Category("Appearance")]
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        /// <summary>Identifies the <see cref="P:System.Windows.Controls.Primitives.Selector.IsSelected" /> dependency property.</summary>
        /// <returns>The identifier for the <see cref="P:System.Windows.Controls.Primitives.Selector.IsSelected" /> dependency property.</returns>
        public static readonly DependencyProperty IsSelectedProperty = Selector.IsSelectedProperty.AddOwner(typeof(SelectableControl),
            new FrameworkPropertyMetadata(false,
                FrameworkPropertyMetadataOptions.AffectsParentMeasure | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault | FrameworkPropertyMetadataOptions.Journal,
                OnIsSelectedChanged));

        #endregion

        #region Events
        // IsSelected
        private static void OnIsSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as SelectableControl).OnIsSelectedChanged((Boolean)e.OldValue, (Boolean)e.NewValue);
        }
        /// <summary>
        /// Runs only when the value actually changes, because WPF skips the callback when the same
        /// value is set again, so clicking an already selected control raises no second Selected
        /// event.
        /// </summary>
        protected virtual void OnIsSelectedChanged(Boolean oldValue, Boolean newValue)
        {
            if (newValue)
                OnSelected(new RoutedEventArgs(Selector.SelectedEvent, this));
            else
                OnUnselected(new RoutedEventArgs(Selector.UnselectedEvent, this));
        }

        protected virtual void OnSelected(RoutedEventArgs e)
        {
            RaiseSelectedEvents(true, e);
        }

        protected virtual void OnUnselected(RoutedEventArgs e)
        {
            RaiseSelectedEvents(false, e);
        }
        private void RaiseSelectedEvents(bool newValue, RoutedEventArgs e)
        {
            // The args already carry the routed event and this control as source, so overrides of
            // OnSelected or OnUnselected can replace them before they are raised.
            this.RaiseEvent(e);
        }

        #endregion

        #region Keyboard & Mouse event handling
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            IsSelected = true;

            // Because selection is set first, the Selected event is raised before the base mouse
            // handling runs.
            base.OnMouseLeftButtonDown(e);
        }
        protected override void OnKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            // Requires focus on the control itself, not on a child element, before Return or Space
            // counts as a select command.
            if (IsFocused)
            {
                if (e.Key == Key.Return || e.Key == Key.Space)
                {
                    IsSelected = true;
                    // Marking the key as handled keeps ordinary handlers further along the route
                    // from also reacting to it.
                    e.Handled = true;
                }
            }
            base.OnKeyDown(e);
        }
        #endregion
    }
}
