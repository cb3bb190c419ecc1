namespace ICU.QAS.View
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    public partial class KpiView : UserControl
    {
        public KpiView()
        {
            // Loads the view's markup; named elements exist only afterwards.
            InitializeComponent();
        }
    }
}
