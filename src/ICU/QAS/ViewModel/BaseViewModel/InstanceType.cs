/*
 * Enum with one member, DataGrid, whose value is 0.
 */
namespace ICU.QAS.ViewModel.BaseViewModel
{
    public enum InstanceType
    {
        DataGrid,
    }
}
