/*
 * Code-behind for a WPF window that only loads its XAML-defined content.
 */
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;

namespace RallaRex.DialogBoxes
{
    /// <summary>
    /// Interaction logic for SpinnerWindow.xaml
    /// </summary>
    public partial class SpinnerWindow : Window
    {
        public SpinnerWindow()
        {
            // Builds the controls declared in the XAML; they are unusable before this call.
            InitializeComponent();
        }
    }
}
