// Small stand-in written for this project for the OxyPlot.Wpf library's PlotView:
// shows the OxyPlot.Core PlotModel set in Model, drawn to a bitmap by OxyPlot.SkiaSharp at the view's size.
using System.IO;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using OxyPlot.SkiaSharp;

[assembly: XmlnsDefinition("http://oxyplot.org/wpf", "OxyPlot.Wpf")]

namespace OxyPlot.Wpf
{
    public class PlotView : FrameworkElement
    {
        public static readonly DependencyProperty ModelProperty = DependencyProperty.Register("Model", typeof(PlotModel), typeof(PlotView),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public PlotModel Model { get { return (PlotModel)GetValue(ModelProperty); } set { SetValue(ModelProperty, value); } }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            InvalidateVisual();
        }

        /// <summary>
        /// This redraws only when Model or the size changes, not when the model calls
        /// InvalidatePlot as in OxyPlot.Wpf.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            DpiScale dpi = VisualTreeHelper.GetDpi(this);
            int width = (int)(ActualWidth * dpi.DpiScaleX), height = (int)(ActualHeight * dpi.DpiScaleY);
            if (Model == null || width < 1 || height < 1)
                return;
            using (MemoryStream png = new MemoryStream())
            {
                new PngExporter { Width = width, Height = height, Dpi = (float)dpi.PixelsPerInchX }.Export(Model, png);
                png.Position = 0;
                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.StreamSource = png;
                bitmap.EndInit();
                drawingContext.DrawImage(bitmap, new Rect(0, 0, ActualWidth, ActualHeight));
            }
        }
    }
}
