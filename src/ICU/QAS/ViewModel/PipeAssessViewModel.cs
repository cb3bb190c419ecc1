/*
 * Workspace tab that holds only a SelectedType value, raising a change notification when a
 * different number is set; all other behaviour comes from WorkspaceViewModel.
 */
using ICU.QAS.Common;
using ICU.Models.QAS;
using ICU.QAS.ViewModel.BaseViewModel;

namespace ICU.QAS.ViewModel
{
    //留置针评分中的数据统计
    class PipeAssessViewModel : WorkspaceViewModel
    {
        #region 属性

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
        #endregion
    }
}
