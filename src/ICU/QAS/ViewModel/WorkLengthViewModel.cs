/*
 * Backs a tab that lists work-length records. A command parameter routed through OnCommandExecute
 * either queries QASRepository by patient name and bed code, or exports or prints the grid keyed
 * by SelectedType. Unlike the paged query tabs, it fetches all rows at once, shows errors returned
 * through an out string, and sets TotalCount to 0 after each query. WorkListData is never null
 * when read, because its getter creates an empty list on demand.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Windows;
using ICU.Models;
using ICU.Models.QAS;
using ICU.QAS.Common;
using ICU.QAS.ViewModel.BaseViewModel;

namespace ICU.QAS.ViewModel
{
    public class WorkLengthViewModel:WorkspaceViewModel
    {
        #region 属性

        private int _selectedType;
        /// <summary>
        /// 类型
        /// </summary>
        public int SelectedType
        {
            get { return _selectedType; }
            set
            {
                if (_selectedType != value)
                {
                    _selectedType = value;
                    RaisePropertyChanged("SelectedType");
                }
            }
        }
      
        /// <summary>
        /// Read only through WorkListData, which fills it in lazily.
        /// </summary>
        private List<WorkLengthModel> _workListData;
       
        /// <summary>
        /// One of the two filters the query sends, together with Bed_Code; the fields from
        /// INTO_ICU_TIME through Invalidity are not passed to it.
        /// </summary>
        private string _p_name;
        public string P_Name
        {
            get { return _p_name; }
            set
            {
                if (_p_name != value)
                {
                    _p_name = value;
                    RaisePropertyChanged("P_Name");
                }
            }
        }
        private DateTime _into_icu_time;
        public DateTime INTO_ICU_TIME
        {
            get { return _into_icu_time; }
            set
            {
                if (_into_icu_time != value)
                {
                    _into_icu_time = value;
                    RaisePropertyChanged("INTO_ICU_TIME");
                }
            }
        }
        private string _bed_code;
        public string Bed_Code
        {
            get { return _bed_code; }
            set
            {
                if (_bed_code != value)
                {
                    _bed_code = value;
                    RaisePropertyChanged("Bed_Code");
                }
            }
        }
        private string _o_pdiagnosis;
        public string O_Pdiagnosis
        {
            get { return _o_pdiagnosis; }
            set
            {
                if (_o_pdiagnosis != value)
                {
                    _o_pdiagnosis = value;
                    RaisePropertyChanged("O_Pdiagnosis");
                }
            }
        }

        private string _p_sex;
        public string P_Sex
        {
            get { return _p_sex; }
            set
            {
                if (_p_sex != value)
                {
                    _p_sex = value;
                    RaisePropertyChanged("P_Sex");
                }
            }
        }

        private decimal _p_age;
        public decimal P_Age
        {
            get { return _p_age; }
            set
            {
                if (_p_age != value)
                {
                    _p_age = value;
                    RaisePropertyChanged("P_Age");
                }
            }
        }

        private string _zhuyuanid;
        public string ZhuyuanID
        {
            get { return _zhuyuanid; }
            set
            {
                if (_zhuyuanid != value)
                {
                    _zhuyuanid = value;
                    RaisePropertyChanged("ZhuyuanID");
                }
            }
        }

        private DateTime _instarttime;
        public DateTime Instarttime
        {
            get { return _instarttime; }
            set
            {
                if (_instarttime != value)
                {
                    _instarttime = value;
                    RaisePropertyChanged("Instarttime");
                }
            }
        }

        private DateTime _inendtime;
        public DateTime Inendtime
        {
            get { return _inendtime; }
            set
            {
                if (_inendtime != value)
                {
                    _inendtime = value;
                    RaisePropertyChanged("Inendtime");
                }
            }
        }

        private decimal  _invalidity;
        public decimal Invalidity
        {
            get { return _invalidity; }
            set
            {
                if (_invalidity != value)
                {
                    _invalidity = value;
                    RaisePropertyChanged("Invalidity");
                }
            }
        }

        public List<WorkLengthModel> WorkListData
        {
            get
            {
                // The empty list created here is stored without a change notification, so bindings
                // see it only as the first value they read.
                if (_workListData == null)
                    _workListData = new List<WorkLengthModel>();
                return _workListData;
            }
            set
            {
                // Reference check: a new list notifies, but editing the current one does not.
                if (_workListData != value)
                {
                    _workListData = value;
                    RaisePropertyChanged("WorkListData");
                }
            }
        }
        #endregion

        #region 命令 事件
        protected override void OnCommandExecute(object obj)
        {
            // A numeric parameter becomes a 16-bit integer cast to ICommandType; non-numeric text
            // throws a FormatException.
            ICommandType type = (ICommandType)Convert.ToInt16(obj);
            switch (type)
            {
                case ICommandType.Query:
                    string msg = string.Empty;
                    // An error comes back in msg and is shown; paging is not used here.
                    List<WorkLengthModel> list = QASRepository.GetWorkLengthListData(P_Name, Bed_Code, out msg);
                    if (!string.IsNullOrEmpty(msg))
                        MessageBox.Show(msg, "异常", MessageBoxButton.OK, MessageBoxImage.Hand);

                    // A null list keeps the rows already shown.
                    if (list != null)
                        WorkListData = list;
                    // Set on every query, even when the list is null, so TotalCount reads 0 after
                    // each query whatever the row count.
                    TotalCount = 0;

                    break;
                case ICommandType.ExportExcel:
                    // The grid is looked up by SelectedType as text, for example "0".
                    if(DataGrids.ContainsKey(SelectedType.ToString()))
                        ExportHelper.Export(DataGrids[SelectedType.ToString()]);
                    break;
                case ICommandType.Print:
                    // Printing uses the same key as export and does nothing when no grid is
                    // registered under it; for example, SelectedType 1 needs a grid stored as "1".
                    if (DataGrids.ContainsKey(SelectedType.ToString()))
                        Print(DataGrids[SelectedType.ToString()]);
                    break;
                default:
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Empty override: closing the parent runs no code for this tab, and the base handler does
        /// not run either.
        /// </summary>
        protected override void OnParentClosing(object sender)
        {

        }
    }
}
