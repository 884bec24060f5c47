/*
 * Hosts a row of ProgressStep containers, one per item, and spreads a single Progress total across
 * them so that each whole unit fills one step. It numbers the steps and marks the last one on load
 * and on item changes, and it pushes per-step progress when Progress changes. It also enables or
 * disables each step according to HotTrackMode. ActiveStep holds a data item and is kept in line
 * with each container's IsActiveStep in both directions, and it can optionally follow Progress.
 * Most handlers do nothing until the control is loaded, when UpdateSteps applies everything at
 * once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    public class ProgressSteps : ItemsControl
    {
        public static readonly DependencyProperty ActiveStepProperty = DependencyProperty.Register("ActiveStep", typeof(Object), typeof(ProgressSteps), new PropertyMetadata(null, (s, e) => { ((ProgressSteps)s).HandleActiveStepChanged(e.OldValue, e.NewValue); }));
        /// <summary>
        /// Turning this on moves ActiveStep at once to the step that Progress has reached.
        /// </summary>
        public static readonly DependencyProperty ActiveStepFollowsProgressProperty = DependencyProperty.Register("ActiveStepFollowsProgress", typeof(Boolean), typeof(ProgressSteps), new PropertyMetadata(false, (s, e) => { ((ProgressSteps)s).SetActiveStepFromProgressIfNeeded(); }));
        /// <summary>
        /// Inherits, so it flows down the element tree; containers are also bound to it when they
        /// have no value of their own.
        /// </summary>
        public static readonly DependencyProperty HighlightActiveStepProperty = DependencyProperty.Register("HighlightActiveStep", typeof(Boolean), typeof(ProgressSteps), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));
        public static readonly DependencyProperty HotTrackModeProperty = DependencyProperty.Register("HotTrackMode", typeof(ProgressStepHotTrackMode), typeof(ProgressSteps), new PropertyMetadata(ProgressStepHotTrackMode.None, (s, e) => { ((ProgressSteps)s).EnsureHotTrackMode((ProgressStepHotTrackMode)e.NewValue); }));
        /// <summary>
        /// Coercion rounds to four decimals and raises negatives to 0 but sets no upper limit. For
        /// example, 2.34567 becomes 2.3457, which fills steps 1 and 2 and fills step 3 to 0.3457; a
        /// value beyond the item count fills every step.
        /// </summary>
        public static readonly DependencyProperty ProgressProperty = DependencyProperty.Register("Progress", typeof(Double), typeof(ProgressSteps),
            new PropertyMetadata(0d,
                (s, e) => { ((ProgressSteps)s).UpdateProgress((Double)e.OldValue, (Double)e.NewValue); },
                (s, v) =>
            {
                Double d = Math.Round((Double)v, 4);
                return d < 0 ? 0 : d;
            }));
        public static readonly DependencyProperty SetActiveStepOnClickProperty = DependencyProperty.Register("SetActiveStepOnClick", typeof(Boolean), typeof(ProgressSteps), new PropertyMetadata(false));

        static ProgressSteps()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ProgressSteps), new FrameworkPropertyMetadata(typeof(ProgressSteps)));
        }

        public ProgressSteps()
        {
            Loaded += (a, b) => { OnLoaded(); };
        }

        /// <summary>
        /// Maps each item to its generated container afresh on every enumeration. An item whose
        /// container is not generated yet yields null, and each caller skips it.
        /// </summary>
        public IEnumerable<ProgressStep> Steps
        {
            get
            {
                return Items.Cast<Object>().Select((item) => { return (ProgressStep)ItemContainerGenerator.ContainerFromItem(item); });
            }
        }

        /// <summary>
        /// Null when no item is active or when the active item's container is not generated.
        /// </summary>
        public ProgressStep ActiveStepControl
        {
            get
            {
                Object activeStep = ActiveStep;
                if (activeStep == null) return null;

                return ItemContainerGenerator.ContainerFromItem(activeStep) as ProgressStep;
            }
        }

        public Object ActiveStep
        {
            get { return GetValue(ActiveStepProperty); }
            set { SetCurrentValue(ActiveStepProperty, value); }
        }

        public Boolean ActiveStepFollowsProgress
        {
            get { return (Boolean)GetValue(ActiveStepFollowsProgressProperty); }
            set { SetCurrentValue(ActiveStepFollowsProgressProperty, value); }
        }

        public Boolean HighlightActiveStep
        {
            get { return (Boolean)GetValue(HighlightActiveStepProperty); }
            set { SetCurrentValue(HighlightActiveStepProperty, value); }
        }

        public ProgressStepHotTrackMode HotTrackMode
        {
            get { return (ProgressStepHotTrackMode)GetValue(HotTrackModeProperty); }
            set { SetCurrentValue(HotTrackModeProperty, value); }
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

        /// <summary>
        /// Items that already are ProgressStep controls serve as their own containers; anything
        /// else is wrapped in a new ProgressStep by GetContainerForItemOverride.
        /// </summary>
        protected override Boolean IsItemItsOwnContainerOverride(Object item)
        {
            return item is ProgressStep;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new ProgressStep();
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, Object item)
        {
            base.PrepareContainerForItemOverride(element, item);

            ProgressStep step = (ProgressStep)element;
            // Needed before any IsActiveStep change, which reaches the parent through this
            // reference.
            step.ParentProgressSteps = this;

            // Copy bindings from the step items control if they are available and are not set on the container
            if (ProgressStep.HighlightActiveStepProperty.IsUnsetValue(step))
            {
                // Tied to this control only when the step itself has no value, so a value set on a
                // single step is kept.
                step.Bind(ProgressStep.HighlightActiveStepProperty, this, HighlightActiveStepProperty);
            }
            if (ProgressStep.SetActiveStepOnClickProperty.IsUnsetValue(step))
            {
                step.Bind(ProgressStep.SetActiveStepOnClickProperty, this, SetActiveStepOnClickProperty);
            }
        }

        protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            // Before load, the Loaded handler does the numbering, so only later item changes need
            // it here.
            if (IsLoaded)
            {
                UpdateSteps();
            }
        }

        /// <summary>
        /// Overrides should call the base, since this is where steps are first numbered and filled.
        /// </summary>
        protected virtual void OnLoaded()
        {
            UpdateSteps();
        }

        /// <summary>
        /// Ignored before load; UpdateSteps marks the active step then. The new step is marked
        /// before the old one is cleared, so the old step's own handler sees that ActiveStep has
        /// moved on and leaves it. Hot tracking is applied again because Active and PriorToActive
        /// depend on which step is active.
        /// </summary>
        private void HandleActiveStepChanged(Object oldActiveStep, Object newActiveStep)
        {
            if (IsLoaded == false)
                return;

            if (newActiveStep != null)
            {
                ProgressStep activeStep = (ProgressStep)ItemContainerGenerator.ContainerFromItem(newActiveStep);
                if (activeStep != null)
                {
                    activeStep.IsActiveStep = true;
                }
            }
            if (oldActiveStep != null)
            {
                ProgressStep existingActiveStep = (ProgressStep)ItemContainerGenerator.ContainerFromItem(oldActiveStep);
                if (existingActiveStep != null)
                {
                    existingActiveStep.IsActiveStep = false;
                }
            }

            EnsureHotTrackMode(HotTrackMode);
        }

        private void UpdateSteps()
        {
            // -1 marks a Progress that was never set, so each step keeps its own progress.
            Double progress = ProgressProperty.IsUnsetValue(this) ? -1 : Progress;

            Int32 i = 1;
            foreach (ProgressStep step in Steps)
            {
                if (step == null)
                {
                    // Keep numbering and progress aligned with item positions for unrealised containers.
                    i++;
                    if (progress >= 0) progress = Math.Max(progress - 1, 0);
                    continue;
                }
                step.StepNumber = i++;
                // i already holds the next number, so this is true only for the last item. Example
                // with 3 items and Progress 1.5: the steps get 1, 0.5 and 0, and only step 3 is
                // final.
                step.IsFinalStep = i > Items.Count;
                if (progress >= 0)
                {
                    step.Progress = Math.Min(1, progress);
                    progress = Math.Max(progress - 1, 0);
                }
            }

            // A step chosen before load, or before its container existed, is marked here. With no
            // active container, ActiveStep may be derived from Progress instead.
            ProgressStep activeStep = ActiveStepControl;
            if (activeStep != null)
            {
                activeStep.IsActiveStep = true;
            }
            else
            {
                SetActiveStepFromProgressIfNeeded();
            }

            EnsureHotTrackMode(HotTrackMode);
        }

        private void EnsureHotTrackMode(ProgressStepHotTrackMode mode)
        {
            if (IsLoaded == false)
                return;

            foreach (ProgressStep progressStep in Steps)
            {
                if (progressStep == null) continue;
                EnsureHotTrackMode(progressStep, mode);
            }
        }

        /// <summary>
        /// When every bit of Any is set, the step is simply enabled. Otherwise the chosen
        /// conditions are or'ed: Started (progress above 0, which includes completed steps),
        /// Completed, NotStarted, being the active step, or coming before the active step by
        /// StepNumber. If none holds, the step is disabled and cannot be clicked. For example,
        /// Completed|Active enables only the steps at progress 1 and the active one.
        /// </summary>
        internal void EnsureHotTrackMode(ProgressStep step, ProgressStepHotTrackMode hotTrackMode)
        {
            Boolean canBeChecked = false;
            if ((hotTrackMode & ProgressStepHotTrackMode.Any) == ProgressStepHotTrackMode.Any)
            {
                step.IsEnabled = true;
                return;
            }

            if ((hotTrackMode & ProgressStepHotTrackMode.Started) == ProgressStepHotTrackMode.Started)
            {
                canBeChecked = step.Progress > 0;
            }

            if (canBeChecked == false && (hotTrackMode & ProgressStepHotTrackMode.Completed) == ProgressStepHotTrackMode.Completed)
            {
                canBeChecked = step.Progress >= 1;
            }

            if (canBeChecked == false && (hotTrackMode & ProgressStepHotTrackMode.NotStarted) == ProgressStepHotTrackMode.NotStarted)
            {
                canBeChecked = step.Progress == 0;
            }

            if (canBeChecked == false && (hotTrackMode & ProgressStepHotTrackMode.Active) == ProgressStepHotTrackMode.Active)
            {
                canBeChecked = step.IsActiveStep;
            }

            if (canBeChecked == false && (hotTrackMode & ProgressStepHotTrackMode.PriorToActive) == ProgressStepHotTrackMode.PriorToActive)
            {
                ProgressStep activeStep = ActiveStepControl;
                // With no active step, PriorToActive enables nothing.
                if (activeStep != null)
                {
                    canBeChecked = step.StepNumber < activeStep.StepNumber;
                }
            }

            step.IsEnabled = canBeChecked;
        }

        /// <summary>
        /// Unlike UpdateSteps, this always pushes values, and a null container still uses up its
        /// unit so later steps stay aligned. It is ignored before load, when UpdateSteps does the
        /// distribution.
        /// </summary>
        private void UpdateProgress(Double oldProgress, Double newProgress)
        {
            if (IsLoaded == false)
                return;

            Double progress = newProgress;
            foreach (ProgressStep progressStep in Steps)
            {
                if (progressStep != null)
                    progressStep.Progress = Math.Min(1, progress);
                progress = Math.Max(0, progress - 1);
            }

            SetActiveStepFromProgressIfNeeded(newProgress);
        }

        /// <summary>
        /// -1 means use the current Progress. Whole units pick the item: with 3 items, Progress 1.0
        /// or 1.5 activates the second item, so a step becomes active once its predecessor is
        /// complete. Progress 3 gives index 3, which is past the end, so ActiveStep stays
        /// unchanged.
        /// </summary>
        private void SetActiveStepFromProgressIfNeeded(Double progress = -1)
        {
            if (ActiveStepFollowsProgress == false || HasItems == false)
                return;

            if (progress < 0) progress = Progress;

            Int32 nextActiveStepIndex = (Int32)Math.Floor(progress);
            if (nextActiveStepIndex < Items.Count)
            {
                ActiveStep = Items[nextActiveStepIndex];
            }
        }
    }
}
