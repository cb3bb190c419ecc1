/*
 * A base class for view models that raise PropertyChanged by name so that bound views refresh.
 */
using System.ComponentModel;

namespace ICU.QAS.ViewModel.BaseViewModel
{
    /// <summary>
    /// 属性变更通知
    /// </summary>
    public abstract class NotificationObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
