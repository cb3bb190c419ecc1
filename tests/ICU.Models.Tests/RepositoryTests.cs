/*
 * Runs the repository queries against a real PostgreSQL database and checks the rows they return.
 * Each test instance gets a fresh GUID as its patient name, inserts icu_stay or s_diction rows
 * through Execute, then calls QASRepository, SDictionRepository or ReportRepository and checks
 * ids, order and totals. xUnit builds a new instance for each test, so the constructor sets the
 * shared static Database.ConnectionString again every time. Kpi and Nursing query a window from
 * one day before Day to one day after it, and they write the total row count into m_Total for
 * later assertions. The last test swaps in a dead server and collects the error strings sent
 * through Messenger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using ICU.Models.QAS;
using Npgsql;
using Xunit;

// One test sets the connection string to a server that is not there, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ICU.Models.Tests
{
    /// <summary>
    /// Each test inserts its own rows under a patient name of its own and queries by that name.
    /// tests/run hands the connection string over in ICU_TEST_CONNECTION.
    /// </summary>
    public class RepositoryTests
    {
        /// <summary>
        /// This is the anchor for every inserted stay. Queries span Day minus one day to Day plus
        /// one day, so a stay at Day.AddDays(5) falls outside the window.
        /// </summary>
        static readonly DateTime Day = new DateTime(2026, 3, 10, 8, 0, 0);
        /// <summary>
        /// Each test instance gets 32 hex digits of its own, so rows kept from other tests or
        /// earlier runs do not match its name filter.
        /// </summary>
        readonly string m_Name = Guid.NewGuid().ToString("N");
        /// <summary>
        /// This field is filled through the out parameter of both Kpi and Nursing. It holds the
        /// count across all pages, not the page's length: in the paging test it is 5 while the page
        /// holds 2 rows.
        /// </summary>
        long m_Total;

        public RepositoryTests()
        {
            // The connection string is set again here because it is static and the server-failure
            // test overwrites it. If the variable is unset, the value is null.
            Database.ConnectionString = Environment.GetEnvironmentVariable("ICU_TEST_CONNECTION");
        }

        void Execute(string sql, IDictionary<string, object> values)
        {
            // Each statement opens and disposes its own connection. No transaction wraps it, so
            // the inserted rows remain after the test.
            using var conn = new NpgsqlConnection(Database.ConnectionString);
            conn.Open();
            using var cmd = new NpgsqlCommand(sql, conn);
            // Each dictionary key becomes a parameter name that matches an @key placeholder in the
            // SQL.
            foreach (var v in values)
                cmd.Parameters.AddWithValue(v.Key, v.Value);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// One icu_stay row: the anonymous object's properties are its columns; p_name is this test's.
        /// </summary>
        void Insert(object row)
        {
            // Reflection turns new { zhuyuan_id = "A", into_icu_time = Day } into keys zhuyuan_id
            // and into_icu_time. These names go into the SQL text as column names, so they must be
            // real icu_stay columns.
            var values = row.GetType().GetProperties().ToDictionary(p => p.Name, p => p.GetValue(row));
            values["p_name"] = m_Name;
            // An explicit in_start_time, as in the open-stay test, is kept. Otherwise
            // into_icu_time is copied. Every caller supplies into_icu_time, and without it the
            // indexer would throw.
            values.TryAdd("in_start_time", values["into_icu_time"]);
            // The column list and the placeholder list both come from the same Keys sequence, so
            // each column lines up with its parameter.
            Execute($"INSERT INTO icu_stay ({string.Join(", ", values.Keys)}) VALUES ({string.Join(", ", values.Keys.Select(k => "@" + k))})", values);
        }

        /// <summary>
        /// The defaults ask for an expanded, unfiltered first page of up to 2000 rows.
        /// </summary>
        List<KpiModel> Kpi(string ys = null, string nianLing1 = null, string nianLing2 = null, string xingBie = null,
            int isOutIcu = 0, int isExpanded = 1, long currentPage = 1, long pageSize = 2000)
        {
            return QASRepository.GetKpiQueryListData(Day.AddDays(-1), Day.AddDays(1), null, m_Name, isOutIcu, null, xingBie,
                nianLing1, nianLing2, ys, null, null, isExpanded, currentPage, pageSize, out m_Total);
        }

        List<ICUNursingQueryModel> Nursing(string careid = null, string keShi = null, string xx = null, int isExpanded = 1)
        {
            return QASRepository.GetICUNursingMoreQueryListData(Day.AddDays(-1), Day.AddDays(1), null, careid, m_Name, 0, keShi,
                null, null, null, null, null, null, null, xx, null, null, isExpanded, 1, 2000, out m_Total);
        }

        /// <summary>
        /// Row order is kept, so comparing arrays checks the sort order as well as membership.
        /// </summary>
        static string[] Ids(IEnumerable<KpiModel> rows) => rows.Select(r => r.ZhuyuanID).ToArray();

        [Fact]
        public void Kpi_query_returns_the_stays_in_the_date_range()
        {
            Insert(new { zhuyuan_id = "A", into_icu_time = Day, p_age = 50m, ys = "D1", bed_code = "01" });
            Insert(new { zhuyuan_id = "B", into_icu_time = Day.AddDays(5) });

            // Stay B, five days after Day, lies outside the query window.
            var row = Assert.Single(Kpi());
            Assert.Equal(("A", Day, 50m, "D1", "01"), (row.ZhuyuanID, row.IntoIcuTime, row.NianLing.Value, row.YS, row.BedCode));
            Assert.Equal(1, m_Total);
        }

        [Fact]
        public void Nursing_query_matches_careid_and_a_list_of_departments()
        {
            Insert(new { zhuyuan_id = "A", into_icu_time = Day, careid = "C1", keshi = "K1", ssmc = "S1" });
            Insert(new { zhuyuan_id = "B", into_icu_time = Day, careid = "C2", keshi = "K1" });
            Insert(new { zhuyuan_id = "C", into_icu_time = Day, careid = "C1", keshi = "K3" });
            Insert(new { zhuyuan_id = "D", into_icu_time = Day, careid = "C1", keshi = "K2" });

            // "K1,K3" matches either department. B drops out on careid C2 and D drops out on
            // department K2.
            var rows = Nursing(careid: "C1", keShi: "K1,K3");
            Assert.Equal(new[] { "A", "C" }, Ids(rows));
            Assert.Equal(("C1", "K1", "S1"), (rows[0].Careid, rows[0].KeShi, rows[0].Ssmc));
        }

        [Fact]
        public void Comma_separated_names_match_any_of_them()
        {
            Insert(new { zhuyuan_id = "A", into_icu_time = Day, ys = "D1" });
            Insert(new { zhuyuan_id = "B", into_icu_time = Day, ys = "D2" });
            Insert(new { zhuyuan_id = "C", into_icu_time = Day, ys = "D3" });

            // A list matches any of its names, while a single name matches only itself.
            Assert.Equal(new[] { "A", "B" }, Ids(Kpi(ys: "D1,D2")));
            Assert.Equal(new[] { "C" }, Ids(Kpi(ys: "D3")));
        }

        [Fact]
        public void Age_bounds_are_inclusive_and_each_may_be_empty()
        {
            Insert(new { zhuyuan_id = "A", into_icu_time = Day, p_age = 20m });
            Insert(new { zhuyuan_id = "B", into_icu_time = Day, p_age = 40m });
            Insert(new { zhuyuan_id = "C", into_icu_time = Day, p_age = 60m });

            // An empty bound is open: 40 and up keeps B and C, up to 40 keeps A and B, and 30 to
            // 40 keeps only B.
            Assert.Equal(new[] { "B", "C" }, Ids(Kpi(nianLing1: "40", nianLing2: "")));
            Assert.Equal(new[] { "A", "B" }, Ids(Kpi(nianLing1: "", nianLing2: "40")));
            Assert.Equal(new[] { "B" }, Ids(Kpi(nianLing1: "30", nianLing2: "40")));
        }

        [Fact]
        public void Expander_filters_apply_only_when_expanded()
        {
            Insert(new { zhuyuan_id = "A", into_icu_time = Day, ys = "D1", p_sex = "男", p_age = 20m, xx = "X1" });
            Insert(new { zhuyuan_id = "B", into_icu_time = Day, ys = "D2", p_sex = "女", p_age = 70m, xx = "X2" });

            Assert.Equal(new[] { "A" }, Ids(Kpi(ys: "D1", xingBie: "男", nianLing2: "30", isExpanded: 1)));
            // With isExpanded 0 the ys, sex and age filters are ignored, so B (D2, 女, age 70)
            // comes back as well.
            Assert.Equal(new[] { "A", "B" }, Ids(Kpi(ys: "D1", xingBie: "男", nianLing2: "30", isExpanded: 0)));
            Assert.Equal(new[] { "B" }, Ids(Nursing(xx: "X2", isExpanded: 1)));
            Assert.Equal(new[] { "A", "B" }, Ids(Nursing(xx: "X2", isExpanded: 0)));
        }

        [Fact]
        public void Abnormal_transfer_keeps_only_flagged_stays()
        {
            Insert(new { zhuyuan_id = "A", into_icu_time = Day, is_out_icu = true });
            Insert(new { zhuyuan_id = "B", into_icu_time = Day, is_out_icu = false });

            var row = Assert.Single(Kpi(isOutIcu: 1));
            Assert.True(row.IsOutICU);
            // isOutIcu 0 applies no filter, so both the flagged and the unflagged stay return.
            Assert.Equal(2, Kpi(isOutIcu: 0).Count);
        }

        [Fact]
        public void A_page_holds_its_rows_in_time_then_inpatient_order_and_the_total_counts_all()
        {
            Insert(new { zhuyuan_id = "E", into_icu_time = Day.AddHours(3) });
            Insert(new { zhuyuan_id = "D", into_icu_time = Day.AddHours(2) });
            Insert(new { zhuyuan_id = "C", into_icu_time = Day.AddHours(1) });
            Insert(new { zhuyuan_id = "B", into_icu_time = Day.AddHours(1) });
            Insert(new { zhuyuan_id = "A", into_icu_time = Day });

            // The sorted order is A, B, C, D, E, with B before C because their times tie and
            // zhuyuan_id breaks the tie. Page 2 of size 2 is therefore C and D, and page 3 holds
            // only E.
            Assert.Equal(new[] { "C", "D" }, Ids(Kpi(currentPage: 2, pageSize: 2)));
            Assert.Equal(5, m_Total);
            Assert.Equal(new[] { "E" }, Ids(Kpi(currentPage: 3, pageSize: 2)));
        }

        [Fact]
        public void Length_of_stay_is_counted_in_days_from_in_to_out_time()
        {
            // Thirty hours from in_start_time (copied from into_icu_time) to in_end_time is 1.25
            // days. Bed "07" leaves out B on bed "08".
            Insert(new { zhuyuan_id = "A", into_icu_time = Day, bed_code = "07", in_end_time = Day.AddHours(30), zd = "Z1" });
            Insert(new { zhuyuan_id = "B", into_icu_time = Day, bed_code = "08" });

            var row = Assert.Single(QASRepository.GetWorkLengthListData(m_Name, "07", out string msg));
            Assert.Equal(("A", "Z1", 1.25m), (row.ZhuyuanID, row.O_Pdiagnosis, row.Invalidity));
            // On success the message comes back as an empty string.
            Assert.Equal(string.Empty, msg);
        }

        [Fact]
        public void An_open_stay_is_counted_to_the_server_clock()
        {
            // The start is two days before the server clock, and the stay has no end time, so its
            // length is measured up to the server's current time.
            Insert(new { zhuyuan_id = "A", into_icu_time = Day, in_start_time = ReportRepository.GetServerTime().AddDays(-2) });

            var row = Assert.Single(QASRepository.GetWorkLengthListData(m_Name, "", out _));
            Assert.Null(row.Inendtime);
            Assert.Equal(2.00m, row.Invalidity);
        }

        [Fact]
        public void Bed_list_holds_one_dictionary_ordered_by_code()
        {
            // Two rows use this test's dictionary type and one row uses another type. Only the
            // first two may come back, ordered by code.
            foreach (var (type, code) in new[] { (m_Name, "02"), (m_Name, "01"), ("other" + m_Name, "00") })
                Execute("INSERT INTO s_diction (dic_type, code, name) VALUES (@type, @code, @name)",
                    new Dictionary<string, object> { ["type"] = type, ["code"] = code, ["name"] = "床" + code });

            var beds = new SDictionRepository().LoadBedList(m_Name);
            Assert.Equal(new[] { ("01", "床01"), ("02", "床02") }, beds.Select(b => (b.Code, b.Name)));
        }

        [Fact]
        public void Server_time_is_the_database_clock()
        {
            // The database clock is expected to be within a minute of the local clock.
            Assert.InRange(ReportRepository.GetServerTime(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void Without_a_server_the_queries_return_null_and_send_the_error()
        {
            var errors = new List<string>();
            // Errors arrive as string messages under the token "Oracle". The finally block
            // unregisters the handler so that later tests do not add to this list.
            Messenger.Default.Register<string>(this, "Oracle", errors.Add);
            // Port 1 with a three-second timeout makes every query fail at connect time.
            Database.ConnectionString = "Host=localhost;Port=1;Username=postgres;Timeout=3";
            try
            {
                Assert.Null(Kpi());
                Assert.Null(Nursing());
                Assert.Null(QASRepository.GetWorkLengthListData(null, null, out string msg));
                Assert.NotEmpty(msg);
                // Even without a database, GetServerTime returns a time within the last minute of
                // the local clock.
                Assert.InRange(ReportRepository.GetServerTime(), DateTime.Now.AddMinutes(-1), DateTime.Now);
                // Exactly three error messages are expected from the four failing calls, and none
                // of them is empty.
                Assert.Equal(3, errors.Count);
                Assert.All(errors, e => Assert.False(string.IsNullOrEmpty(e)));
            }
            finally
            {
                Messenger.Default.Unregister(this);
            }
        }
    }
}
