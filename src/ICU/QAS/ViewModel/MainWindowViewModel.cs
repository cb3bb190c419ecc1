/*
 * Hosts the query tabs. A tree of XML nodes feeds SelectedCommand, and a leaf node's id picks a
 * QueryType name, which names a view model type found by reflection in this assembly. An open tab
 * of that type is reused. Otherwise a new one is created, titled from the node, wired to close
 * through wvm_OnClosing and given this object as its parent. Either way it becomes the current
 * item of the default view over Workspaces. Closing a tab unsubscribes, disposes and removes it.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using System.Reflection;
using System.Diagnostics;
using LK.MVVM.Commands;
using ICU.Models;
using System.Windows.Input;
using System.Xml;
using System.Windows;
using ICU.QAS.ViewModel.BaseViewModel;

namespace ICU.QAS.ViewModel
{
    public class MainWindowViewModel : WindowBaseViewModel
    {
        SDictionRepository _sDicRepository;
        private ICommand m_Command;

        #region 构造函数
        public MainWindowViewModel()
        {
            Title = "查询统计";
        }
        #endregion

        /// <summary>
        /// Built on first read and then reused.
        /// </summary>
        private DelegateCommand<object> m_SelectedCommand = null;
        public DelegateCommand<object> SelectedCommand
        {
            get
            {
                if (m_SelectedCommand == null)
                    m_SelectedCommand = new DelegateCommand<object>(SelectedCommandExecute, SelectedCommandCanExecute);
                return m_SelectedCommand;
            }
        }

        private ObservableCollection<WorkspaceViewModel> _workspaces = new ObservableCollection<WorkspaceViewModel>();
        public ObservableCollection<WorkspaceViewModel> Workspaces
        {
            get { return _workspaces; }
        }

        /// <summary>
        /// Maps node ids to type name stems; the full name is formed by appending "ViewModel" and
        /// prefixing the namespace.
        /// </summary>
        private enum QueryType : byte
        {
            RoomBrowse =13,             
            ICUNursingQuery=36,
            Kpi=37,                           
            WorkLength = 16,             
            OvertimeLength = 18,
            DepFirstSurgery = 1,
            RoomFirstSurgery = 2,
            ASA = 4,
            DepSurgery = 5,
            Medicine = 7,
            Drug = 8,
            Blood = 9,
            BloodTrans = 11,
            BloodUsed = 12,
            IntraoperativeEvents = 19,
            DrugClass = 20,
            AMethodClass = 21,
            DepartAMethodClass = 22,
            DoctorAMethodClass = 23,
            DrugProgram = 24,
            PipeAssess = 25,
            PipeRegister = 26,
            DrugRecovery = 27,
            PreoperativeReg = 28,
            WorkPoints = 29,
            SurgeryLevel = 30,
            AnesEffect = 31,
            SurgeryEvent = 32,
            ZRICU = 33,
            DCCG = 34,
            PunctureQuery = 35
        };

        private void SelectedCommandExecute(object obj)
        {
            XmlNode item = obj as XmlNode;
            // Nodes with children act as groups and do nothing; only leaves open a tab.
            if (item != null && !item.HasChildNodes)
            {
                Assembly assem = typeof(MainWindowViewModel).Assembly;
                // For example, id "37" casts to Kpi, giving "ICU.QAS.ViewModel.KpiViewModel". An
                // id missing from the enum, such as "99", stays "99" and finds no type.
                string typename = ((QueryType)Convert.ToByte(item.Attributes["id"].Value)).ToString();
                Type type = assem.GetType("ICU.QAS.ViewModel." + typename + "ViewModel");//获取视图名 
                if (type == null) return;
                // Matches the exact runtime type, so each type has at most one open tab.
                WorkspaceViewModel workspace = Workspaces.FirstOrDefault(parm => type.Equals(parm.GetType()));
                if (workspace == null)
                {
                    //创建对象
                    workspace = Activator.CreateInstance(type) as WorkspaceViewModel;
                    workspace.Title = item.Attributes["name"].Value;
                    workspace.OnClosing += wvm_OnClosing;
                    _workspaces.Add(workspace);

                    //设置其父对象
                    workspace.SetParent(this);
                }
                Debug.Assert(Workspaces.Contains(workspace));
                // Moving the current item selects this tab in any selector bound to Workspaces
                // that follows the current item.
                ICollectionView view = CollectionViewSource.GetDefaultView(Workspaces);
                if (view != null)
                    view.MoveCurrentTo(workspace);
            }
            return;
        }

        private bool SelectedCommandCanExecute(object obj)
        {
            // Any non-null parameter enables the command; the node and type checks happen in
            // SelectedCommandExecute.
            return obj != null;
        }

        /// <summary>
        /// 子窗口关闭事件处理方法
        /// </summary>
        /// <param name="viewModel">子窗口关闭实体</param>
        void wvm_OnClosing(object obj)
        {
            WorkspaceViewModel viewModel = obj as WorkspaceViewModel;
            if (viewModel != null)
            {
                // Unsubscribing first means a second close raised by the same object reaches no
                // handler here.
                viewModel.OnClosing -= wvm_OnClosing;
                viewModel.Dispose();
                _workspaces.Remove(viewModel);
            }
        }

        private void SetActiveWorkspace(WorkspaceViewModel workspace)
        {
            Debug.Assert(Workspaces.Contains(workspace));
            ICollectionView view = CollectionViewSource.GetDefaultView(Workspaces);
            if (view != null)
                view.MoveCurrentTo(workspace);
        }
    }
}
