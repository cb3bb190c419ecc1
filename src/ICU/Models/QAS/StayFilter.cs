using System;
using System.Collections.Generic;
using System.Data;
using Npgsql;

namespace ICU.Models.QAS
{
    /// <summary>
    /// 住院记录的查询条件: each condition is added with its value as a parameter; an empty value
    /// adds none.
    /// </summary>
    internal class StayFilter
    {
        private readonly List<string> m_Conditions = new List<string> { "true" };
        private readonly List<object> m_Values = new List<object>();

        public void Add(string condition)
        {
            m_Conditions.Add(condition);
        }

        /// <summary>
        /// condition names its parameter as {0}
        /// </summary>
        public void Add(string condition, object value)
        {
            m_Conditions.Add(string.Format(condition, "@p" + m_Values.Count));
            m_Values.Add(value);
        }

        public void Equal(string column, string value)
        {
            if (!string.IsNullOrEmpty(value))
                Add(column + " = {0}", value);
        }

        public void Part(string column, string value)
        {
            if (!string.IsNullOrEmpty(value))
                Add("strpos(" + column + ", {0}) > 0", value);
        }

        /// <summary>
        /// names holds one or more names separated by commas, as the item picker writes them
        /// </summary>
        public void AnyOf(string column, string names)
        {
            if (!string.IsNullOrEmpty(names))
                Add(column + " = ANY({0})", names.Split(','));
        }

        /// <summary>
        /// sql holds the conditions as {0}
        /// </summary>
        public NpgsqlCommand Command(NpgsqlConnection conn, string sql)
        {
            var cmd = conn.CreateCommand();
            cmd.CommandText = string.Format(sql, string.Join(" AND ", m_Conditions));
            for (int i = 0; i < m_Values.Count; i++)
                cmd.Parameters.AddWithValue("p" + i, m_Values[i]);
            return cmd;
        }

        /// <summary>
        /// One page of rows in order of time into the ICU, then inpatient no, and the count over
        /// all pages. On an error the text is sent on the "Oracle" channel and null returned.
        /// </summary>
        public List<T> Page<T>(string columns, long currentPage, long pageSize, out long totalCount, Func<IDataRecord, T> read)
        {
            totalCount = 0;
            try
            {
                using (var conn = Database.Open())
                using (var cmd = Command(conn, "SELECT count(*) FROM icu_stay WHERE {0}; SELECT " + columns
                    + " FROM icu_stay WHERE {0} ORDER BY into_icu_time, zhuyuan_id LIMIT @size OFFSET @skip"))
                {
                    cmd.Parameters.AddWithValue("size", pageSize);
                    cmd.Parameters.AddWithValue("skip", (currentPage - 1) * pageSize);
                    using (var reader = cmd.ExecuteReader())
                    {
                        reader.Read();
                        totalCount = reader.GetInt64(0);
                        reader.NextResult();
                        var list = new List<T>();
                        while (reader.Read())
                            list.Add(read(reader));
                        return list;
                    }
                }
            }
            catch (Exception ex)
            {
                Database.SendError(ex);
                return null;
            }
        }
    }
}
