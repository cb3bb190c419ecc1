/*
 * Code-behind for the main window, an LKWindow that QASPart opens as a modal dialog. It only loads
 * its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using ICU.QAS.ViewModel;
using ICU.QAS.ViewModel.BaseViewModel;

namespace ICU.QAS.View
{
    /// <summary>
    /// Interaction logic for MainWindowView.xaml
    /// </summary>
    public partial class MainWindowView : LK.Windows.LKWindow
    {
        public MainWindowView()
        {
            InitializeComponent();
        }

    }
}
