using System.Windows;

namespace ICU.QAS.Custom.Controls
{
    /// <summary>
    /// 一个view和viewmodel的关系: the template that shows a view model's view
    /// </summary>
    public class ViewRelationShip : DataTemplate
    {
    }
}
