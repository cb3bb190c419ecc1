using System;

namespace ICU.Models
{
    /// <summary>
    /// 报表公用数据
    /// </summary>
    public static class ReportRepository
    {
        /// <summary>
        /// 数据库服务器时间. On an error the text is sent on the "Oracle" channel and the local
        /// time is returned.
        /// </summary>
        public static DateTime GetServerTime()
        {
            try
            {
                using (var conn = Database.Open())
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "SELECT localtimestamp";
                    return (DateTime)cmd.ExecuteScalar();
                }
            }
            catch (Exception ex)
            {
                Database.SendError(ex);
                return DateTime.Now;
            }
        }
    }
}
