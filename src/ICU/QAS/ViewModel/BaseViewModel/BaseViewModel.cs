/*
 * Base types for the view models: a markup extension that gathers view/view-model pairs into one
 * collection, an abstract disposable base that checks property names in debug builds, close-event
 * arguments, a close contract, and a window view model whose ClosingCommand raises OnClosing.
 * Window and workspace view models derive from these. A host that subscribes to OnClosing gets the
 * closing object as the event argument, so it can dispose and remove it.
 */
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Input;
using LK.MVVM.Commands;
using System;
using System.Windows.Data;
using System.Windows.Markup;
using ICU.Models.QAS;
using System.Collections.ObjectModel;
using ICU.QAS.Custom.Controls;
namespace ICU.QAS.ViewModel.BaseViewModel
{

    /// <summary>
    /// 存储view和viewmodel的关系
    /// </summary>
    [ContentProperty("DataTemplate")]
    [MarkupExtensionReturnType(typeof(ObservableCollection<ViewRelationShip>))]
    public class ViewModelViewRelationShips : MarkupExtension
    {
        public ViewModelViewRelationShips()
        {
        }

        public ViewModelViewRelationShips(ViewRelationShip viewRelationShip)
        {
            DataTemplate = viewRelationShip;
        }

        public ObservableCollection<ViewRelationShip> ViewRelationShips { get; set; }

        public ViewRelationShip DataTemplate { get; set; }

        /// <summary>
        /// Each call appends DataTemplate to the same collection and creates the collection on
        /// first use. Two calls with one template therefore leave it in the list twice, and a null
        /// template is added as a null entry.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            ViewRelationShips = ViewRelationShips ?? new ObservableCollection<ViewRelationShip>();
            ViewRelationShips.Add(DataTemplate);
            return ViewRelationShips;
        }
    }

    #region ViewModelBase

    /// <summary>
    /// 所有ViewModel继承它
    /// </summary>
    public abstract class ViewModelBase : NotificationObject, IDisposable
    {
        /// <summary>
        /// The setter is private and there is no override here, so this stays false and a bad name
        /// reaches Debug.Fail rather than an exception.
        /// </summary>
        protected virtual bool ThrowOnInvalidPropertyName { get; private set; }

        /// <summary>
        /// Because of the Conditional attribute, calls to this method are dropped from builds
        /// without the DEBUG symbol, so no check runs there.
        /// </summary>
        [Conditional("DEBUG"), DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
            // Verify that the property name matches a real,  
            // public, instance property on this object.
            if (TypeDescriptor.GetProperties(this)[propertyName] == null)
            {
                string msg = "Invalid property name: " + propertyName;
                if (this.ThrowOnInvalidPropertyName)
                    throw new Exception(msg);
                else
                    Debug.Fail(msg);
            }
        }

        /// <summary>
        /// Writes the type name and hash code to debug output when the collector finalizes the
        /// object, which shows whether instances are being released.
        /// </summary>
        ~ViewModelBase()
        {
            string msg = string.Format("{0} ({1}) Finalized", this.GetType().Name, this.GetHashCode());
            Debug.WriteLine(msg);
        }

        #region IDisposable 成员
        /// <summary>
        /// Only forwards to OnDispose, which subclasses override to release their own resources;
        /// the base version does nothing.
        /// </summary>
        public void Dispose()
        {
            OnDispose();
        }
        protected virtual void OnDispose()
        {
        }
        #endregion
    }
    #endregion

    #region ViewModelEventArgs
    /// <summary>
    /// 子窗口关闭事件参数
    /// </summary>
    public class ViewModelEventArgs : EventArgs
    {
        /// <summary>
        /// 对话框结果
        /// </summary>
        public bool? DialogResult { get; protected set; }

        public ViewModelEventArgs() { }

        public ViewModelEventArgs(bool? dialogResult)
        {
            DialogResult = dialogResult;
        }
    }
    #endregion

    #region IWindowViewModel
    /// <summary>
    /// ViewModel基接口
    /// </summary>
    public interface IViewModelClose
    {
        /// <summary>
        /// ViewModel关闭前触发事件
        /// </summary>
        event Action<object> OnClosing;

        /// <summary>
        /// ViewModel关闭后触发事件
        /// </summary>
        event EventHandler<ViewModelEventArgs> OnClosed;

        void Dispose();
    }
    #endregion

    #region WindowBaseViewModel
    /// <summary>
    /// Window Binding ViewModel
    /// </summary>
    public class WindowBaseViewModel : ViewModelBase, IViewModelClose
    {
        public event Action<object> OnClosing;
        public event EventHandler<ViewModelEventArgs> OnClosed;
        /// <summary>
        /// 控制关闭
        /// </summary>
        private DelegateCommand<object> m_ClosingCommand;
        /// <summary>
        /// 窗口标题
        /// </summary>
        public virtual string Title { get; protected set; }
        #region 成员属性

        #region ICommand
        /// <summary>
        /// The command is created on first read and then reused, so every binding gets the same
        /// instance.
        /// </summary>
        public ICommand ClosingCommand
        {
            get
            {
                if (m_ClosingCommand == null)
                    m_ClosingCommand = new DelegateCommand<object>(execute => ExecuteClosing(), canExecute => CanExecuteClosing());

                return m_ClosingCommand;
            }
        }
        #endregion 
        #endregion

        #region 成员方法

        #region 实现接口方法
        /// <summary>
        /// Passes this view model as the argument, which lets one handler serve many windows.
        /// </summary>
        private void ExecuteClosing()
        {
            if (OnClosing != null)
                OnClosing(this);
        }

        /// <summary>
        /// Always returns true, so the close command is never disabled.
        /// </summary>
        private bool CanExecuteClosing()
        {
            return true;
        }
        #endregion
        #endregion
    }
    #endregion
}
