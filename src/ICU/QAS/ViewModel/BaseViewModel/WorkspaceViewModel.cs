/*
 * Base class for workspace view models: it composes MEF imports from the concrete subclass's
 * assembly, exposes bindable commands whose handlers subclasses override, keeps paging counters,
 * and turns a visual into an XPS fixed document for the print dialog. The two routed commands are
 * static and bound at class level on FrameworkElement when first read, so any element whose
 * DataContext is a WorkspaceViewModel sends them to that instance; the other commands are
 * per-instance DelegateCommands created on first read. Views register their data grids by Tag
 * through GetInstanceCommand into DataGrids. Closing is signalled through OnClosing and OnClosed,
 * and a parent's closing is passed on to children attached with SetParent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using ICU.QAS.Common;
using ICU.QAS.View.Dialog;
using LK.MVVM.Commands;
using ICU.Models;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition;
using Xceed.Wpf.Toolkit.Primitives;
using Xceed.Wpf.Toolkit;

namespace ICU.QAS.ViewModel.BaseViewModel
{
    public abstract class WorkspaceViewModel : ViewModelBase, IViewModelClose
    {
        #region IViewModelClose Members

        /// <summary>
        /// Backing fields for ClosingCommand and ClosedCommand, created on the first read of those
        /// properties.
        /// </summary>
        private System.Windows.Input.ICommand m_ClosingCommand;
        private System.Windows.Input.ICommand m_ClosedCommand;
        /// <summary>
        /// Raised with this view model as its argument, both by ClosingCommand and by
        /// OnParentClosing, so children attached through SetParent hear it too.
        /// </summary>
        public event Action<object> OnClosing;

        /// <summary>
        /// Raised by ClosedCommand with a ViewModelEventArgs chosen from the command's CloseType
        /// parameter.
        /// </summary>
        public event EventHandler<ViewModelEventArgs> OnClosed;

        #endregion

        /// <summary>
        /// 窗口标题
        /// </summary>
        public virtual String Title { get; set; }

        /// <summary>
        /// 数据集合
        /// </summary>
        private Dictionary<object, FrameworkElement> m_DataGrids = new Dictionary<object, FrameworkElement>();
        /// <summary>
        /// Maps each registered element's Tag text to that element, filled by
        /// OnGetInstanceCommandExecute; assigning the property swaps the whole map, so earlier
        /// registrations are dropped.
        /// </summary>
        public Dictionary<object, FrameworkElement> DataGrids
        {
            get => this.m_DataGrids;
            set => this.m_DataGrids = value;
        }

        //打印视图模型
        public PrintViewModel PrintVM { get; set; }

        //打印对话框
        [Import]
        public IDialog PrintDialog { get; set; }

        private const String m_sWndContainerName = "wcWndContainer";

        //弹出框容器
        private WindowContainer m_DialgWndContainer = null;
        /// <summary>
        /// Created on first read and kept for the view model's lifetime; the constructor places the
        /// imported print dialog in it. The modal brush is black at alpha 128 of 255, about half
        /// opaque.
        /// </summary>
        public WindowContainer DialgWndContainer
        {
            get
            {
                if (this.m_DialgWndContainer == null)
                {
                    //弹出框容器
                    this.m_DialgWndContainer = new WindowContainer()
                    {
                        Name = m_sWndContainerName,
                        ModalBackgroundBrush = new SolidColorBrush(Color.FromArgb(128, 0x00, 0x00, 0x00))
                    };
                }
                return this.m_DialgWndContainer;
            }
        }

        /// <summary>
        /// 获取实例命令
        /// </summary>
        private static ICommand m_GetInstanceCommand = null;
        /// <summary>
        /// The backing field is static, so every workspace returns the same command object.
        /// </summary>
        public ICommand GetInstanceCommand
        {
            get
            {
                if (m_GetInstanceCommand == null)
                {
                    // One RoutedCommand for all workspaces. Its class binding covers every
                    // FrameworkElement in the process and lasts for its lifetime, so it holds no
                    // workspace: it hands the call to the element's DataContext.
                    m_GetInstanceCommand = new RoutedCommand("GetInstanceCommand", typeof(FrameworkElement));
                    CommandManager.RegisterClassCommandBinding(typeof(FrameworkElement),
                                                               new CommandBinding(m_GetInstanceCommand,
                                                                                  (s, e) => ((s as FrameworkElement)?.DataContext as WorkspaceViewModel)?.OnGetInstanceCommandExecute(s, e)));
                }
                return m_GetInstanceCommand;
            }
        }

        /// <summary>
        /// 绑定命令
        /// </summary>
        private ICommand m_Command = null;
        /// <summary>
        /// Created once per instance; executing it calls OnCommandExecute, which does nothing
        /// unless a subclass overrides it.
        /// </summary>
        public ICommand Command
        {
            get
            {
                if (this.m_Command == null)
                    this.m_Command = new DelegateCommand<object>(OnCommandExecute);
                return this.m_Command;
            }
        }

        /// <summary>
        /// 绑定消息命令
        /// </summary>
        private ICommand m_MessageCommand = null;
        /// <summary>
        /// Same per-instance lazy pattern, forwarding to MessageCommandExecute.
        /// </summary>
        public ICommand MessageCommand
        {
            get
            {
                if (this.m_MessageCommand == null)
                    this.m_MessageCommand = new DelegateCommand<object>(MessageCommandExecute);
                return this.m_MessageCommand;
            }
        }

        /// <summary>
        /// 绑定路由命令
        /// </summary>
        private static ICommand m_RoutedCommand = null;
        public ICommand RoutedCommand
        {
            get
            {
                if (m_RoutedCommand == null)
                {
                    // Same pattern as GetInstanceCommand: one command and one process-wide class
                    // binding, on first read, handed to the element's DataContext.
                    m_RoutedCommand = new RoutedCommand("RoutedCommand", typeof(FrameworkElement));
                    CommandManager.RegisterClassCommandBinding(typeof(FrameworkElement),
                                                               new CommandBinding(m_RoutedCommand,
                                                                                  (s, e) => ((s as FrameworkElement)?.DataContext as WorkspaceViewModel)?.OnRoutedCommandExecute(s, e)));
                }
                return m_RoutedCommand;
            }
        }

        /// <summary>
        /// The command's parameter is ignored; OnClosing subscribers are given this view model
        /// instead.
        /// </summary>
        public ICommand ClosingCommand
        {
            get
            {
                if (this.m_ClosingCommand == null)
                    this.m_ClosingCommand = new DelegateCommand<object>(
                        param => this.OnClosingCommandExecute(param)
                    );
                return this.m_ClosingCommand;
            }
        }

        /// <summary>
        /// The parameter must be a CloseType, because OnClosedCommandExecute unboxes it directly.
        /// </summary>
        public ICommand ClosedCommand
        {
            get
            {
                if (this.m_ClosedCommand == null)
                    this.m_ClosedCommand = new DelegateCommand<object>(
                        param => this.OnClosedCommandExecute(param)
                    );
                return this.m_ClosedCommand;
            }
        }

        /// <summary>
        /// 总数
        /// </summary>
        private long m_lTotalCount = 0;
        /// <summary>
        /// Each set raises PropertyChanged even when the value is unchanged; CurrentPage behaves
        /// the same way and starts at 1.
        /// </summary>
        public long TotalCount
        {
            get => this.m_lTotalCount;
            set
            {
                this.m_lTotalCount = value;
                RaisePropertyChanged("TotalCount");
            }
        }

        /// <summary>
        /// 页面大小
        /// </summary>
        private long m_lPageSize = 2000;
        public long PageSize
        {
            get => this.m_lPageSize;
            set
            {
                this.m_lPageSize = 2000;
                RaisePropertyChanged("PageSize");
            }
        }

        /// <summary>
        /// 当前页面
        /// </summary>
        private long m_lCurrentPage = 1;
        public long CurrentPage
        {
            get => this.m_lCurrentPage;
            set
            {
                this.m_lCurrentPage = value;
                RaisePropertyChanged("CurrentPage");
            }
        }

        /// <summary>
        /// InitCatalog must run before PrintDialog is read, because the import is only filled in by
        /// composition. The imported dialog must be a FrameworkElement to be sized and added to the
        /// container.
        /// </summary>
        public WorkspaceViewModel()
        {
            InitCatalog(this.GetType());

            if (this.PrintDialog != null)
            {
                var dlg = this.PrintDialog as FrameworkElement;
                dlg.MinWidth = 800;
                dlg.MinHeight = 600;

                this.DialgWndContainer.Children.Add(dlg);
            }

            // Print reuses this one PrintViewModel for every print from this workspace.
            this.PrintVM = new PrintViewModel();
        }

        /// <summary>
        /// Each call builds a new container over the assembly of the runtime type, so a subclass in
        /// another assembly gets its imports from that assembly, not from this one. The container
        /// is not kept after this object is composed.
        /// </summary>
        private void InitCatalog(Type type)
        {
            var catalog = new AggregateCatalog();
            catalog.Catalogs.Add(new AssemblyCatalog(type.Assembly));

            var container = new CompositionContainer(catalog);
            AttributedModelServices.ComposeParts(container, this);
        }

        #region 命令处理方法

        /// <summary>
        /// 获取实例命令
        /// </summary>
        protected virtual void OnGetInstanceCommandExecute(object sender, ExecutedRoutedEventArgs args)
        {
            var element = sender as FrameworkElement;
            if (element != null)
            {
                // The routed command's parameter must be an EventCommandParameter whose Parameter
                // converts to a 16-bit number naming an InstanceType; with any other parameter
                // type the as-cast yields null and reading Parameter throws.
                InstanceType nType = (InstanceType)Convert.ToInt16((args.Parameter as EventCommandParameter<Object, RoutedEventArgs>).Parameter);
                switch (nType)
                {
                    // Only DataGrid registrations are stored and other types are ignored; elements
                    // without a Tag all share one key.
                    case InstanceType.DataGrid:
                        // The element registered last for a Tag replaces the one before it.
                        this.m_DataGrids[element.Tag?.ToString() ?? ""] = element;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Hook for subclasses; the base version does nothing, as do MessageCommandExecute and
        /// OnRoutedCommandExecute below.
        /// </summary>
        protected virtual void OnCommandExecute(Object obj)
        {

        }

        protected virtual void MessageCommandExecute(Object obj)
        {
        }

        protected virtual void OnRoutedCommandExecute(Object sender, ExecutedRoutedEventArgs e)
        {
        }

        #endregion

        private void OnClosingCommandExecute(object obj)
        {
            if (OnClosing != null)
                OnClosing(this);
        }

        private void OnClosedCommandExecute(object obj)
        {
            if (OnClosed != null)
            {
                ViewModelEventArgs args = null;
                // Unboxing throws if the parameter is null or not a CloseType. Unknown gives
                // arguments built with no result, Cancel gives false and OK gives true; any other
                // value reaches OnClosed with null arguments.
                CloseType closeType = (CloseType)obj;
                switch (closeType)
                {
                    case CloseType.Unknown:
                        args = new ViewModelEventArgs();
                        break;
                    case CloseType.Cancel:
                        args = new ViewModelEventArgs(false);
                        break;

                    case CloseType.OK:
                        args = new ViewModelEventArgs(true);
                        break;
                }
                OnClosed(this, args);
            }
        }

        /// <summary>
        /// Each call adds another handler and nothing detaches it, so attaching to the same parent
        /// twice makes one parent closing raise this OnClosing twice.
        /// </summary>
        public void SetParent(IViewModelClose parent)
        {
            if (parent != null)
                parent.OnClosing += OnParentClosing;
        }

        /// <summary>
        /// Passes the parent's closing on as this view model's own, so a chain of SetParent links
        /// carries the closing down the whole chain.
        /// </summary>
        protected virtual void OnParentClosing(object sender)
        {
            if (OnClosing != null)
                OnClosing(this);
        }

        /// <summary>
        /// 关闭时注销消息: a closed tab no longer receives the messages it registered for
        /// </summary>
        protected override void OnDispose()
        {
            Messenger.Default.Unregister(this);
        }

        /// <summary>
        /// 打印: shows the element as a fixed document in the print dialog. Null prints nothing.
        /// </summary>
        protected void Print(FrameworkElement element)
        {
            // Without an imported dialog nothing is printed either.
            if (element == null || this.PrintDialog == null)
                return;
            this.PrintVM.Document = GetDocument(element);
            // Each print gets its own new PrintView instance as the dialog's content.
            this.PrintDialog.Content = new View.PrintView();
            // Clearing Document in the callback drops the view model's reference to the document
            // before the package behind it is closed and removed.
            this.PrintDialog.ShowDialog(this.PrintVM, vm =>
            {
                vm.Document = null;
                // Once the viewer has closed, nothing reads the document's package any more.
                PackageStore.GetPackage(m_DocumentUri)?.Close();
                PackageStore.RemovePackage(m_DocumentUri);
            });
        }

        /// <summary>
        /// The pack URI under which GetDocument registered its last package
        /// </summary>
        private Uri m_DocumentUri;

        /// <summary>
        ///  转换成固定文档格式
        /// </summary>
        /// <param name="visual"></param>
        public FixedDocumentSequence GetDocument(Visual visual)
        {
            FixedDocumentSequence document = null;
            // The visual is rendered into an XPS package held in memory and read back as a
            // FixedDocumentSequence, so nothing is written to disk.
            MemoryStream ms = new MemoryStream();
            Package package = Package.Open(ms, FileMode.Create, FileAccess.ReadWrite);

            // The URI is built from the current time, so calls made close enough together produce
            // the same URI; removing any package already under it keeps AddPackage from throwing
            // on that duplicate.
            Uri uri = new Uri("pack://" + DateTime.Now.ToString("yyyyMMddHHmmssms") + ".xps");
            PackageStore.RemovePackage(uri);
            // Registering the package under the pack URI lets the returned document reach its
            // parts through PackageStore; Print removes the registration once its dialog callback
            // runs.
            PackageStore.AddPackage(uri, package);
            // Only the latest URI is kept, so Print's callback releases the package from the most
            // recent call.
            m_DocumentUri = uri;
            XpsDocument xpsDocument = new XpsDocument(package, CompressionOption.Fast, uri.AbsoluteUri);
            XpsDocumentWriter xpsDocumentWriter = XpsDocument.CreateXpsDocumentWriter(xpsDocument);

            // Write captures the visual as it looks at this moment; later changes to the element
            // do not appear in the returned document.
            xpsDocumentWriter.Write(visual);
            document = xpsDocument.GetFixedDocumentSequence();
            xpsDocument.Close();
            return document;
        }
    }
}
