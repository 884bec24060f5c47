/*
 * Builds rounded-rectangle outlines into a WPF StreamGeometryContext, optionally with a triangular
 * callout pointer on one side, and supplies small floating-point and rectangle helpers for drawing
 * code. CreateCornerRadiusGeometry and CreateCallout follow the same steps. They place the eight
 * points where straight edges meet the corner arcs in rect-local coordinates, pull overlapping
 * points on an edge to a proportional meeting point, and translate by the rect's origin. They then
 * trace one filled, closed figure clockwise from the end of the top-left arc. IsZero decides
 * whether a corner gets an arc at all, AreClose backs IsUniform, and the Deflate overloads shrink
 * a rect by corner radii or by a thickness.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Holds no state; every method works only on its arguments, and since Rect is a struct,
    /// changes made to a rect parameter never reach the caller.
    /// </summary>
    internal static class DrawingHelpers
    {
        /// <summary>
        /// Appends one figure to ctx without opening or closing the context itself. Each descriptor
        /// value is the length a curve takes along one edge: LeftTop runs along the top edge from
        /// the left, and TopLeft runs down the left edge from the top. This lets a corner be
        /// elliptical.
        /// </summary>
        public static void CreateCornerRadiusGeometry(StreamGeometryContext ctx, Rect rect, CornerRadiusDescriptor raidusDescriptor)
        {
            // calculates adjusted corner radius values according to exceeding corners
            Point pLeftTop = new Point(raidusDescriptor.LeftTop, 0);
            // Points start relative to (0,0) so the overlap checks below can compare against plain
            // width and height; the rect origin is added afterwards.
            Point pRightTop = new Point(rect.Width - raidusDescriptor.RightTop, 0);
            Point pTopRight = new Point(rect.Width, raidusDescriptor.TopRight);
            Point pBottomRight = new Point(rect.Width, rect.Height - raidusDescriptor.BottomRight);
            Point pRightBottom = new Point(rect.Width - raidusDescriptor.RightBottom, rect.Height);
            Point pLeftBottom = new Point(raidusDescriptor.LeftBottom, rect.Height);
            Point pBottomLeft = new Point(0, rect.Height - raidusDescriptor.BottomLeft);
            Point pTopLeft = new Point(0, raidusDescriptor.TopLeft);

            // border radius exceeds border width
            if (pLeftTop.X > pRightTop.X)
            {
                // Example: width 100, LeftTop 80, RightTop 40 gives 80 > 60, so both points move
                // to 80/120*100 ≈ 66.7 and the top edge has no straight segment left.
                double x = (raidusDescriptor.LeftTop / (raidusDescriptor.LeftTop + raidusDescriptor.RightTop)) * rect.Width;
                pLeftTop.X = x;
                pRightTop.X = x;
            }

            // Same proportional split on the right edge, measured down from the top using
            // TopRight's share of the two radii.
            if (pTopRight.Y > pBottomRight.Y)
            {
                double y = (raidusDescriptor.TopRight / (raidusDescriptor.TopRight + raidusDescriptor.BottomRight)) * rect.Height;
                pTopRight.Y = y;
                pBottomRight.Y = y;
            }

            // The bottom edge is traced right to left, so overlap shows as pRightBottom lying left
            // of pLeftBottom; the meeting point is still measured from the left using LeftBottom's
            // share.
            if (pRightBottom.X < pLeftBottom.X)
            {
                double x = (raidusDescriptor.LeftBottom / (raidusDescriptor.LeftBottom + raidusDescriptor.RightBottom)) * rect.Width;
                pRightBottom.X = x;
                pLeftBottom.X = x;
            }

            if (pBottomLeft.Y < pTopLeft.Y)
            {
                double y = (raidusDescriptor.TopLeft / (raidusDescriptor.TopLeft + raidusDescriptor.BottomLeft)) * rect.Height;
                pBottomLeft.Y = y;
                pTopLeft.Y = y;
            }

            // offset coordinates
            Vector offset = new Vector(rect.TopLeft.X, rect.TopLeft.Y);
            // Shifting every point by the same vector keeps the shape and only moves it to the
            // rect's position.
            pLeftTop += offset;
            pRightTop += offset;
            pTopRight += offset;
            pBottomRight += offset;
            pRightBottom += offset;
            pLeftBottom += offset;
            pBottomLeft += offset;
            pTopLeft += offset;

            // start corner figure
            ctx.BeginFigure(pLeftTop, true, true);

            //stroke top line
            ctx.LineTo(pRightTop, true, false);

            // top right corner
            double rx = rect.TopRight.X - pRightTop.X;
            // Radii come from the adjusted points, so a corner squeezed by the split above gets a
            // smaller ellipse than the requested radius.
            double ry = pTopRight.Y - rect.TopRight.Y;
            // When both radii are zero the corner is sharp: no arc is added, and the next LineTo
            // starts from the corner point itself.
            if (false == IsZero(rx) || false == IsZero(ry))
                ctx.ArcTo(pTopRight, new Size(rx, ry), 0, false, SweepDirection.Clockwise, true, false);

            ctx.LineTo(pBottomRight, true, false);

            // bottom right corner
            rx = rect.BottomRight.X - pRightBottom.X;
            ry = rect.BottomRight.Y - pBottomRight.Y;
            if (false == IsZero(rx) || false == IsZero(ry))
                ctx.ArcTo(pRightBottom, new Size(rx, ry), 0, false, SweepDirection.Clockwise, true, false);

            ctx.LineTo(pLeftBottom, true, false);

            //bottom left corner
            rx = pLeftBottom.X - rect.BottomLeft.X;
            ry = rect.BottomLeft.Y - pBottomLeft.Y;
            if (false == IsZero(rx) || false == IsZero(ry))
                ctx.ArcTo(pBottomLeft, new Size(rx, ry), 0, false, SweepDirection.Clockwise, true, false);

            ctx.LineTo(pTopLeft, true, false);

            //top left corner
            rx = pLeftTop.X - rect.TopLeft.X;
            ry = pTopLeft.Y - rect.TopLeft.Y;
            // This last arc ends on the figure's start point; BeginFigure was told to close the
            // figure in any case.
            if (false == IsZero(rx) || false == IsZero(ry))
                ctx.ArcTo(pLeftTop, new Size(rx, ry), 0, false, SweepDirection.Clockwise, true, false);
        }

        /// <summary>
        /// The threshold is ten times the epsilon used in AreClose, so leftovers of subtraction
        /// such as 1e-16 count as zero.
        /// </summary>
        public static bool IsZero(double value)
        {
            return Math.Abs(value) < 2.220446049250313e-15;
        }

        /// <summary>
        /// Compares TopLeft with TopRight, BottomLeft with BottomRight, and TopLeft with
        /// BottomRight, which links all four corners into one group.
        /// </summary>
        public static bool IsUniform(CornerRadius radius)
        {
            return AreClose(radius.TopLeft, radius.TopRight)
                 && AreClose(radius.BottomLeft, radius.BottomRight)
                 && AreClose(radius.TopLeft, radius.BottomRight);
        }

        /// <summary>
        /// Example: 1 and 1 + 1e-15 give eps = 12 * 2.22e-16 ≈ 2.66e-15, and the delta of 1e-15 is
        /// inside it, so they count as close.
        /// </summary>
        public static bool AreClose(double value1, double value2)
        {
            //in case they are Infinities (then epsilon check does not succeed).
            if (value1 == value2)
                return true;

            // This computes (|value1-value2| / (|value1| + |value2| + 10.0)) < DBL_EPSILON
            double eps = (Math.Abs(value1) + Math.Abs(value2) + 10.0) * 2.220446049250313e-16;
            double delta = value1 - value2;
            return (-eps < delta) && (eps > delta);
        }

        /// <summary>
        /// Draws the same outline as CreateCornerRadiusGeometry plus an isosceles triangle with a
        /// base of 2 * calloutSize and a height of calloutSize, centred on the side named by
        /// calloutPosition. The rect is first shrunk on that side so the triangle's tip lands on
        /// the original edge.
        /// </summary>
        public static void CreateCallout(StreamGeometryContext ctx, Rect rect, CornerRadiusDescriptor raidusDescriptor, Dock calloutPosition, double calloutSize)
        {
            // adjust rect size according to callout position and size
            switch (calloutPosition)
            {
                // Bottom and Right only lose size, while Left and Top also move the origin inward
                // so the space is freed on the pointer's side.
                case Dock.Bottom:
                    rect.Height -= calloutSize;
                    break;
                case Dock.Left:
                    rect.X += calloutSize;
                    rect.Width -= calloutSize;
                    break;
                case Dock.Right:
                    rect.Width -= calloutSize;
                    break;
                case Dock.Top:
                    rect.Y += calloutSize;
                    rect.Height -= calloutSize;
                    break;
            }

            // calculates adjusted corner radius values according to exceeding corners
            Point pLeftTop = new Point(raidusDescriptor.LeftTop, 0);
            Point pRightTop = new Point(rect.Width - raidusDescriptor.RightTop, 0);
            Point pTopRight = new Point(rect.Width, raidusDescriptor.TopRight);
            Point pBottomRight = new Point(rect.Width, rect.Height - raidusDescriptor.BottomRight);
            Point pRightBottom = new Point(rect.Width - raidusDescriptor.RightBottom, rect.Height);
            Point pLeftBottom = new Point(raidusDescriptor.LeftBottom, rect.Height);
            Point pBottomLeft = new Point(0, rect.Height - raidusDescriptor.BottomLeft);
            Point pTopLeft = new Point(0, raidusDescriptor.TopLeft);

            // border radius exceeds border width
            if (pLeftTop.X > pRightTop.X)
            {
                double x = (raidusDescriptor.LeftTop / (raidusDescriptor.LeftTop + raidusDescriptor.RightTop)) * rect.Width;
                pLeftTop.X = x;
                pRightTop.X = x;
            }

            if (pTopRight.Y > pBottomRight.Y)
            {
                double y = (raidusDescriptor.TopRight / (raidusDescriptor.TopRight + raidusDescriptor.BottomRight)) * rect.Height;
                pTopRight.Y = y;
                pBottomRight.Y = y;
            }

            if (pRightBottom.X < pLeftBottom.X)
            {
                double x = (raidusDescriptor.LeftBottom / (raidusDescriptor.LeftBottom + raidusDescriptor.RightBottom)) * rect.Width;
                pRightBottom.X = x;
                pLeftBottom.X = x;
            }

            if (pBottomLeft.Y < pTopLeft.Y)
            {
                double y = (raidusDescriptor.TopLeft / (raidusDescriptor.TopLeft + raidusDescriptor.BottomLeft)) * rect.Height;
                pBottomLeft.Y = y;
                pTopLeft.Y = y;
            }

            // offset coordinates
            Vector offset = new Vector(rect.TopLeft.X, rect.TopLeft.Y);
            pLeftTop += offset;
            pRightTop += offset;
            pTopRight += offset;
            pBottomRight += offset;
            pRightBottom += offset;
            pLeftBottom += offset;
            pBottomLeft += offset;
            pTopLeft += offset;

            // start corner figure
            ctx.BeginFigure(pLeftTop, true, true);

            //stroke top line
            if (calloutPosition == Dock.Top)
            {
                // Example: rect (0,0,100,60) with Dock.Top and size 10 becomes Y 10, height 50;
                // the base starts at (100-20)/2 = 40, so the path runs (40,10), (50,0), (60,10).
                double calloutStart = (double)(rect.X + (rect.Width - (calloutSize * 2)) / 2);
                Point calloutBase = new Point(calloutStart, rect.Y);
                ctx.LineTo(calloutBase, true, false);
                // Point.Offset moves calloutBase in place, first to the tip and then to the far
                // end of the base.
                calloutBase.Offset(calloutSize, -calloutSize);
                ctx.LineTo(calloutBase, true, false);
                calloutBase.Offset(calloutSize, calloutSize);
                ctx.LineTo(calloutBase, true, false);
            }

            ctx.LineTo(pRightTop, true, false);

            // top right corner
            double rx = rect.TopRight.X - pRightTop.X;
            double ry = pTopRight.Y - rect.TopRight.Y;
            if (false == IsZero(rx) || false == IsZero(ry))
                ctx.ArcTo(pTopRight, new Size(rx, ry), 0, false, SweepDirection.Clockwise, true, false);

            // right callout
            if (calloutPosition == Dock.Right)
            {
                // The right edge is traced top to bottom, so the upper base end comes first and
                // the tip sits calloutSize past rect.Right, on the original right edge.
                double calloutStart = (rect.Y + (rect.Height - (calloutSize * 2)) / 2);
                Point calloutBase = new Point(rect.Right, calloutStart);
                ctx.LineTo(calloutBase, true, false);
                calloutBase.Offset(calloutSize, calloutSize);
                ctx.LineTo(calloutBase, true, false);
                calloutBase.Offset(-calloutSize, calloutSize);
                ctx.LineTo(calloutBase, true, false);
            }

            ctx.LineTo(pBottomRight, true, false);

            // bottom right corner
            rx = rect.BottomRight.X - pRightBottom.X;
            ry = rect.BottomRight.Y - pBottomRight.Y;
            if (false == IsZero(rx) || false == IsZero(ry))
                ctx.ArcTo(pRightBottom, new Size(rx, ry), 0, false, SweepDirection.Clockwise, true, false);

            if (calloutPosition == Dock.Bottom)
            {
                // bottom callout
                double calloutStart = rect.X + ((rect.Width - (calloutSize * 2)) / 2) + (calloutSize * 2);
                Point calloutBase = new Point(calloutStart, rect.Bottom);
                ctx.LineTo(calloutBase, true, false);
                calloutBase.Offset(-calloutSize, calloutSize);
                ctx.LineTo(calloutBase, true, false);
                calloutBase.Offset(-calloutSize, -calloutSize);
                ctx.LineTo(calloutBase, true, false);
            }

            ctx.LineTo(pLeftBottom, true, false);

            //bottom left corner
            rx = pLeftBottom.X - rect.BottomLeft.X;
            ry = rect.BottomLeft.Y - pBottomLeft.Y;
            if (false == IsZero(rx) || false == IsZero(ry))
                ctx.ArcTo(pBottomLeft, new Size(rx, ry), 0, false, SweepDirection.Clockwise, true, false);

            //stroke left line

            if (calloutPosition == Dock.Left)
            {
                // left callout
                double calloutStart = (rect.Y + (rect.Height - (calloutSize * 2)) / 2) + (calloutSize * 2);
                Point calloutBase = new Point(rect.X, calloutStart);
                ctx.LineTo(calloutBase, true, false);
                calloutBase.Offset(-calloutSize, -calloutSize);
                ctx.LineTo(calloutBase, true, false);
                calloutBase.Offset(calloutSize, -calloutSize);
                ctx.LineTo(calloutBase, true, false);
            }

            ctx.LineTo(pTopLeft, true, false);

            //top left corner
            rx = pLeftTop.X - rect.TopLeft.X;
            ry = pTopLeft.Y - rect.TopLeft.Y;
            if (false == IsZero(rx) || false == IsZero(ry))
                ctx.ArcTo(pLeftTop, new Size(rx, ry), 0, false, SweepDirection.Clockwise, true, false);
        }

        /// <summary>
        /// Each side moves in by a third of the larger radius at its two corners. Example: rect
        /// (0,0,100,50) with TopLeft 9, BottomLeft 3, TopRight 6, BottomRight 0 becomes X 3, width
        /// 95, Y 3, height 46. Unlike the Thickness overload, this one does not clamp width or
        /// height at zero.
        /// </summary>
        public static Rect Deflate(Rect rect, CornerRadius corner)
        {
            rect.X += Math.Max(corner.TopLeft, corner.BottomLeft) / 3;
            rect.Width -= (Math.Max(corner.TopLeft, corner.BottomLeft) / 3);
            rect.Width -= (Math.Max(corner.TopRight, corner.BottomRight) / 3);
            rect.Y += Math.Max(corner.TopLeft, corner.TopRight) / 3;
            rect.Height -= (Math.Max(corner.TopLeft, corner.TopRight) / 3);
            rect.Height -= (Math.Max(corner.BottomLeft, corner.BottomRight) / 3);
            return rect;
        }

        /// <summary>
        /// Moves the left and top edges in by the thickness and clamps size at zero; width 10 minus
        /// margins of 4 and 8 gives 0, not -2.
        /// </summary>
        public static Rect Deflate(Rect r, Thickness thickness)
        {
            return new Rect(r.Left + thickness.Left, r.Top + thickness.Top, Math.Max(0.0, r.Width - thickness.Left - thickness.Right), Math.Max(0.0, r.Height - thickness.Top - thickness.Bottom));
        }
    }
}
