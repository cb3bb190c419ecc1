/*
 * Backs a paged KPI query tab that works like the nursing query. Filter properties are bound from
 * the view, a command parameter is routed through OnCommandExecute to query, export or print, and
 * errors arrive as "Oracle" messages. Results go to ListData and their total to TotalCount for
 * paging with CurrentPage and PageSize. It has fewer filters than the nursing query: no record
 * index, department, ward, cost or surgery name. It also keeps a LoadBed instance in Com, which it
 * announces through an event of its own rather than the inherited notification.
 */
using System.Collections.Generic;
using GalaSoft.MvvmLight.Messaging;
using ICU.Models;
using ICU.Models.QAS;
using ICU.Nursing;
using System;
using ICU.QAS.Common;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.ComponentModel;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using ICU.QAS.ViewModel.BaseViewModel;

namespace ICU.QAS.ViewModel
{
    public class KpiViewModel : WorkspaceViewModel
    {
        #region PropertyChangedEventHandler
        /// <summary>
        /// A PropertyChanged event declared on this class. Only Com raises it; every other property
        /// notifies through the inherited RaisePropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot turn the call into a null dereference.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }
        /// <summary>
        /// Created together with the view model, so Com is non-null until something assigns null to
        /// it.
        /// </summary>
        private ICU.QAS.Common.LoadBed com = new ICU.QAS.Common.LoadBed();
        public ICU.QAS.Common.LoadBed Com
        {
            get { return com; }
            // Raises on every assignment, with no equality check.
            set
            {
                com = value;
                this.OnPropertyChanged("Com");
               
            }
        }

        #endregion

        #region 属性


        private List<SDiction> _listbedInfo;
        /// <summary>
        /// 科室病区ST
        /// </summary>
        public List<SDiction> ListbedInfo
        {
            get { return _listbedInfo; }
            // Notifies even when the same list is assigned again.
            set
            {
                _listbedInfo = value;
                RaisePropertyChanged("ListbedInfo");
            }
        }

        private int _selectedType;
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
        /// Starts true, so the first query is bounded by BeginTime and EndTime.
        /// </summary>
        private bool _isChecked = true;
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked != value)
                {
                    _isChecked = value;
                    RaisePropertyChanged("IsChecked");
                }
            }
        }


        private DateTime _beginTime;
        public DateTime BeginTime
        {
            get { return _beginTime; }
            set
            {
                if (_beginTime != value)
                {
                    _beginTime = value;
                    RaisePropertyChanged("BeginTime");
                }
            }
        }

        private DateTime _endTime;
        public DateTime EndTime
        {
            get { return _endTime; }
            set
            {
                if (_endTime != value)
                {
                    _endTime = value;
                    RaisePropertyChanged("EndTime");
                }
            }
        }


        //住院号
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

        //病人姓名
        private string _pname;
        public string PName
        {
            get { return _pname; }
            set
            {
                if (_pname != value)
                {
                    _pname = value;
                    RaisePropertyChanged("PName");
                }
            }
        }

        private List<KpiModel> _listData;
        public List<KpiModel> ListData
        {
            get { return _listData; }
            // Reference check: a new list notifies, but edits to the current list do not.
            set
            {
                if (_listData != value)
                {
                    _listData = value;
                    RaisePropertyChanged("ListData");
                }
            }
        }

        /// <summary>
        /// Sent to the repository as 1 when true and 0 when false.
        /// </summary>
        private bool _isExpanded;
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                if (_isExpanded != value)
                {
                    _isExpanded = value;
                    RaisePropertyChanged("IsExpanded");
                }
            }
        }

        //是否查看异常转科
        private bool _isOutICU;
        /// <summary>
        /// Also converted to 1 or 0 before the query.
        /// </summary>
        public bool IsOutICU
        {
            get { return _isOutICU; }
            set
            {
                if (_isOutICU != value)
                {
                    _isOutICU = value;
                    RaisePropertyChanged("IsOutICU");
                }
            }
        }

        /// <summary>
        /// 床号
        /// </summary>
        private string _bedcode;
        public string BedCode
        {
            get { return _bedcode; }
            set
            {
                if (_bedcode != value)
                {
                    _bedcode = value;
                    RaisePropertyChanged("BedCode");
                }
            }
        }


        /// <summary>
        /// 性别
        /// </summary>
        private string _xingBie;
        public string XingBie
        {
            get { return _xingBie; }
            set
            {
                if (_xingBie != value)
                {
                    _xingBie = value;
                    RaisePropertyChanged("XingBie");
                }
            }
        }


        /// <summary>
        /// 年龄1
        /// </summary>
        private string _nianLing1;
        /// <summary>
        /// Both age bounds stay text and are handed to the repository as entered.
        /// </summary>
        public string NianLing1
        {
            get { return _nianLing1; }
            set
            {
                if (_nianLing1 != value)
                {
                    _nianLing1 = value;
                    RaisePropertyChanged("NianLing1");
                }
            }
        }


        /// <summary>
        /// 年龄2
        /// </summary>
        private string _nianLing2;
        public string NianLing2
        {
            get { return _nianLing2; }
            set
            {
                if (_nianLing2 != value)
                {
                    _nianLing2 = value;
                    RaisePropertyChanged("NianLing2");
                }
            }
        }


        /// <summary>
        /// 医生
        /// </summary>
        private string _yS;
        public string YS
        {
            get { return _yS; }
            set
            {
                if (_yS != value)
                {
                    _yS = value;
                    RaisePropertyChanged("YS");
                }
            }
        }

        /// <summary>
        /// 护士
        /// </summary>
        private string _hS;
        public string HS
        {
            get { return _hS; }
            set
            {
                if (_hS != value)
                {
                    _hS = value;
                    RaisePropertyChanged("HS");
                }
            }
        }


        /// <summary>
        /// 诊断
        /// </summary>
        private string _zd;
        public string Zd
        {
            get { return _zd; }
            set
            {
                if (_zd != value)
                {
                    _zd = value;
                    RaisePropertyChanged("Zd");
                }
            }
        }
        #endregion

        #region 构造函数
        public KpiViewModel()
        {
            // Local-clock defaults run from one month back to now; the unchecked query ends at
            // server time instead.
            BeginTime = DateTime.Now.AddMonths(-1);
            EndTime = DateTime.Now;
            // Listens for string messages with the token "Oracle", on which the repositories send
            // their errors, and shows each message received until the tab is disposed.
            Messenger.Default.Register<string>(this, "Oracle", msg =>
            {
                if (!string.IsNullOrEmpty(msg))
                {
                    MessageBox.Show(msg, "异常", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            });
        }
        #endregion

        #region 事件响应

        protected override void OnCommandExecute(object obj)
        {
            // The parameter may be a number or a numeric string. It becomes a 16-bit integer cast
            // to ICommandType, and non-numeric text throws a FormatException.
            ICommandType type = (ICommandType)Convert.ToInt16(obj);
            switch (type)
            {
                case ICommandType.Query:
                    // Filled with the total row count by the repository's out parameter.
                    long ltc = 0;
                    // Unchecked means there is in practice no lower bound: default(DateTime) is 1
                    // January 0001, and the end is the server's current time.
                    if (!IsChecked)
                    {
                        // Positional arguments: the dates, ZhuyuanID, PName and the out-of-ICU
                        // flag, then bed, sex, both ages, doctor, nurse and diagnosis, then the
                        // expanded flag and the page position and size.
                        List<KpiModel> list = QASRepository.GetKpiQueryListData(default(DateTime), ReportRepository.GetServerTime(), ZhuyuanID, PName,IsOutICU ? 1 : 0, BedCode, XingBie, NianLing1, NianLing2, YS, HS, Zd, IsExpanded ? 1 : 0, CurrentPage, PageSize, out ltc);
                        // A null result keeps the previous page on screen, and its TotalCount with it.
                        if (list != null)
                        {
                            ListData = list;
                            TotalCount = ltc;
                        }
                        
                    }
                    else
                    {
                        // Checked: the user's BeginTime and EndTime are sent as they are.
                        List<KpiModel> list = QASRepository.GetKpiQueryListData(BeginTime, EndTime, ZhuyuanID, PName, IsOutICU ? 1 : 0, BedCode, XingBie, NianLing1, NianLing2, YS, HS, Zd, IsExpanded ? 1 : 0, CurrentPage, PageSize, out ltc);
                        if (list != null)
                        {
                            ListData = list;
                            TotalCount = ltc;
                        }
                    }       
                    break;
                case ICommandType.ExportExcel:
                    // Exports the first grid registered in DataGrids, or null when there is none.
                    ExportHelper.Export(DataGrids.Values.FirstOrDefault());
                    break;
                case ICommandType.Print:
                    // Prints the same first grid as the export.
                    Print(DataGrids.Values.FirstOrDefault());
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        ///text添加事件 
        /// </summary>
        /// <param name="obj"></param>
        public void ChooseItems(string tablename, object obj)
        {
            // obj must be a TextBox, or txt is null and reading Text throws.
            TextBox txt = obj as TextBox;
            string str = txt.Text;
            string[] strList;
            // Each comma-separated entry becomes one preselected item. For example, "x" gives
            // ["x"] and an empty box gives [""].
            strList = str.Split(',');
            ucAddItemViewModel itemViewModel = new ucAddItemViewModel(tablename, strList);
            ucAddItemView itemView = new ucAddItemView() { DataContext = itemViewModel };
            itemView.ShowDialog();
            // Only a true DialogResult copies the chosen Name back; false or null keep the old
            // text.
            if (itemView.DialogResult == true)
            {
                txt.Text = itemViewModel.Name;
            }
        }
        /// <summary>
        /// 父窗口关闭事件处理方法
        /// </summary>
        /// <param name="sender">父窗口</param>
        protected override void OnParentClosing(object sender)
        {
            // The base closing logic runs before StopThread.
            base.OnParentClosing(sender);
            StopThread();
        }
        #endregion

        #region 方法
        private void StopThread()
        {
            
        }
        #endregion
    }
}
