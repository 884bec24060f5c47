using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// AppointmentCallout is used internally by calendar to display appointment tooltip once user hover above appointment.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class AppointmentCallout : ToolTip
    {
        #region Static Dependency Properties

        /// <summary>
        /// Identifies Subject dependency property.
        /// </summary>
        public static readonly DependencyProperty SubjectProperty = DependencyProperty.Register("Subject", typeof(string), typeof(AppointmentCallout), new UIPropertyMetadata(null));
        /// <summary>
        /// Identifies Description dependency property.
        /// </summary>
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(AppointmentCallout), new UIPropertyMetadata(null));
        /// <summary>
        /// Identifies StartEndTime dependency property.
        /// </summary>
        public static readonly DependencyProperty StartEndTimeProperty = DependencyProperty.Register("StartEndTime", typeof(string), typeof(AppointmentCallout), new UIPropertyMetadata(null));
        /// <summary>
        /// Identifies CategoryColor dependency property.
        /// </summary>
        public static readonly DependencyProperty CategoryColorProperty = DependencyProperty.Register("CategoryColor", typeof(string), typeof(AppointmentCallout), new FrameworkPropertyMetadata("", OnCategoryColorChanged));
        /// <summary>
        /// Identifies AppointmentBorderBrush dependency property.
        /// </summary>
        public static readonly DependencyProperty AppointmentBorderBrushProperty = DependencyProperty.Register("AppointmentBorderBrush", typeof(Brush), typeof(AppointmentCallout), new UIPropertyMetadata(null));
        /// <summary>
        /// Identifies AppointmentBackground dependency property.
        /// </summary>
        public static readonly DependencyProperty AppointmentBackgroundProperty = DependencyProperty.Register("AppointmentBackground", typeof(Brush), typeof(AppointmentCallout), new UIPropertyMetadata(null));
        /// <summary>
        /// Identifies CalloutPlacement dependency property.
        /// </summary>
        public static readonly DependencyProperty CalloutPlacementProperty = DependencyProperty.Register("CalloutPlacement", typeof(Dock), typeof(AppointmentCallout), new UIPropertyMetadata(Dock.Right));
        /// <summary>
        /// Identifies AppointmentBounds dependency property.
        /// </summary>
        public static readonly DependencyProperty AppointmentBoundsProperty = DependencyProperty.Register("AppointmentBounds", typeof(Rect), typeof(AppointmentCallout), new UIPropertyMetadata(new Rect(), OnAppointmentBoundsChanged));

        #endregion

        #region Subject

        /// <summary>
        /// Gets or sets appointment subject.
        /// </summary>
        public string Subject
        {
            get { return (string)GetValue(SubjectProperty); }
            set { SetValue(SubjectProperty, value); }
        }

        #endregion

        #region Description

        /// <summary>
        /// Gets or sets tooltip description.
        /// </summary>
        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        #endregion

        #region StartEndTime

        /// <summary>
        /// Gets or sets value that contains start-end time string
        /// </summary>
        public string StartEndTime
        {
            get { return (string)GetValue(StartEndTimeProperty); }
            set { SetValue(StartEndTimeProperty, value); }
        }

        #endregion

        #region Colors

        private static void OnCategoryColorChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            // Only an AppointmentCallout instance is forwarded; any other sender is ignored.
            AppointmentCallout ctrl = o as AppointmentCallout;
            if(ctrl != null)
                ctrl.OnCategoryColorChanged((string)e.OldValue, (string)e.NewValue);
        }

        /// <summary>
        /// Called when appointment category color changes.
        /// </summary>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        protected virtual void OnCategoryColorChanged(string oldValue, string newValue)
        {
            // The same brushes as the appointment view: a '#' ARGB colour directly, otherwise the
            // resource references Appointment + colour name (or "Default") + Background/Border.
            AppointmentView.SetCategoryBrushes(this, AppointmentBackgroundProperty, AppointmentBorderBrushProperty, newValue);
        }

        /// <summary>
        /// Gets or sets appointment category color.
        /// </summary>
        public string CategoryColor
        {
            get { return (string)GetValue(CategoryColorProperty); }
            set { SetValue(CategoryColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets border brush for the appointment.
        /// </summary>
        public Brush AppointmentBorderBrush
        {
            get { return (Brush)GetValue(AppointmentBorderBrushProperty); }
            set { SetValue(AppointmentBorderBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets background brush for the appointment.
        /// </summary>
        public Brush AppointmentBackground
        {
            get { return (Brush)GetValue(AppointmentBackgroundProperty); }
            set { SetValue(AppointmentBackgroundProperty, value); }
        }

        #endregion

        #region CalloutPlacement

        /// <summary>
        /// Gets or sets the location callout arrow is located.
        /// </summary>
        public Dock CalloutPlacement
        {
            get { return (Dock)GetValue(CalloutPlacementProperty); }
            set { SetValue(CalloutPlacementProperty, value); }
        }

        #endregion

        #region AppointmentBounds

        private static void OnAppointmentBoundsChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            // Only an AppointmentCallout instance is forwarded; any other sender is ignored.
            AppointmentCallout ctrl = o as AppointmentCallout;
            if(ctrl != null)
                ctrl.OnAppointmentBoundsChanged((Rect)e.OldValue, (Rect)e.NewValue);
        }

        /// <summary>
        /// Called when appointment bounds change.
        /// </summary>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        protected virtual void OnAppointmentBoundsChanged(Rect oldValue, Rect newValue)
        {
            // New bounds move the centre line, so the vertical offset is recomputed at once.
            UpdateOffset();
        }


        /// <summary>
        /// Gets or sets the appointment bounds on screen.
        /// </summary>
        public Rect AppointmentBounds
        {
            get { return (Rect)GetValue(AppointmentBoundsProperty); }
            set { SetValue(AppointmentBoundsProperty, value); }
        }
        #endregion

        static AppointmentCallout()
        {
            // Makes the control look up the default style keyed by its own type instead of
            // inheriting the ToolTip template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AppointmentCallout), new FrameworkPropertyMetadata(typeof(AppointmentCallout)));
        }

        /// <summary>
        /// Called when RenderSize property changes.
        /// </summary>
        /// <param name="sizeInfo">Contains information about the control's old size and new size.</param>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            // The offset depends on the callout's own height, so it is recomputed whenever the
            // rendered size changes, not only when the bounds change.
            UpdateOffset();
            base.OnRenderSizeChanged(sizeInfo);
        }
        
        private void UpdateOffset()
        {
            // With no measured height yet or no appointment bounds there is nothing to centre
            // against, so any earlier offset is removed instead of being left stale.
            if(RenderSize.Height == 0 || AppointmentBounds.IsEmpty)
            {
                this.ClearValue(System.Windows.Controls.ToolTip.VerticalOffsetProperty);
                return;
            }
            // The screen is looked up from the appointment bounds, so the edge check uses the
            // screen the appointment is on.
            Rect rScreen = WinApi.GetScreenBounds(AppointmentBounds);
            // Centring is skipped when half the callout's height, added below the appointment's
            // bottom or taken above its top, would reach the screen edge; the offset is then
            // cleared so the tooltip falls back to its default placement rather than being pushed
            // off screen.
            if(AppointmentBounds.Bottom + RenderSize.Height / 2 >= rScreen.Bottom ||
                AppointmentBounds.Top - RenderSize.Height / 2 <= rScreen.Top)
            {
                this.ClearValue(System.Windows.Controls.ToolTip.VerticalOffsetProperty);
                return;
            }

            if (CalloutPlacement == Dock.Left || CalloutPlacement == Dock.Right)
                this.VerticalOffset = (AppointmentBounds.Height - RenderSize.Height) / 2;
        }
    }
}
