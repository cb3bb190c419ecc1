/*
 * Code-behind for the ZRICUView user control; its constructor only loads the XAML.
 */
namespace ICU.QAS.View
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    public partial class ZRICUView : UserControl
    {
        public ZRICUView()
        {
            InitializeComponent();
        }
    }
}
