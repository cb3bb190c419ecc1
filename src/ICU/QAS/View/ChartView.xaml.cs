/*
 * Code-behind for the ChartView user control; its constructor only loads the XAML.
 */
namespace ICU.QAS.View
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    public partial class ChartView : UserControl
    {
        public ChartView()
        {
            InitializeComponent();
        }
    }
}
