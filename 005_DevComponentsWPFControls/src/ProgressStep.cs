/*
 * Draws one step of a step-progress strip as a button whose background is clipped to an arrow
 * shape. The arrow points right into the next step and is notched on the left to receive the
 * previous one. The owning ProgressSteps assigns each step's number, final-step flag and share of
 * the progress. In return, a change of IsActiveStep updates the parent's ActiveStep and raises a
 * bubbling event, and a change of Progress asks the parent to decide again whether this step is
 * enabled. The clip is rebuilt on Loaded, on resize and when IsFinalStep changes, from the
 * template parts BackgroundGrid and BorderPath.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace DevComponents.WPF.Controls
{
    public class ProgressStep : Button
    {
        #region Keys

        /// <summary>
        /// Each key pairs this type with the field's own name, assigned in the static constructor,
        /// so styles and templates can look up these brushes and spacings by it.
        /// </summary>
        public static readonly ComponentResourceKey PaddingKey;
        public static readonly ComponentResourceKey MarginKey;
        public static readonly ComponentResourceKey HoverForegroundKey;
        public static readonly ComponentResourceKey PressedForegroundKey;
        public static readonly ComponentResourceKey ProgressBrushKey;
        public static readonly ComponentResourceKey HoverProgressBrushKey;
        public static readonly ComponentResourceKey PressedProgressBrushKey;
        public static readonly ComponentResourceKey BackgroundBrushKey;
        public static readonly ComponentResourceKey BorderBrushKey;
        public static readonly ComponentResourceKey HoverBackgroundKey;
        public static readonly ComponentResourceKey HoverBorderBrushKey;
        public static readonly ComponentResourceKey PressedBackgroundKey;
        public static readonly ComponentResourceKey PressedBorderBrushKey;
        public static readonly ComponentResourceKey HighlightBrushKey;

        #endregion

        /// <summary>
        /// Shared by every step: how far, in device-independent units, the right-hand point sticks
        /// out and the left-hand notch cuts in. A new value reaches a step only when its clip is
        /// next rebuilt, on load, on resize or on an IsFinalStep change.
        /// </summary>
        public static double NextStepPointerDepth { get; set; } = 20;

        /// <summary>
        /// Bubbling, so a handler on the ProgressSteps or higher up can watch every step; it fires
        /// on activation and on deactivation.
        /// </summary>
        public static readonly RoutedEvent IsCurrentStepChangedEvent = EventManager.RegisterRoutedEvent("IsCurrentStepChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ProgressStep));
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(Object), typeof(ProgressStep), new PropertyMetadata(null));
        public static readonly DependencyProperty DescriptionTemplateProperty = DependencyProperty.Register("DescriptionTemplate", typeof(DataTemplate), typeof(ProgressStep), new PropertyMetadata(null));
        public static readonly DependencyProperty HighlightActiveStepProperty = ProgressSteps.HighlightActiveStepProperty.AddOwner(typeof(ProgressStep));
        public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(ProgressStep), new PropertyMetadata(null));
        public static readonly DependencyProperty IsActiveStepProperty = DependencyProperty.Register("IsActiveStep", typeof(Boolean), typeof(ProgressStep), new PropertyMetadata(false, (s, e) => { ((ProgressStep)s).HandleIsActiveStepChanged((Boolean)e.NewValue); }));
        /// <summary>
        /// Only this assembly can set it, and UpdateSteps sets it on the last item. Its change
        /// callback rebuilds the clip because the final step has a flat right edge instead of a
        /// point.
        /// </summary>
        private static readonly DependencyPropertyKey _IsFinalStepPropertyKey = DependencyProperty.RegisterReadOnly("IsFinalStep", typeof(Boolean), typeof(ProgressStep), new PropertyMetadata(false, (s, e) => { ((ProgressStep)s).SetBackgroundGridClip(); }));
        public static readonly DependencyProperty IsFinalStepProperty = _IsFinalStepPropertyKey.DependencyProperty;
        /// <summary>
        /// A step's share of the parent's total, coerced into 0..1, so setting 1.7 stores 1 and
        /// setting -0.2 stores 0. Each change lets the parent re-evaluate whether this step is
        /// enabled.
        /// </summary>
        public static readonly DependencyProperty ProgressProperty = ProgressSteps.ProgressProperty.AddOwner(typeof(ProgressStep), new FrameworkPropertyMetadata((s, e) => { ((ProgressStep)s).HandleProgressChanged((Double)e.NewValue); },
            (s, v) =>
            {
                Double d = (Double)v;
                if (d <= 0) return 0d;
                return d >= 1 ? 1 : d;
            }));
        public static readonly DependencyProperty SetActiveStepOnClickProperty = ProgressSteps.SetActiveStepOnClickProperty.AddOwner(typeof(ProgressStep));
        /// <summary>
        /// The 1-based position set by UpdateSteps. The default 0 is not 1, so a step that has not
        /// been numbered yet is drawn with a left notch.
        /// </summary>
        public static readonly DependencyProperty StepNumberProperty = DependencyProperty.Register("StepNumber", typeof(Int32), typeof(ProgressStep), new PropertyMetadata(0));

        static ProgressStep()
        {
            #region Keys

            PaddingKey = new ComponentResourceKey(typeof(ProgressStep), nameof(PaddingKey));
            MarginKey = new ComponentResourceKey(typeof(ProgressStep), nameof(MarginKey));
            HoverForegroundKey = new ComponentResourceKey(typeof(ProgressStep), nameof(HoverForegroundKey));
            PressedForegroundKey = new ComponentResourceKey(typeof(ProgressStep), nameof(PressedForegroundKey));
            ProgressBrushKey = new ComponentResourceKey(typeof(ProgressStep), nameof(ProgressBrushKey));
            HoverProgressBrushKey = new ComponentResourceKey(typeof(ProgressStep), nameof(HoverProgressBrushKey));
            PressedProgressBrushKey = new ComponentResourceKey(typeof(ProgressStep), nameof(PressedProgressBrushKey));
            BackgroundBrushKey = new ComponentResourceKey(typeof(ProgressStep), nameof(BackgroundBrushKey));
            BorderBrushKey = new ComponentResourceKey(typeof(ProgressStep), nameof(BorderBrushKey));
            HoverBackgroundKey = new ComponentResourceKey(typeof(ProgressStep), nameof(HoverBackgroundKey));
            HoverBorderBrushKey = new ComponentResourceKey(typeof(ProgressStep), nameof(HoverBorderBrushKey));
            PressedBackgroundKey = new ComponentResourceKey(typeof(ProgressStep), nameof(PressedBackgroundKey));
            PressedBorderBrushKey = new ComponentResourceKey(typeof(ProgressStep), nameof(PressedBorderBrushKey));
            HighlightBrushKey = new ComponentResourceKey(typeof(ProgressStep), nameof(HighlightBrushKey));

            #endregion

            // Without this override the control would keep using Button's default style instead of
            // a ProgressStep theme style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ProgressStep), new FrameworkPropertyMetadata(typeof(ProgressStep)));
        }

        public ProgressStep()
        {
            // The clip needs IsLoaded and an applied template, so the first clip is built here;
            // calls made earlier return without doing anything.
            Loaded += (a, b) => { SetBackgroundGridClip(); };
        }

        /// <summary>
        /// Set when ProgressSteps prepares this step as its container; the handlers below reach the
        /// parent through this reference.
        /// </summary>
        public ProgressSteps ParentProgressSteps { get; internal set; }

        public event RoutedEventHandler IsCurrentStepChanged
        {
            add { AddHandler(IsCurrentStepChangedEvent, value); }
            remove { RemoveHandler(IsCurrentStepChangedEvent, value); }
        }

        /// <summary>
        /// The public setters use SetCurrentValue, which changes the value without removing a
        /// binding or style setter on it; HighlightActiveStep alone uses SetValue.
        /// </summary>
        public Object Description
        {
            get { return GetValue(DescriptionProperty); }
            set { SetCurrentValue(DescriptionProperty, value); }
        }

        public DataTemplate DescriptionTemplate
        {
            get { return (DataTemplate)GetValue(DescriptionTemplateProperty); }
            set { SetCurrentValue(DescriptionTemplateProperty, value); }
        }
        
        public Boolean HighlightActiveStep
        {
            get { return (Boolean)GetValue(HighlightActiveStepProperty); }
            set { SetValue(HighlightActiveStepProperty, value); }
        }

        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetCurrentValue(ImageSourceProperty, value); }
        }

        public Boolean IsActiveStep
        {
            get { return (Boolean)GetValue(IsActiveStepProperty); }
            set { SetCurrentValue(IsActiveStepProperty, value); }
        }

        public Boolean IsFinalStep
        {
            get { return (Boolean)GetValue(IsFinalStepProperty); }
            internal set { SetValue(_IsFinalStepPropertyKey, value); }
        }

        public Double Progress
        {
            get { return (Double)GetValue(ProgressProperty); }
            set { SetCurrentValue(ProgressProperty, value); }
        }

        public Boolean SetActiveStepOnClick
        {
            get { return (Boolean)GetValue(SetActiveStepOnClickProperty); }
            set { SetCurrentValue(SetActiveStepOnClickProperty, value); }
        }

        public Int32 StepNumber
        {
            get { return (Int32)GetValue(StepNumberProperty); }
            set { SetCurrentValue(StepNumberProperty, value); }
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            SetBackgroundGridClip();
        }

        /// <summary>
        /// Activation happens before base.OnClick, so by the time Click handlers and the command
        /// run, the parent's ActiveStep already names this step.
        /// </summary>
        protected override void OnClick()
        {
            if (SetActiveStepOnClick)
            {
                IsActiveStep = true;
            }

            base.OnClick();
        }

        protected virtual void OnIsCurrentStepChanged()
        {
            RaiseEvent(new RoutedEventArgs(IsCurrentStepChangedEvent, this));
        }

        /// <summary>
        /// The parent stores the data item, not the container, so ItemFromContainer converts
        /// between them. Deactivation clears ActiveStep only if it still names this step's item.
        /// When the parent moves from step A to step B, it first sets B active; B writes back the
        /// same item, so nothing fires again. It then sets A inactive, and A leaves B in place.
        /// </summary>
        private void HandleIsActiveStepChanged(Boolean isCurrentStep)
        {
            if (isCurrentStep)
            {
                ParentProgressSteps.ActiveStep = ParentProgressSteps.ItemContainerGenerator.ItemFromContainer(this);
            }
            else if (ParentProgressSteps.ItemContainerGenerator.ItemFromContainer(this) == ParentProgressSteps.ActiveStep)
            {
                ParentProgressSteps.ActiveStep = null;
            }

            OnIsCurrentStepChanged();
        }

        /// <summary>
        /// Started, Completed and NotStarted depend on Progress, so this step's enabled state is
        /// decided again with the parent's current mode; a step with no parent yet is skipped.
        /// </summary>
        private void HandleProgressChanged(Double progress)
        {
            if (ParentProgressSteps == null)
                return;
            ParentProgressSteps.EnsureHotTrackMode(this, ParentProgressSteps.HotTrackMode);
        }

        /// <summary>
        /// Builds one outline from BackgroundGrid's render size and uses it both as that grid's
        /// clip and as the BorderPath data. It does nothing before load or when the template has no
        /// BackgroundGrid.
        /// </summary>
        private void SetBackgroundGridClip()
        {
            if (IsLoaded == false)
                return;

            FrameworkElement backgroundGrid = GetTemplateChild("BackgroundGrid") as FrameworkElement;
            if (backgroundGrid == null)
                return;

            Size rs = backgroundGrid.RenderSize;
            PolyLineSegment pointerSegment = new PolyLineSegment();

            if (IsFinalStep == false)
            {
                // Start at upper right, then create pointer in middle-right
                pointerSegment.Points.Add(new Point(rs.Width - NextStepPointerDepth, 0d));
                // Example with width 100, height 40 and depth 20: the outline runs through (80,0),
                // (100,20) and (80,40), then (0,40), the notch at (20,20), and (0,0).
                pointerSegment.Points.Add(new Point(rs.Width, rs.Height / 2d));
                pointerSegment.Points.Add(new Point(rs.Width - NextStepPointerDepth, rs.Height));
            }
            else
            {
                // Start at upper right
                pointerSegment.Points.Add(new Point(rs.Width, 0d));
                pointerSegment.Points.Add(new Point(rs.Width, rs.Height));
            }

            // Move to bottom-left, then create pointer in middle-left, then go to top-left
            pointerSegment.Points.Add(new Point(0d, rs.Height));
            // The notch is left out only for step 1, which gives the strip a flat left end.
            if (StepNumber != 1)
            {
                pointerSegment.Points.Add(new Point(NextStepPointerDepth, rs.Height / 2));
            }
            pointerSegment.Points.Add(new Point(0d, 0d));

            // Create path geometry from above points
            PathFigure figure = new PathFigure();
            // The figure keeps its default StartPoint (0,0), the top-left corner where the point
            // list ends, so the shape fills as one closed region.
            figure.Segments.Add(pointerSegment);
            PathGeometry geometry = new PathGeometry();
            geometry.Figures.Add(figure);

            // Set grid clip
            backgroundGrid.Clip = geometry;

            // Set border path geometry
            Path borderPath = GetTemplateChild("BorderPath") as Path;
            if (borderPath != null)
            {
                // The same geometry instance is used here, so the border follows the clipped
                // outline exactly.
                borderPath.Data = geometry;
            }
        }
    }
}
