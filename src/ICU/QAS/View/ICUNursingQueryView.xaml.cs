namespace ICU.QAS.View
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    using ICU.QAS.ViewModel;

    public partial class ICUNursingQueryView : UserControl
    {
        public ICUNursingQueryView()
        {
            // Loads the view's markup; named elements exist only after this call.
            InitializeComponent();
        }

        /// <summary>
        /// Opens the item picker for the dictionary named in the box's Tag.
        /// </summary>
        private void Item_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            TextBox txt = (TextBox)sender;
            ((ICUNursingQueryViewModel)DataContext).ChooseItems((string)txt.Tag, txt);
        }
    }
}
