/*
 * Runs the ICU quality queries against the icu_stay table. Filter builds the conditions that the
 * KPI and nursing queries share. Each paged query then adds its own conditions and passes a row
 * reader to StayFilter.Page. Page fetches the total count and one page in a single command, and
 * Read fills the KPI columns of each row. The stay-length query builds its own small filter. It
 * reads its rows by position and reports errors through msg instead of the "Oracle" channel.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace ICU.Models.QAS
{
    /// <summary>
    /// 查询统计数据
    /// </summary>
    public static class QASRepository
    {
        /// <summary>
        /// Read looks up every one of these columns by name, so each must stay in this list. The
        /// nursing query appends its own columns after them.
        /// </summary>
        private const string KpiColumns = "zhuyuan_id, p_name, p_sex, p_age, bed_code, ys, hs, zd, into_icu_time, is_out_icu";

        #region 查询
        /// <summary>
        /// KPI查询, one page
        /// </summary>
        public static List<KpiModel> GetKpiQueryListData(DateTime beginTime, DateTime endTime, string zhuyuanId, string pName, int isOutIcu, string bedCode, string xingBie, string nianLing1, string nianLing2, string ys, string hs, string zd, int isExpanded, long currentPage, long pageSize, out long totalCount)
        {
            StayFilter filter = Filter(beginTime, endTime, zhuyuanId, pName, isOutIcu, bedCode, xingBie, nianLing1, nianLing2, ys, hs, zd, isExpanded);
            // Read fills a fresh KpiModel for each record, so each row of the page becomes its own
            // object.
            return filter.Page(KpiColumns, currentPage, pageSize, out totalCount, r => Read(r, new KpiModel()));
        }

        /// <summary>
        /// ICU护理查询, one page
        /// </summary>
        public static List<ICUNursingQueryModel> GetICUNursingMoreQueryListData(DateTime beginTime, DateTime endTime, string zhuyuanId, string careid, string pName, int isOutIcu, string keShi, string bingQu, string bedCode, string xingBie, string nianLing1, string nianLing2, string ys, string hs, string xx, string ssmc, string zd, int isExpanded, long currentPage, long pageSize, out long totalCount)
        {
            StayFilter filter = Filter(beginTime, endTime, zhuyuanId, pName, isOutIcu, bedCode, xingBie, nianLing1, nianLing2, ys, hs, zd, isExpanded);
            // careid must match exactly. The keshi and bingqu lists apply whatever isExpanded is,
            // unlike xx and ssmc below.
            filter.Equal("careid", careid);
            filter.AnyOf("keshi", keShi);
            filter.AnyOf("bingqu", bingQu);
            if (isExpanded == 1)
            {
                filter.AnyOf("xx", xx);
                filter.AnyOf("ssmc", ssmc);
            }
            // Both the base and the nursing columns come from the same record, so Read and the
            // five lines below can fill one object.
            return filter.Page(KpiColumns + ", careid, keshi, bingqu, xx, ssmc", currentPage, pageSize, out totalCount, r =>
            {
                var row = Read(r, new ICUNursingQueryModel());
                // A NULL column gives DBNull, which "as string" turns into null rather than
                // throwing.
                row.Careid = r["careid"] as string;
                row.KeShi = r["keshi"] as string;
                row.BingQu = r["bingqu"] as string;
                row.XX = r["xx"] as string;
                row.Ssmc = r["ssmc"] as string;
                return row;
            });
        }

        /// <summary>
        /// 住院时长: Invalidity is the days from the in time to the out time, or to the server's
        /// clock while the stay is open. On an error msg holds the text and null is returned.
        /// </summary>
        public static List<WorkLengthModel> GetWorkLengthListData(string pName, string bedCode, out string msg)
        {
            // This query has no time range; only a part of the name and an exact bed filter it,
            // and an empty argument adds no condition.
            var filter = new StayFilter();
            filter.Part("p_name", pName);
            filter.Equal("bed_code", bedCode);
            // An empty msg means success; the catch below replaces it with the error text.
            msg = string.Empty;
            try
            {
                var list = new List<WorkLengthModel>();
                // The last column counts the seconds between start and end, or up to now while the
                // stay is open, and divides by 86400. For example, a 60-hour stay gives 216000 /
                // 86400 = 2.50 days.
                using (var conn = Database.Open())
                using (var cmd = filter.Command(conn, "SELECT p_name, into_icu_time, bed_code, zd, p_sex, p_age, zhuyuan_id, in_start_time, in_end_time, "
                    + "round(CAST(extract(epoch FROM coalesce(in_end_time, localtimestamp) - in_start_time) AS numeric) / 86400, 2) "
                    + "FROM icu_stay WHERE {0} ORDER BY into_icu_time, zhuyuan_id"))
                using (var reader = cmd.ExecuteReader())
                {
                    // The ordinals 1, 6, 7 and 9 follow the SELECT list, so reordering the columns
                    // breaks them. GetDateTime, GetString and GetDecimal throw on NULL, unlike the
                    // "as" reads.
                    while (reader.Read())
                    {
                        list.Add(new WorkLengthModel
                        {
                            P_Name = reader["p_name"] as string,
                            INTO_ICU_TIME = reader.GetDateTime(1),
                            Bed_Code = reader["bed_code"] as string,
                            O_Pdiagnosis = reader["zd"] as string,
                            P_Sex = reader["p_sex"] as string,
                            P_Age = reader["p_age"] as decimal?,
                            ZhuyuanID = reader.GetString(6),
                            Instarttime = reader.GetDateTime(7),
                            Inendtime = reader["in_end_time"] as DateTime?,
                            Invalidity = reader.GetDecimal(9)
                        });
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                // Callers tell failure apart by the null list; the text is not sent to the
                // messenger.
                msg = ex.Message;
                return null;
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// The conditions both paged queries share. With isExpanded 0 the filters that sit in the
        /// view's expander are left out.
        /// </summary>
        private static StayFilter Filter(DateTime beginTime, DateTime endTime, string zhuyuanId, string pName, int isOutIcu, string bedCode, string xingBie, string nianLing1, string nianLing2, string ys, string hs, string zd, int isExpanded)
        {
            var filter = new StayFilter();
            // Both time bounds apply always and include their end points.
            filter.Add("into_icu_time >= {0}", beginTime);
            filter.Add("into_icu_time <= {0}", endTime);
            filter.Equal("zhuyuan_id", zhuyuanId);
            filter.Part("p_name", pName);
            filter.Equal("bed_code", bedCode);
            // Only 1 narrows to abnormal transfers. Any other value leaves them in and does not
            // select their opposite.
            if (isOutIcu == 1)
                filter.Add("is_out_icu");
            if (isExpanded == 1)
            {
                filter.Equal("p_sex", xingBie);
                if (!string.IsNullOrEmpty(nianLing1))
                    filter.Add("p_age >= CAST({0} AS numeric)", nianLing1);
                if (!string.IsNullOrEmpty(nianLing2))
                    filter.Add("p_age <= CAST({0} AS numeric)", nianLing2);
                // Each of these takes a comma list and matches any of its names.
                filter.AnyOf("ys", ys);
                filter.AnyOf("hs", hs);
                filter.AnyOf("zd", zd);
            }
            return filter;
        }

        /// <summary>
        /// ZhuyuanID, IntoIcuTime and IsOutICU are cast directly, so a NULL in those columns
        /// throws. The other columns become null. The row is returned as its own type T so callers
        /// can fill their extra fields.
        /// </summary>
        private static T Read<T>(IDataRecord r, T row) where T : KpiModel
        {
            row.ZhuyuanID = (string)r["zhuyuan_id"];
            row.PName = r["p_name"] as string;
            row.XingBie = r["p_sex"] as string;
            row.NianLing = r["p_age"] as decimal?;
            row.BedCode = r["bed_code"] as string;
            row.YS = r["ys"] as string;
            row.HS = r["hs"] as string;
            row.Zd = r["zd"] as string;
            row.IntoIcuTime = (DateTime)r["into_icu_time"];
            row.IsOutICU = (bool)r["is_out_icu"];
            return row;
        }
        #endregion
    }
}
