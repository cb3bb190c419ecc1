/*
 * Contract for a dialog window. ShowDialog takes a view model that implements IViewModelClose, and
 * the callback gets that same model back.
 */
using ICU.QAS.ViewModel.BaseViewModel;
using System;
namespace ICU.QAS.View.Dialog
{
    public interface IDialog
    {

        System.Nullable<bool> DialogResult { get; set; }
        event EventHandler Closed;
        void Close();
        void ShowDialog<T>(T dataContext, Action<T> onClosed) where T : IViewModelClose;
        object Content { get; set; }
    }
}
