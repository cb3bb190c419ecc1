using System.Windows;

namespace ICU.Nursing
{
    /// <summary>
    /// 选择项目窗口: OK closes it with DialogResult true, Cancel with false
    /// </summary>
    public partial class ucAddItemView : Window
    {
        public ucAddItemView()
        {
            InitializeComponent();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
