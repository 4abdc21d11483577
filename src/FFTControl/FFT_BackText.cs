/*
 * Draws the fixed background of a spectrum display: a filled rectangle, a two-pixel border, five
 * evenly spaced gain lines with a thicker line at the middle value, and vertical lines at
 * log-spaced frequencies. It then adds gain labels left of the control and frequency labels below
 * it. OnRender drives this on every render, calling drawGrid and then drawGridText; both map
 * values to pixels through the same conversion methods, sized by the current ActualWidth and
 * ActualHeight. The label texts are prebuilt FormattedText objects held in two arrays and rebuilt
 * whenever the text brush changes, so rendering only positions them.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Lib.Controls.FFTControl
{
    public class FFT_BackText : CommControl
    {
        public FFT_BackText()
        {
            // Built here because the property-changed callback does not run for the default brush,
            // so without this call the label arrays would hold only nulls when first drawn.
            updateTextBrush();
        }
        #region Text

        private static SolidColorBrush DefaultTextBrush = new SolidColorBrush(Colors.Yellow);
        /// <summary>
        /// Registered under the name TextBrush2, which must match the wrapper property for XAML and
        /// bindings; any change runs OnTextBrushChanged to rebuild the label texts and repaint.
        /// </summary>
        public static readonly DependencyProperty TextBrushProperty = DependencyProperty.Register(
            "TextBrush2", typeof(SolidColorBrush), typeof(FFT_BackText), new PropertyMetadata(DefaultTextBrush, OnTextBrushChanged)
            );

        public SolidColorBrush TextBrush2
        {
            get
            {
                return (SolidColorBrush)GetValue(TextBrushProperty);
            }
            set
            {
                SetValue(TextBrushProperty, value);



            }
        }


        static void OnTextBrushChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            FFT_BackText drawer = dependencyObject as FFT_BackText;

            if (drawer != null)
            {
                // Labels must be rebuilt before the repaint, because each FormattedText keeps the
                // brush it was created with.
                drawer.updateTextBrush();
                drawer.InvalidateVisual();
            }
        }


        private void updateTextBrush()
        {
            // Freezing makes the brush read-only so every label can share it; to change colour,
            // assign a new brush, which goes through the callback again.
            TextBrush2.Freeze();
            // The gainTexts and freqTexts arrays were sized from these same string tables, so
            // indexes line up one to one.
            for (int gg = 0; gg < FFTConstaint.strGridGainTable.Length; gg++)
            {
                gainTexts[gg] = new FormattedText(
              FFTConstaint.strGridGainTable[gg],
              TextCulture,
              FlowDirection.LeftToRight,
              new Typeface("Arial"),
              10,
              TextBrush2);
            }
            for (int ff = 0; ff < FFTConstaint.strGridFreqTable.Length; ff++)
            {
                freqTexts[ff] = new FormattedText(
              FFTConstaint.strGridFreqTable[ff],
              TextCulture,
              FlowDirection.LeftToRight,
              new Typeface("Arial"),
              10,
              TextBrush2);
            }
        }


        /// <summary>
        /// Draws the five gain labels and all frequency labels at the same positions drawGrid uses
        /// for its lines, so both must keep the same formulas. It needs the gain string table to
        /// hold at least five entries and the frequency string table at least as many as
        /// GridFreqTable.
        /// </summary>
        protected void drawGridText(DrawingContext cvs)
        {
            gainStep = 12;
            //Gain text

            for (int i = 0; i < 5; i++)
            {



                // Gives values -24, -12, 0, 12 and 24; with a height of 720 they land at y = 600,
                // 480, 360, 240 and 120.
                gainLineY = logValue_ToFFTScreenY(-36 + gainStep * (i + 1));

                // Shifted up 5 pixels so the 10-point text sits roughly centred on its line; X
                // stays at -22.
                gainTextPoint.Y = gainLineY - 5;



                cvs.DrawText(gainTexts[i], gainTextPoint);
            }


            for (int i = 0; i < FFTConstaint.GridFreqTable.Length; i++)
            {
                double posx = freqToLogPosX(FFTConstaint.GridFreqTable[i]);
                double xx = logPosXToFFTScreenPos(posx);

                freqTextPoint.X = xx - 6;
                // Labels start at the bottom edge, so they are painted below the control's own
                // area.
                freqTextPoint.Y = this.ActualHeight;


                cvs.DrawText(freqTexts[i], freqTextPoint);
            }


        }
        #endregion
        #region   Grid
        /// <summary>
        /// Captured once when the type is first used, so a later culture change does not reach the
        /// labels.
        /// </summary>
        private static readonly CultureInfo TextCulture = CultureInfo.CurrentCulture;

        //Grid
        private double gainStep;
        /// <summary>
        /// An X of -22 puts gain labels outside the left edge; only Y is changed per label.
        /// </summary>
        private Point gainTextPoint = new Point(-22, 0);
        double gainLineY;

        private Point freqTextPoint = new Point();

        private FormattedText[] gainTexts = new FormattedText[FFTConstaint.strGridGainTable.Length];
        private FormattedText[] freqTexts = new FormattedText[FFTConstaint.strGridFreqTable.Length];

        private DrawingVisual boardVisual = new DrawingVisual();
        private DrawingContext boardContext;

        private RenderTargetBitmap bmp;
        private bool FirstRender = true;

        Rect rect;

        #region DependencyProperty

        private static SolidColorBrush DefaultGridHeadBrush = new SolidColorBrush(
    Color.FromRgb(0, 255, 0));

        public SolidColorBrush GridHeaderBrush
        {
            get { return (SolidColorBrush)GetValue(GridHeaderBrushProperty); }
            set { SetValue(GridHeaderBrushProperty, value); }
        }

        public static readonly DependencyProperty GridHeaderBrushProperty = DependencyProperty.Register
            (
              "GridHeaderBrush",
              typeof(SolidColorBrush),
             typeof(FFT_BackText),
              new FrameworkPropertyMetadata(DefaultGridHeadBrush, FrameworkPropertyMetadataOptions.AffectsRender)
            );

        private static SolidColorBrush DefaultGridBrush = Brushes.LightBlue;
        public SolidColorBrush GridBrush
        {
            get { return (SolidColorBrush)GetValue(GridBrushProperty); }
            set { SetValue(GridBrushProperty, value); }
        }

        public static readonly DependencyProperty GridBrushProperty = DependencyProperty.Register
            (
              "GridBrush",
              typeof(SolidColorBrush),
             typeof(FFT_BackText),
              new FrameworkPropertyMetadata(DefaultGridBrush, FrameworkPropertyMetadataOptions.None, onGridBrushChange)
            );

        static void onGridBrushChange(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var drawer = obj as FFT_BackText;
            if (drawer != null)
            {
                drawer.Redraw();
            }

        }

        #endregion

        /// <summary>
        /// Renders background and grid into boardVisual, then copies it into a 96-DPI bitmap the
        /// size of the control, with fractional pixel sizes truncated.
        /// </summary>
        private void GetGridBmp()
        {
            boardContext = boardVisual.RenderOpen();
            rect = new Rect(0, 0, this.ActualWidth, this.ActualHeight);

            boardContext.DrawRectangle(this.BackBrush, null, new Rect(0, 0, this.ActualWidth, this.ActualHeight));
            drawGrid(boardContext);
            boardContext.Close();

            bmp = new RenderTargetBitmap(
                (int)this.ActualWidth,
                (int)this.ActualHeight,
                96,
                96,
                PixelFormats.Pbgra32);
            bmp.Render(boardVisual);
        }

        /// <summary>
        /// Builds all lines in one DrawingGroup and draws it with a single call at the end. Inner
        /// frequency entries also get their label drawn here, directly on cvs before the group, so
        /// the lines paint over any overlap.
        /// </summary>
        protected void drawGrid(DrawingContext cvs)
        {
            /////////////////
            //그리드를 그림//
            /////////////////
            DrawingGroup drawingGroup = new DrawingGroup();
            double width = ActualWidth;
            double height = ActualHeight;

            gainStep = 12;

            //drawgrid

            //Border Pen
            Pen Borderpen = new Pen(GridHeaderBrush, 2);
            Borderpen.Freeze();

            drawingGroup.Children.Add(new GeometryDrawing(null, Borderpen, new LineGeometry(new Point(0, 0), new Point(width, 0))));
            drawingGroup.Children.Add(new GeometryDrawing(null, Borderpen, new LineGeometry(new Point(0, 0), new Point(0, height))));
            drawingGroup.Children.Add(new GeometryDrawing(null, Borderpen, new LineGeometry(new Point(width, 0), new Point(width, height))));
            drawingGroup.Children.Add(new GeometryDrawing(null, Borderpen, new LineGeometry(new Point(0, height), new Point(width, height))));

            Pen pen = new Pen(GridBrush, 1);
            pen.Freeze();

            //가로줄

            for (int i = 0; i < 5; i++)
            {
                gainLineY = logValue_ToFFTScreenY(-36 + gainStep * (i + 1));

                drawingGroup.Children.Add(new GeometryDrawing(null, pen, new LineGeometry(new Point(0, gainLineY), new Point(width, gainLineY))));
            }
            // The middle value 0 is drawn again over its thin line with the 2-pixel border pen as
            // a reference; at height 720 this is y = 360.
            gainLineY = logValue_ToFFTScreenY(-36 + gainStep * 3);
            drawingGroup.Children.Add(new GeometryDrawing(null, Borderpen, new LineGeometry(new Point(0, gainLineY), new Point(width, gainLineY))));



            //세로줄

            for (int i = 1; i < FFTConstaint.GridFreqTable.Length - 1; i++)
            {
                double posx = freqToLogPosX(FFTConstaint.GridFreqTable[i]);
                double xx = logPosXToFFTScreenPos(posx);

                drawingGroup.Children.Add(new GeometryDrawing(null, pen, new LineGeometry(new Point(xx, 0), new Point(xx, height))));

                freqTextPoint.X = xx - 6;
                freqTextPoint.Y = this.ActualHeight;


                cvs.DrawText(freqTexts[i], freqTextPoint);


            }

            cvs.DrawDrawing(drawingGroup);

        }

        /// <summary>
        /// Maps a frequency to a log position where 24000 lands at 1024; for example 1000 gives 3 /
        /// 4.380 * 1024 ≈ 701.3. A frequency of zero gives negative infinity and a negative one
        /// gives NaN.
        /// </summary>
        public static double freqToLogPosX(double freq)
        {

            double maxLog = Math.Log10(24000);
            double logWidth = 1024;

            return Math.Log10(freq) / maxLog * logWidth;
        }

        public double logValue_ToFFTScreenY(double y)
        {



            double height = this.ActualHeight;
            // Maps a span of 72 centred on 0 to the full height, with 36 at the top and -36 at the
            // bottom; values outside that span fall outside the control.
            return height - (height * (y - (-72 / 2)) / 72);
        }
        public double logPosXToFFTScreenPos(double x)
        {
            // Log positions 233 and 1016 map to the left and right edges; for example position
            // 701.3 on a 783-pixel width gives 468.3.
            return this.ActualWidth * (x - 233) / (1016 - 233);
        }
        #endregion

        /// <summary>
        /// Background first, then grid, then labels, so each later layer paints on top; everything
        /// is recomputed from the current size on each render.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
                drawingContext.DrawRectangle(this.BackBrush, null, new Rect(0, 0, this.ActualWidth, this.ActualHeight));

                drawGrid(drawingContext);
                drawGridText(drawingContext);
        }
    }

   
}
