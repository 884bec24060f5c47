/*
 * Derives the eight radii used to draw one outline of a rounded border. Each CornerRadius corner
 * becomes two values, each adjusted by half the thickness of one of the two borders that meet at
 * that corner. For the outer outline half the border is added, and for the inner outline it is
 * subtracted.
 */
using System;
using System.Windows;

namespace DevComponents.WpfSchedule
{
    #region CornerRadiusDescriptor

    internal struct CornerRadiusDescriptor
    {
        internal double LeftTop;
        internal double TopLeft;
        internal double TopRight;
        internal double RightTop;
        internal double RightBottom;
        internal double BottomRight;
        internal double BottomLeft;
        internal double LeftBottom;

        internal CornerRadiusDescriptor(CornerRadius radius, Thickness borders, bool outer)
        {
            double left = .5 * borders.Left;
            double top = .5 * borders.Top;
            double right = .5 * borders.Right;
            double bottom = .5 * borders.Bottom;
            
            // Outer: a corner with zero radius stays zero on both sides, so square corners stay
            // square; otherwise half the border is added. Radius 4 with left border 2 and top
            // border 6 gives LeftTop 5 and TopLeft 7.
            if (outer)
            {
                if (DrawingHelpers.IsZero(radius.TopLeft))
                {
                    this.LeftTop = this.TopLeft = 0;
                }
                else
                {
                    this.LeftTop = radius.TopLeft + left;
                    this.TopLeft = radius.TopLeft + top;
                }

                if (DrawingHelpers.IsZero(radius.TopRight))
                {
                    this.TopRight = this.RightTop = 0;
                }
                else
                {
                    this.TopRight = radius.TopRight + top;
                    this.RightTop = radius.TopRight + right;
                }

                if (DrawingHelpers.IsZero(radius.BottomRight))
                {
                    this.RightBottom = this.BottomRight = 0;
                }
                else
                {
                    this.RightBottom = radius.BottomRight + right;
                    this.BottomRight = radius.BottomRight + bottom;
                }

                if (DrawingHelpers.IsZero(radius.BottomLeft))
                {
                    this.BottomLeft = this.LeftBottom = 0;
                }
                else
                {
                    this.BottomLeft = radius.BottomLeft + bottom;
                    this.LeftBottom = radius.BottomLeft + left;
                }
            }
            else
            {
                // Inner: half the border is subtracted and clamped at 0. The same radius 4 with
                // borders 2 and 6 gives LeftTop 3 and TopLeft 1; a radius of 2 with a top border
                // of 6 would give -1, clamped to 0.
                this.LeftTop = Math.Max(0, radius.TopLeft - left);
                this.TopLeft = Math.Max(0, radius.TopLeft - top);
                this.TopRight = Math.Max(0, radius.TopRight - top);
                this.RightTop = Math.Max(0, radius.TopRight - right);
                this.RightBottom = Math.Max(0, radius.BottomRight - right);
                this.BottomRight = Math.Max(0, radius.BottomRight - bottom);
                this.BottomLeft = Math.Max(0, radius.BottomLeft - bottom);
                this.LeftBottom = Math.Max(0, radius.BottomLeft - left);
            }
        }
    }

    #endregion
}
