/*
 * Shows a view model in an Xceed ChildWindow exported as IDialog and reports back through a
 * callback. ShowDialog sets the view model as DataContext and makes the window modal. When both
 * arguments are non-null, it links two handlers: the view model's OnClosed copies its DialogResult
 * onto the window and closes it, and the window's Closed then unsubscribes both and passes the
 * view model to onClosed. The explicit IDialog members forward to the ChildWindow's own Closed,
 * DialogResult and Close.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.Toolkit;
using ICU.QAS.ViewModel.BaseViewModel;
using System.ComponentModel.Composition;

namespace ICU.QAS.View.Dialog
{
    [Export(typeof(IDialog))]
    public class Dialog : ChildWindow, IDialog
    {
        public void ShowDialog<T>(T dataContext, Action<T> onClosed) where T : IViewModelClose
        {
            // Both handlers start as null so that each lambda can refer to itself and to the other
            // when it unsubscribes.
            EventHandler onDialogClosedHandler = null;
            EventHandler<ViewModelEventArgs> onViewClosedHandler = null;
            if (dataContext != null && onClosed != null)
            {
                onDialogClosedHandler = (s, a) =>
                {
                    // However the dialog was closed, both handlers are unsubscribed first, so a
                    // reused dialog or view model never fires an earlier callback again.
                    this.Closed -= onDialogClosedHandler;
                    dataContext.OnClosed -= onViewClosedHandler;
                    onClosed(dataContext);
                };
                onViewClosedHandler = (s, a) =>
                {
                    dataContext.OnClosed -= onViewClosedHandler;
                    // The result is copied before Close, so it is already set when the Closed
                    // handler runs the callback.
                    this.DialogResult = a.DialogResult;
                    Close();
                };
                this.Closed += onDialogClosedHandler;
                dataContext.OnClosed += onViewClosedHandler;
            }
            DataContext = dataContext;
            IsModal = true;
            Show();
        }

        #region IDialog 成员

        event EventHandler IDialog.Closed
        {
            add { base.Closed += value; }
            remove { this.Closed -= value; }
        }

        bool? IDialog.DialogResult
        {
            get
            {
                return base.DialogResult;
            }
            set
            {
                base.DialogResult = value;
            }
        }

        void IDialog.Close()
        {
            base.Close();
        }
        #endregion
    }
}
