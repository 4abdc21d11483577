/*
 * The library's example: a window with a spectrum background and a button whose RelayCommand
 * switches the grid between two colours. The margin leaves room for the labels, which are drawn
 * left of and below the control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Lib.Controls.commom;
using Lib.Controls.FFTControl;

namespace Lib.Controls.Example
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            var spectrum = new FFT_BackText { Width = 783, Height = 360, Margin = new Thickness(30, 10, 20, 20) };
            var button = new Button
            {
                Content = "Change grid colour",
                Command = new RelayCommand(() =>
                    spectrum.GridBrush = spectrum.GridBrush == Brushes.Orange ? Brushes.LightBlue : Brushes.Orange)
            };
            var panel = new DockPanel();
            DockPanel.SetDock(button, Dock.Bottom);
            panel.Children.Add(button);
            panel.Children.Add(spectrum);
            new Application().Run(new Window { Title = "Lib.Controls example", SizeToContent = SizeToContent.WidthAndHeight, Content = panel });
        }
    }
}
