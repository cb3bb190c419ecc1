/*
 * Code-behind for the PipeAssessView user control; it only loads its XAML.
 */
namespace ICU.QAS.View
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    public partial class PipeAssessView : UserControl
    {
        public PipeAssessView()
        {
            InitializeComponent();
        }
    }
}
