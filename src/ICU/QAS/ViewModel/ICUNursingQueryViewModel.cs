/*
 * Backs a paged ICU nursing record query tab. The view binds filter fields such as dates,
 * identifiers, department, ward, bed, sex, age range, doctor and nurse to the properties here. A
 * command parameter routed to OnCommandExecute then queries through QASRepository, or exports or
 * prints the first registered data grid. Results land in ListData and the row total in TotalCount,
 * which paging uses together with CurrentPage and PageSize. ChooseItems opens a selection dialog
 * that writes the choice back into a text box, and repository errors arrive as "Oracle" messages
 * that are shown in a message box.
 */
using System.Collections.Generic;
using ICU.Models;
using ICU.Models.QAS;
using System;
using GalaSoft.MvvmLight.Messaging;
using ICU.QAS.Common;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using ICU.Nursing;
using ICU.QAS.ViewModel.BaseViewModel;

namespace ICU.QAS.ViewModel
{
    public class ICUNursingQueryViewModel : WorkspaceViewModel
    {
        #region 属性
        /// <summary>
        /// Backing fields for the two dictionary lists; they are set only through the properties
        /// below.
        /// </summary>
        private List<SDiction> listbedInfo;
        private List<SDiction> listxx;

     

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
        /// 科室病区ST
        /// </summary>
        public List<SDiction> ListbedInfo
        {
            get { return listbedInfo; }
            // Unlike most setters here, this one notifies on every assignment, even when the same
            // list is assigned again.
            set
            {
                listbedInfo = value;
                RaisePropertyChanged("ListbedInfo");
            }
        }

        public List<SDiction> Listxx
        {
            get { return listxx; }
            set
            {
                listxx = value;
                RaisePropertyChanged("Listxx");
            }
        }

        /// <summary>
        /// Starts true, so the first query uses the BeginTime–EndTime range that the constructor
        /// sets.
        /// </summary>
        private bool _isChecked = true;
        /// <summary>
        /// 是否为近一个月
        /// </summary>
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
        /// <summary>
        /// 开始时间
        /// </summary>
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
        /// <summary>
        /// 结束时间
        /// </summary>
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
        //主索引号
        private string _careid;
        public string Careid
        {
            get { return _careid; }
            set
            {
                if (_careid != value)
                {
                    _careid = value;
                    RaisePropertyChanged("Careid");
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

        private List<ICUNursingQueryModel> _listData;
        public List<ICUNursingQueryModel> ListData
        {
            get { return _listData; }
            // Compares references, so assigning a new list raises ListData even when the rows are
            // equal. Changing the current list in place raises nothing.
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
        /// Sent to the query as 1 when true and 0 when false.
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
        /// Converted to 1 or 0 before it reaches the repository, in the same way as IsExpanded.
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
        /// 科室
        /// </summary>
        private string _keShi;
        public string KeShi
        {
            get { return _keShi; }
            set
            {
                if (_keShi != value)
                {
                    _keShi = value;
                    RaisePropertyChanged("KeShi");
                }
            }
        }

        /// <summary>
        /// 病区
        /// </summary>
        private string _bingQu;
        public string BingQu
        {
            get { return _bingQu; }
            set
            {
                if (_bingQu != value)
                {
                    _bingQu = value;
                    RaisePropertyChanged("BingQu");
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
        /// Kept as text; both age bounds go to the repository unparsed, NianLing1 before NianLing2.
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
        /// 费用缺项
        /// </summary>
        private string _xx;
        public string XX
        {
            get { return _xx; }
            set
            {
                if (_xx != value)
                {
                    _xx = value;
                    RaisePropertyChanged("XX");
                }
            }
        }
        /// <summary>
        /// 手术名称
        /// </summary>
        private string _ssmc;
        public string Ssmc
        {
            get { return _ssmc; }
            set
            {
                if (_ssmc != value)
                {
                    _ssmc = value;
                    RaisePropertyChanged("Ssmc");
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
        public ICUNursingQueryViewModel()
        {
            // Both defaults come from the local clock, whereas an unchecked query ends at the
            // server's time.
            BeginTime = DateTime.Now.AddMonths(-1);
            EndTime = DateTime.Now;
            // Registers for the token "Oracle" and shows each error message received until the tab
            // is disposed.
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
            // The command parameter is converted to a 16-bit integer and cast to ICommandType, so
            // it may be a number or a numeric string. Non-numeric text makes Convert.ToInt16 throw
            // a FormatException.
            ICommandType type = (ICommandType)Convert.ToInt16(obj);
            switch (type)
            {
                case ICommandType.Query:
                    // Receives the total row count from the repository through the out parameter.
                    long ltc = 0;
                    // With IsChecked off, the start is default(DateTime), which is 1 January 0001,
                    // and the end is the server's current time. BeginTime and EndTime are then
                    // ignored.
                    if (!IsChecked)
                    {
                        // Arguments are positional: the dates and filter strings, then the flags
                        // as 1/0, then CurrentPage and PageSize for the page to fetch.
                        List<ICUNursingQueryModel> list = QASRepository.GetICUNursingMoreQueryListData(default(DateTime), ReportRepository.GetServerTime(), ZhuyuanID, Careid, PName, IsOutICU ? 1 : 0, KeShi, BingQu, BedCode, XingBie, NianLing1, NianLing2, YS, HS, XX, Ssmc, Zd, IsExpanded ? 1 : 0, CurrentPage, PageSize, out ltc);
                        // A null list keeps the old rows, and their TotalCount with them.
                        if (list != null)
                        {
                            ListData = list;
                            TotalCount = ltc;
                        }

                    }
                    else
                    {
                        // With IsChecked on, the user's BeginTime and EndTime bound the query. For
                        // example, the defaults give the month up to the moment the tab was built.
                        List<ICUNursingQueryModel> list = QASRepository.GetICUNursingMoreQueryListData(BeginTime, EndTime, ZhuyuanID, Careid, PName, IsOutICU ? 1 : 0, KeShi, BingQu, BedCode, XingBie, NianLing1, NianLing2, YS, HS, XX, Ssmc, Zd, IsExpanded ? 1 : 0, CurrentPage, PageSize, out ltc);
                        if (list != null)
                        {
                            ListData = list;
                            TotalCount = ltc;
                        }
                    }                  
                    break;
                case ICommandType.ExportExcel:
                    // Uses whichever grid comes first in DataGrids; with none registered,
                    // FirstOrDefault gives null.
                    ExportHelper.Export(DataGrids.Values.FirstOrDefault());
                    break;
                case ICommandType.Print:
                    // Prints the same first grid that the export uses.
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
            // obj must be a TextBox; any other value leaves txt null, and the next line then
            // throws a NullReferenceException.
            TextBox txt = obj as TextBox;
            string str = txt.Text;
            string[] strList;
            // Splits the current text into the entries to preselect. For example, "a,b" gives
            // ["a","b"], and an empty box gives one empty string.
            strList = str.Split(',');
            // tablename is passed through to the dialog's view model unchanged.
            ucAddItemViewModel itemViewModel = new ucAddItemViewModel(tablename, strList);
            ucAddItemView itemView = new ucAddItemView() { DataContext = itemViewModel };
            // ShowDialog blocks until the dialog closes, so the result below is final.
            itemView.ShowDialog();
            // DialogResult is nullable, so a cancel (false) and a close without a result (null)
            // both leave the text unchanged.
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
            // Runs the base closing logic first, then this tab's own StopThread.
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
