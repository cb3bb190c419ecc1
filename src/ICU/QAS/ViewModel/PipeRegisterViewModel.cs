/*
 * Holds a single SelectedType on top of WorkspaceViewModel, notifying only when the value actually
 * changes; everything else is inherited.
 */
using ICU.QAS.Common;
using ICU.Models.QAS;
using ICU.QAS.ViewModel.BaseViewModel;

namespace ICU.QAS.ViewModel
{
    //留置针护士登记统计

    class PipeRegisterViewModel : WorkspaceViewModel
    {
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
    }
}
