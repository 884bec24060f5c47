using System.Windows;
using System.Windows.Media;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Drawing helpers for controls that render themselves.
    /// </summary>
    internal static class RenderHelpers
    {
        /// <summary>
        /// Draws a border of the given thickness on the inside of the bounds; each side is a filled
        /// band, so sides may differ in thickness.
        /// </summary>
        public static void DrawBorder(DrawingContext dc, Rect bounds, Brush brush, Thickness thickness)
        {
            if (brush == null || bounds.IsEmpty)
                return;
            double w = bounds.Width, h = bounds.Height;
            if (thickness.Left > 0)
                dc.DrawRectangle(brush, null, new Rect(bounds.X, bounds.Y, System.Math.Min(thickness.Left, w), h));
            if (thickness.Right > 0)
                dc.DrawRectangle(brush, null, new Rect(bounds.Right - System.Math.Min(thickness.Right, w), bounds.Y, System.Math.Min(thickness.Right, w), h));
            if (thickness.Top > 0)
                dc.DrawRectangle(brush, null, new Rect(bounds.X, bounds.Y, w, System.Math.Min(thickness.Top, h)));
            if (thickness.Bottom > 0)
                dc.DrawRectangle(brush, null, new Rect(bounds.X, bounds.Bottom - System.Math.Min(thickness.Bottom, h), w, System.Math.Min(thickness.Bottom, h)));
        }
    }
}
