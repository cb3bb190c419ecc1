using System;
using System.Configuration;
using GalaSoft.MvvmLight.Messaging;
using Npgsql;

namespace ICU.Models
{
    /// <summary>
    /// 数据库连接
    /// </summary>
    public static class Database
    {
        /// <summary>
        /// The connection string named "ICU" in the application's config file. Tests set their
        /// own server here.
        /// </summary>
        public static string ConnectionString { get; set; } = ConfigurationManager.ConnectionStrings["ICU"]?.ConnectionString;

        internal static NpgsqlConnection Open()
        {
            var conn = new NpgsqlConnection(ConnectionString);
            conn.Open();
            return conn;
        }

        /// <summary>
        /// Sends the error text on the "Oracle" channel that the query view models listen on.
        /// </summary>
        internal static void SendError(Exception ex)
        {
            Messenger.Default.Send<string>(ex.Message, "Oracle");
        }
    }
}
