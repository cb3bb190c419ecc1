/*
 * Loads one dictionary type's code and name pairs, ordered by code. These are the choices that the
 * item picker ticks.
 */
using System.Collections.Generic;

namespace ICU.Models
{
    /// <summary>
    /// 字典数据
    /// </summary>
    public class SDictionRepository
    {
        /// <summary>
        /// 一个字典类型的全部字典项, 按编码排序
        /// </summary>
        /// <param name="dicType">字典类型, 例如 dic_nursingbedinfo</param>
        public List<SDiction> LoadBedList(string dicType)
        {
            var list = new List<SDiction>();
            using (var conn = Database.Open())
            using (var cmd = conn.CreateCommand())
            {
                // The type is a parameter, so any text is sent as a value and not as SQL.
                cmd.CommandText = "SELECT code, name FROM s_diction WHERE dic_type = @type ORDER BY code";
                cmd.Parameters.AddWithValue("type", dicType);
                using (var reader = cmd.ExecuteReader())
                {
                    // GetString throws on a NULL code or name. Nothing here catches, so database
                    // errors reach the caller.
                    while (reader.Read())
                        list.Add(new SDiction { Code = reader.GetString(0), Name = reader.GetString(1) });
                }
            }
            return list;
        }
    }
}
