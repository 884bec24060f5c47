/*
 * Clips a FrameworkElement to a circle, optionally with a circular hole in the middle, through two
 * attached properties. Setting either property for the first time hooks the element's Loaded and
 * SizeChanged events, so the clip is rebuilt whenever the size changes. Every path ends in
 * SetInnerAndOuterClip, which reuses a GeometryGroup held in element.Clip. That group has two
 * EllipseGeometry children, an outer circle and an inner one. A negative value (the default is -1)
 * means the property is unset and is treated as zero when drawing.
 */
namespace DevComponents.WPF.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Clips elements into a circular shape.
    /// </summary>
    public static class CircularClipBehavior
    {
        #region OuterClipThickness

        /// <summary>
        /// Identifies the <see cref="OuterClipThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty OuterClipThicknessProperty = DependencyProperty.RegisterAttached("OuterClipThickness", typeof(double), typeof(CircularClipBehavior),
            new PropertyMetadata(-1.0, (s, e) =>
                                           {
                                               var element = (FrameworkElement) s;
                                               // The other property being at zero or above means
                                               // handlers were already attached when that one was
                                               // first set.
                                               var innerClipSpecified = GetInnerClipDiameter(s) >= 0;

                                               // Attach our event handling if it hasn't been specified at all.
                                               if ((double) e.OldValue < 0 && !innerClipSpecified)
                                               {
                                                   // Both events are needed: Loaded gives a size on
                                                   // first layout, and SizeChanged keeps the circle
                                                   // matching later resizes.
                                                   element.Loaded += ClipElement_SizeChanged;
                                                   element.SizeChanged += ClipElement_SizeChanged;
                                               }

                                               // Passing e.NewValue directly, not reading it back,
                                               // uses the value that is just being applied.
                                               SetInnerAndOuterClip(element, GetInnerClipDiameter(s), (double) e.NewValue);
                                           }));

        public static double GetOuterClipThickness(DependencyObject obj)
        {
            return (double) obj.GetValue(OuterClipThicknessProperty);
        }

        public static void SetOuterClipThickness(DependencyObject obj, double value)
        {
            obj.SetValue(OuterClipThicknessProperty, value);
        }

        #endregion

        #region InnerClipDiameter

        /// <summary>
        /// Identifies the <see cref="InnerClipDiameter"/>.
        /// </summary>
        public static readonly DependencyProperty InnerClipDiameterProperty = DependencyProperty.RegisterAttached("InnerClipDiameter", typeof(double), typeof(CircularClipBehavior),
            new PropertyMetadata(-1.0, (s, e) =>
                                           {
                                               var element = (FrameworkElement) s;
                                               var outerRingAttached = GetOuterClipThickness(s) >= 0;

                                               // Attach our event handling if it hasn't been specified at all.
                                               if ((double) e.OldValue < 0 && !outerRingAttached)
                                               {
                                                   element.Loaded += ClipElement_SizeChanged;
                                                   element.SizeChanged += ClipElement_SizeChanged;
                                               }

                                               SetInnerAndOuterClip(element, (double)e.NewValue, GetOuterClipThickness(s));
                                           }));

        public static double GetInnerClipDiameter(DependencyObject obj)
        {
            return (double) obj.GetValue(InnerClipDiameterProperty);
        }

        public static void SetInnerClipDiameter(DependencyObject obj, double value)
        {
            obj.SetValue(InnerClipDiameterProperty, value);
        }
        #endregion

        /// <summary>
        /// Shared by Loaded and SizeChanged, hence the plain EventArgs parameter; it re-reads both
        /// attached values from the element.
        /// </summary>
        static void ClipElement_SizeChanged(object sender, EventArgs sizeChangedEventArgs)
        {
            var element = (FrameworkElement) sender;

            SetInnerAndOuterClip(element, GetInnerClipDiameter(element), GetOuterClipThickness(element));
        }

        static void SetInnerAndOuterClip(FrameworkElement element, double innerClipDiameter, double outerClipThickness)
        {
            // Before the first layout RenderSize is zero, so the explicit Width is used instead;
            // that is NaN when Width is unset.
            double width = element.RenderSize.Width > 0 ? element.RenderSize.Width : element.Width;

            // Sizes of 1 or less, or NaN, leave the clip untouched until a later Loaded or
            // SizeChanged supplies a real size.
            if (width <= 1 || Double.IsNaN(width)) return;

            double height = element.RenderSize.Height > 0 ? element.RenderSize.Height : element.Height;

            if (height <= 1 || Double.IsNaN(height)) return;

            var clipGroup = element.Clip as GeometryGroup;
            if (clipGroup == null)
            {
                // A new GeometryGroup uses the EvenOdd fill rule, so where the inner ellipse
                // overlaps the outer one it is cut out, leaving a ring.
                element.Clip = clipGroup = new GeometryGroup();
            }

            // A freshly created group has no children, so the two ellipses are added here: index 0
            // is the outer circle and index 1 the inner one.
            if(clipGroup.Children.Count != 2)
            {
                clipGroup.Children.Add(new EllipseGeometry());
                clipGroup.Children.Add(new EllipseGeometry());
            }

            var circularParent = (EllipseGeometry)clipGroup.Children[0];
            var innerRing = (EllipseGeometry)clipGroup.Children[1];

            // Outer ring
            if (outerClipThickness < 0) outerClipThickness = 0;
            // For example, a 100 by 80 element with a thickness of 5 gets radii 45 and 35, centred
            // at (50, 40).
            circularParent.RadiusX = width / 2 - outerClipThickness;
            circularParent.RadiusY = height / 2 - outerClipThickness;
            circularParent.Center = new Point(width / 2, height / 2);

            // Inner ring
            if (innerClipDiameter < 0) innerClipDiameter = 0;

            // An inner diameter of 20 gives radius 10 on both axes; an unset diameter gives zero
            // radius and so no hole.
            innerRing.RadiusX = innerClipDiameter / 2;
            innerRing.RadiusY = innerClipDiameter / 2;
            innerRing.Center = circularParent.Center;
        }
    }
}
