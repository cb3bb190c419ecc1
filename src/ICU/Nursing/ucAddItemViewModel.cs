using System.Collections.Generic;
using System.Linq;
using ICU.Models;

namespace ICU.Nursing
{
    /// <summary>
    /// 选择项目: one dictionary's entries, each with a tick
    /// </summary>
    public class ucAddItemViewModel
    {
        /// <param name="dicType">字典类型</param>
        /// <param name="names">已选名称, ticked from the start</param>
        public ucAddItemViewModel(string dicType, string[] names)
        {
            Items = new SDictionRepository().LoadBedList(dicType)
                .Select(d => new ucAddItem { Diction = d, IsChecked = names.Contains(d.Name) })
                .ToList();
        }

        public List<ucAddItem> Items { get; private set; }

        /// <summary>
        /// 已选名称, joined by commas
        /// </summary>
        public string Name
        {
            get { return string.Join(",", Items.Where(i => i.IsChecked).Select(i => i.Diction.Name)); }
        }
    }

    /// <summary>
    /// 一个可选项目
    /// </summary>
    public class ucAddItem
    {
        public SDiction Diction { get; set; }

        public bool IsChecked { get; set; }
    }
}
