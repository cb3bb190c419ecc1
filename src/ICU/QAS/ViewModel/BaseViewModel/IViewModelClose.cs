using System;

namespace ICU.QAS.ViewModel.BaseViewModel
{
    public interface IViewModelClose
    {
        /// <summary>
        /// OnClosing passes an untyped object, while OnClosed uses EventHandler with
        /// ViewModelEventArgs.
        /// </summary>
        event Action<object> OnClosing;
        event EventHandler<ViewModelEventArgs> OnClosed;
    }
}
