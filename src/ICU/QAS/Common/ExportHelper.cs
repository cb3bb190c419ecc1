/*
 * Copies a DataGrid into a new Excel workbook. It builds a 2-D array of the headers and each bound
 * column's value per row, then starts Excel through its ProgID and writes the array into the first
 * sheet. It saves to the path chosen in a save dialog and quits Excel whatever happens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Microsoft.Office.Interop.Excel;
using Microsoft.Win32;

namespace ICU.QAS.Common
{
    /// <summary>
    /// 导出Excel
    /// </summary>
    public static class ExportHelper
    {
        /// <summary>
        /// Writes a DataGrid's column headers and every row of its items (each bound column's
        /// path) into a new Excel workbook, saved where the user says. Anything but a DataGrid,
        /// null included, exports nothing.
        /// </summary>
        public static void Export(FrameworkElement element)
        {
            System.Windows.Controls.DataGrid grid = element as System.Windows.Controls.DataGrid;
            if (grid == null)
                return;

            // This is null where no Excel is registered; the check comes before the file dialog is
            // shown.
            Type excelType = Type.GetTypeFromProgID("Excel.Application");
            if (excelType == null)
            {
                MessageBox.Show("本机未安装Excel, 无法导出", "导出Excel", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            SaveFileDialog dialog = new SaveFileDialog() { Filter = "Excel|*.xlsx", DefaultExt = ".xlsx" };
            // A cancelled dialog returns before Excel is started.
            if (dialog.ShowDialog() != true)
                return;

            // Columns that are not bound, such as template columns, are left out.
            List<DataGridBoundColumn> columns = grid.Columns.OfType<DataGridBoundColumn>().ToList();
            // The grid's empty new-row placeholder is not a data item.
            List<object> items = grid.Items.Cast<object>().Where(item => item != CollectionView.NewItemPlaceholder).ToList();
            // Row 0 holds the headers. For example, 3 items and 2 columns need a 4 by 2 array.
            object[,] cells = new object[items.Count + 1, columns.Count];
            for (int c = 0; c < columns.Count; c++)
            {
                cells[0, c] = Convert.ToString(columns[c].Header);
                // The path is null when the binding is not a Binding, and GetValue then returns
                // the whole item.
                string path = (columns[c].Binding as Binding)?.Path?.Path;
                for (int r = 0; r < items.Count; r++)
                    cells[r + 1, c] = GetValue(items[r], path);
            }

            object excel = Activator.CreateInstance(excelType);
            try
            {
                Workbooks workbooks = (Workbooks)excelType.InvokeMember("Workbooks", BindingFlags.GetProperty, null, excel, null);
                Workbook workbook = workbooks.Add(Missing.Value);
                _Worksheet sheet = (_Worksheet)workbook.Worksheets[1];
                Range all = sheet["A1", Missing.Value][items.Count + 1, columns.Count];
                all.set_Value(Missing.Value, cells);
                sheet["A1", Missing.Value][1, columns.Count].Font.Bold = true;
                all.Columns.AutoFit();
                workbook.SaveAs(dialog.FileName, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                    XlSaveAsAccessMode.xlNoChange, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
            }
            finally
            {
                // Runs even when saving fails, so Excel is quitted and the runtime's reference to
                // it is released.
                excelType.InvokeMember("Quit", BindingFlags.InvokeMethod, null, excel, null);
                Marshal.ReleaseComObject(excel);
            }
        }

        /// <summary>
        /// The value at a binding path such as "A" or "A.B"; null where a step is null
        /// </summary>
        private static object GetValue(object item, string path)
        {
            // An empty path means the item itself is the value, as with a binding that has no
            // path.
            if (string.IsNullOrEmpty(path))
                return item;
            foreach (string name in path.Split('.'))
            {
                if (item == null)
                    return null;
                // An unknown property name gives null, and the next step then returns null. For
                // example, "A.B" on an item whose A is null gives null.
                item = item.GetType().GetProperty(name)?.GetValue(item, null);
            }
            return item;
        }
    }
}
