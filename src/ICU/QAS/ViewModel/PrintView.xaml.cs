/*
 * PrintView is a window that only loads its XAML, and PrintViewModel exposes a Document object for
 * it. PrintViewModel meets the Dispose that IViewModelClose requires through the public Dispose
 * inherited from ViewModelBase.
 */
using System.Windows;
using ICU.QAS.ViewModel.BaseViewModel;
namespace ICU.QAS.ViewModel
{
    /// <summary>
    /// Interaction logic for PrintView.xaml
    /// </summary>
    public partial class PrintView : Window
    {
        public PrintView()
        {
         
            InitializeComponent();          
        }
    }

    public class PrintViewModel : ViewModelBase, IViewModelClose
    {
        private object m_Document;
        public object Document
        {
            get { return m_Document; }
            set
            {
                // Compares references, so setting the same object again raises nothing.
                if (m_Document != value)
                {
                    m_Document = value;
                    RaisePropertyChanged("Document");
                }
            }
        }

        #region IViewModelClose 成员
        public event System.Action<object> OnClosing;
        public event System.EventHandler<ViewModelEventArgs> OnClosed;
        #endregion
    }
}
