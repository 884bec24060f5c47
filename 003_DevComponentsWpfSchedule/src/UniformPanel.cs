using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// A layout panel that arranges and sizes its children into equally sized columns and rows in any
    /// available space.
    /// </summary>
    [DesignTimeVisible(false)]
    public class UniformPanel: Panel
    {
        #region ItemSpacing

        /// <summary>
        /// ItemSpacingProperty
        /// </summary>
        public static readonly DependencyProperty ItemSpacingProperty
            = DependencyProperty.Register("ItemSpacing", typeof(double), typeof(UniformPanel), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Gets or sets the space in pixels between HeaderItem and ScheduleItem controls.
        /// </summary>
        public double ItemSpacing
        {
            get { return (double)GetValue(ItemSpacingProperty); }
            set { SetValue(ItemSpacingProperty, value); }
        }
        #endregion

        #region FirstElementExtraWidth

        /// <summary>
        /// FirstElementExtraWidthProperty
        /// </summary>
        public static readonly DependencyProperty FirstElementExtraWidthProperty
            = DependencyProperty.Register("FirstElementExtraWidth", typeof(double), typeof(UniformPanel), new UIPropertyMetadata(0.0));

        /// <summary>
        /// Gets or sets the amount of space adjustment for the first pixel spacing.
        /// </summary>
        public double FirstElementExtraWidth
        {
            get { return (double) GetValue(FirstElementExtraWidthProperty); }
            set { SetValue(FirstElementExtraWidthProperty, value); }
        }
        #endregion

        #region Orientation

        /// <summary>
        /// OrientationProperty
        /// </summary>
        public static readonly DependencyProperty OrientationProperty
            = DependencyProperty.Register("Orientation", typeof(Orientation), typeof(UniformPanel), new FrameworkPropertyMetadata(Orientation.Horizontal, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Gets or sets the split panel orientation.
        /// </summary>
        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }
        #endregion

        #region MeasureOverride

        /// <summary>
        /// Defines the measure override
        /// </summary>
        /// <param name="availableSize">The available size</param>
        /// <returns>The Size</returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            // Only non-collapsed children count. Each share is (size - extra - (count - 1) *
            // spacing) / count.
            UIElementCollection children = this.InternalChildren;
            int childrenCount = 0;

            foreach (UIElement uie in children)
                if (uie.Visibility != Visibility.Collapsed)
                    childrenCount++;

            // With no visible children, the panel defers to the base measure.
            if (childrenCount == 0)
                return base.MeasureOverride(availableSize);

            bool first = true; // first element requires special processing because it might have extra width

            // make a first pass through the items to determine the max height 
            // and max width required if the available size is infinity
            if (availableSize.Width == double.PositiveInfinity || availableSize.Height == double.PositiveInfinity)
            {
                Size maxSizeFromChildren = new Size();

                foreach (UIElement uie in children)
                {
                    if (uie.Visibility != Visibility.Collapsed)
                    {
                        uie.Measure(availableSize);
                        if (this.Orientation == Orientation.Horizontal)
                        {
                            if (availableSize.Width == double.PositiveInfinity)
                                maxSizeFromChildren.Width += uie.DesiredSize.Width + (first == true ? FirstElementExtraWidth : 0);
                            maxSizeFromChildren.Height = Math.Max(maxSizeFromChildren.Height, uie.DesiredSize.Height);
                        }
                        else if (this.Orientation == Orientation.Vertical)
                        {
                            maxSizeFromChildren.Width = Math.Max(maxSizeFromChildren.Width, uie.DesiredSize.Width);
                            if (availableSize.Height == double.PositiveInfinity)
                                maxSizeFromChildren.Height += uie.DesiredSize.Height;
                        }
                        first = false;
                    }
                }

                if (availableSize.Width == double.PositiveInfinity)
                {
                    availableSize.Width = maxSizeFromChildren.Width;
                    if (this.Orientation == Orientation.Horizontal)
                        availableSize.Width += (childrenCount - 1) * this.ItemSpacing;
                }

                // Height is also reduced when the children need less than is offered, so the panel
                // does not claim unused vertical space.
                if (availableSize.Height == double.PositiveInfinity || maxSizeFromChildren.Height < availableSize.Height)
                {
                    availableSize.Height = maxSizeFromChildren.Height;
                    if (this.Orientation == Orientation.Vertical)
                        availableSize.Height += (childrenCount - 1) * this.ItemSpacing;
                }
            }
            else // we have a predefined width/height - first assume 
            {
                // assume everything gets allocated its share of space and see if the panel desires any space 
                // less than its allocation

                Size perChildSize = (this.Orientation == Orientation.Horizontal) ? 
                    new Size(Math.Max(2, (availableSize.Width - FirstElementExtraWidth - (childrenCount - 1) * this.ItemSpacing) / childrenCount), double.PositiveInfinity) :
                    new Size(double.PositiveInfinity, Math.Max(2, (availableSize.Height - (childrenCount - 1) * this.ItemSpacing) / childrenCount));

                double maxNaturalChildSize = 0;

                foreach (UIElement uie in children)
                {
                    if (uie.Visibility != Visibility.Collapsed)
                    {
                        // The first child is measured with the extra width, and the width is
                        // restored afterwards so later children get the plain share.
                        if (first && this.Orientation == Orientation.Horizontal) perChildSize.Width += FirstElementExtraWidth;
                        uie.Measure(perChildSize);
                        // Tracks the largest size across the layout axis. The panel then shrinks
                        // to it rather than filling all the offered cross space.
                        maxNaturalChildSize = Math.Max(maxNaturalChildSize, 
                            (this.Orientation == Orientation.Horizontal) ? uie.DesiredSize.Height : uie.DesiredSize.Width);
						if (first && this.Orientation == Orientation.Horizontal) perChildSize.Width -= FirstElementExtraWidth;
                        first = false;
                    }
                }

                // if we find a child that has a desire to be smaller than our allocations then let us allocate that space
                // to be a bit more fair to other children
                if (maxNaturalChildSize > 0)
                {
                    if (this.Orientation == Orientation.Horizontal)
                    {
                        if (availableSize.Height > maxNaturalChildSize)
                            availableSize.Height = maxNaturalChildSize;
                    }
                    else if (this.Orientation == Orientation.Vertical)
                    {
                        if (availableSize.Width > maxNaturalChildSize)
                            availableSize.Width = maxNaturalChildSize;
                    }
                }
            }

            // Now that we have figured out a good size let us redo all the measures with that size so that the children
            // can really know their size

            Size finalSize = (this.Orientation == Orientation.Horizontal) ? 
                new Size(Math.Max(2, (availableSize.Width - FirstElementExtraWidth - (childrenCount - 1) * this.ItemSpacing) / childrenCount), availableSize.Height) :
                new Size(availableSize.Width, Math.Max(2, (availableSize.Height - (childrenCount - 1) * this.ItemSpacing) / childrenCount));

            first = true;
            foreach (UIElement uie in children)
            {
                if (uie.Visibility != Visibility.Collapsed)
                {
                    if (first && this.Orientation == Orientation.Horizontal) finalSize.Width += FirstElementExtraWidth;
                    uie.Measure(finalSize);
					if (first && this.Orientation == Orientation.Horizontal) finalSize.Width -= FirstElementExtraWidth;
                    first = false;
                }
            }

            // Returns the adjusted available size rather than the children's sizes, so in bounded
            // space the panel wants the full length along its axis.
            return availableSize;
        }
        #endregion

        #region ArrangeOverride

        /// <summary>
        /// Defines the arrange override
        /// </summary>
        /// <param name="finalSize">The final size</param>
        /// <returns>The Size</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            UIElementCollection children = this.InternalChildren;
            int childrenCount = 0;

            foreach (UIElement uie in children)
                if (uie.Visibility != Visibility.Collapsed)
                    childrenCount++;

            if (childrenCount == 0)
                return finalSize;

            // There is no floor of 2 here, unlike in Measure; the share is kept at zero or above when
            // spacing exceeds the final size.
            Size arrangeSize = (this.Orientation == Orientation.Horizontal) ?
                new Size(Math.Max(0, (finalSize.Width - FirstElementExtraWidth - (childrenCount - 1) * this.ItemSpacing) / childrenCount), finalSize.Height) :
                new Size(finalSize.Width, Math.Max(0, (finalSize.Height - (childrenCount - 1) * this.ItemSpacing) / childrenCount));

            bool first = true;
            Rect arrangeRect = new Rect(arrangeSize);

            foreach (UIElement uie in children)
            {
                if (uie.Visibility != Visibility.Collapsed)
                {
                    // The first rect is widened by the extra width before arranging. The next
                    // position is then advanced past that widened width, so later children start
                    // after it.
                    if (first) arrangeRect.Width += FirstElementExtraWidth;
                    uie.Arrange(arrangeRect);
                    if (this.Orientation == Orientation.Horizontal)
                        arrangeRect.X += (arrangeRect.Width + this.ItemSpacing);
                    else
                        arrangeRect.Y += (arrangeRect.Height + this.ItemSpacing);
                    // The width is reset after the first child, so every later child gets the base
                    // share.
                    if (first) arrangeRect.Width = arrangeSize.Width;
                    first = false;
                }
            }

            return finalSize;
        }
        #endregion
    }
}
