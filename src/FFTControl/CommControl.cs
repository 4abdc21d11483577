/*
 * The base of the spectrum display's layers: a FrameworkElement with the background brush they
 * paint first, and Redraw to repaint them.
 */
using System.Windows;
using System.Windows.Media;

namespace Lib.Controls.FFTControl
{
    public class CommControl : FrameworkElement
    {
        public static readonly DependencyProperty BackBrushProperty = DependencyProperty.Register(
            "BackBrush", typeof(Brush), typeof(CommControl),
            new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.AffectsRender)
            );

        public Brush BackBrush
        {
            get { return (Brush)GetValue(BackBrushProperty); }
            set { SetValue(BackBrushProperty, value); }
        }

        public void Redraw()
        {
            InvalidateVisual();
        }
    }
}
