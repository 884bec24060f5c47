/*
 * Shows a message over an element through its AdornerLayer, then fades it out and removes it. Show
 * either adopts a FrameworkElement message directly or wraps any other value in a ContentPresenter
 * that uses the supplied template. Repeat calls while loaded only swap the presenter's content and
 * restart the fade. A single Storyboard animates Opacity after Duration and detaches the adorner
 * when it completes. Unloading drops both the child and the Storyboard, so the next Show rebuilds
 * them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace DevComponents.WPF.Controls
{
    public class MessageAdorner : Adorner
    {
        #region Private Implementation...
        private Storyboard _Storyboard;
        private readonly DataTemplate _MessageTemplate;
        #endregion
        
        public MessageAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            Duration = TimeSpan.FromSeconds(4.5);
            // Not hit-testable, so clicks pass through to the adorned element underneath.
            IsHitTestVisible = false;
            
            Unloaded += (a, b) =>
            {
                RemoveLogicalChild(VisualChild);
                VisualChild = null;
                if (_Storyboard != null)
                {
                    _Storyboard.Remove();
                    _Storyboard = null;
                }

            };
        }

        public MessageAdorner(UIElement adornedElement, DataTemplate messageTemplate)
            : this(adornedElement)
        {
            _MessageTemplate = messageTemplate;
        }

        public virtual Point Offset { get; set; }

        public TimeSpan Duration { get; set; }

        protected FrameworkElement VisualChild { get; set; }

        public void Show(object message)
        {
            if (!IsLoaded)
            {
                AdornerLayer layer = AdornerLayer.GetAdornerLayer((Visual)AdornedElement);
                // Without an adorner layer above the element, the message is dropped and no fade
                // starts.
                if (layer == null)
                    return;
                FrameworkElement element = message as FrameworkElement;
                if (element == null)
                {
                    element = new ContentPresenter
                    {
                        ContentTemplate = _MessageTemplate,
                        Content = message
                    };
                    // Only a wrapping presenter is registered as a logical child. A
                    // FrameworkElement message is used as given.
                    AddLogicalChild(element);
                }
                VisualChild = element;
                layer.Add(this);
            }
            else
            {
                ContentPresenter presenter = VisualChild as ContentPresenter;
                if (presenter != null)
                {
                    presenter.Content = message;
                }
            }

            if (_Storyboard == null)
            {
                _Storyboard = CreateAnimation();
                // The Completed handler is attached once, when the Storyboard is created, so
                // repeat calls do not stack Detach handlers.
                _Storyboard.Completed += (a, b) => Detach();
            }
            else
            {
                // Stopping before Begin restarts the delay, so each message gets the full Duration
                // again.
                _Storyboard.Stop();
            }
            _Storyboard.Begin();
        }

        public virtual void Detach()
        {
            AdornerLayer layer = AdornerLayer.GetAdornerLayer((Visual)AdornedElement);
            if (layer != null)
            {
                layer.Remove(this);
            }
        }

        /// <summary>
        /// Fades Opacity from 1 to 0 over 0.35 s, starting after Duration. With the default 4.5 s,
        /// the message is gone about 4.85 s after Show. FillBehavior.Stop drops the animated value
        /// when the fade ends, and by then Completed has detached the adorner.
        /// </summary>
        protected virtual Storyboard CreateAnimation()
        {
            DoubleAnimation doubleAnimation = new DoubleAnimation(1, 0, new Duration(TimeSpan.FromSeconds(0.35)))
            {
                BeginTime = Duration
            };
            Storyboard.SetTarget(doubleAnimation, this);
            Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath("Opacity"));
            return new Storyboard
            {
                FillBehavior = FillBehavior.Stop,
                Children = { doubleAnimation }
            };
        }

        /// <summary>
        /// Shifts a proposed offset so the message stays inside the window's first UIElement
        /// descendant. Example: if the offset lands at x 350 in that content, the message is 100
        /// wide and the content is 400 wide, then x moves left by 350+100-400+2 = 52. On vertical
        /// overflow, the message is moved above the element by its height plus 2.
        /// </summary>
        protected virtual Point EnsureWithinWindowBounds(UIElement element, Point proposedOffset)
        {
            Window window = Window.GetWindow(element);
            if (window == null)
                return proposedOffset;
            UIElement windowContent = window.GetFirstDescendent<UIElement>();
            if (windowContent == null)
                return proposedOffset;
            double x = proposedOffset.X;
            double y = proposedOffset.Y;
            Point relativePoint = element.TranslatePoint(proposedOffset, windowContent);
            if (relativePoint.X + VisualChild.RenderSize.Width > windowContent.RenderSize.Width)
            {
                x = proposedOffset.X - (relativePoint.X + VisualChild.RenderSize.Width - windowContent.RenderSize.Width + 2);
            }
            if (relativePoint.Y + VisualChild.RenderSize.Height > windowContent.RenderSize.Height)
            {
                y = -VisualChild.RenderSize.Height - 2;
            }
            return new Point(x, y);
        }

        protected override Visual GetVisualChild(int index)
        {
            return VisualChild;
        }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }
        protected override Size MeasureOverride(Size constraint)
        {
            VisualChild.Measure(constraint);
            return VisualChild.DesiredSize;
        }
        protected override Size ArrangeOverride(Size finalSize)
        {
            VisualChild.Arrange(new Rect(finalSize));
            return finalSize;
        }
        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            // The Offset translation follows the base transform, so it moves the message relative
            // to the adorned element's position.
            GeneralTransformGroup group = new GeneralTransformGroup
            {
                Children = { base.GetDesiredTransform(transform), new TranslateTransform(Offset.X, Offset.Y) }
            };
            return group;
        }
    }
}
