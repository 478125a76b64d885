using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace DetectorThinClient.Tests
{
    // Starts the SQL Server stand-in (stubs/SqlServer, built beforehand) on a free port with an empty data folder.
    public class SqlServerStandIn : IDisposable
    {
        /// <summary>
        /// Filled in by the constructor from the probe listener; both Open and the process
        /// arguments use it.
        /// </summary>
        public readonly int Port;
        /// <summary>
        /// A new Guid per instance keeps each run's data folder separate, so every server starts
        /// with no databases.
        /// </summary>
        readonly string dataDir = Path.Combine(Path.GetTempPath(), "sqlstandin-" + Guid.NewGuid().ToString("N"));
        readonly Process server;

        public SqlServerStandIn()
        {
            var root = RepoRoot(Path.GetDirectoryName(typeof(SqlServerStandIn).Assembly.Location));
            // Searches every build output under the stub's bin folder and takes the most recently
            // written SqlServer.dll; First throws if none exists, and a null RepoRoot makes
            // Path.Combine throw before that.
            var dll = Directory.GetFiles(Path.Combine(root, "stubs", "SqlServer", "bin"), "SqlServer.dll", SearchOption.AllDirectories)
                .OrderByDescending(File.GetLastWriteTimeUtc).First();
            // Binding to port 0 lets the OS choose an unused port, which is read and released so
            // the server can bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The paths are quoted so folders with spaces stay single arguments; stdout is
            // redirected so the next line can read it.
            server = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" --port {Port} --data \"{dataDir}\"") { UseShellExecute = false, RedirectStandardOutput = true });
            server.StandardOutput.ReadLine();
            Exec("master", "CREATE DATABASE TestModel");
            Exec("TestModel", "CREATE TABLE dbo.ModelData ([Id] [int] IDENTITY(1,1) NOT NULL, [TimeStamp] [datetime] NOT NULL, [Flow] [float] NULL, [Lat] [real] NULL, [Tag] [nvarchar](50) NULL) ON [PRIMARY]");
            // IDENTITY numbers these rows 1, 2 and 3, so the 10:00:00 row, written with a leading
            // space, is Id 2, and the third uses dashes instead of slashes.
            Exec("TestModel", "insert into ModelData (TimeStamp, Flow, Lat, Tag) values ('2024/01/31 09:59:59', 1.5, 32.5, 'a')");
            Exec("TestModel", "insert into ModelData (TimeStamp, Flow, Lat, Tag) values (' 2024/01/31 10:00:00', 2, 33, 'b')");
            Exec("TestModel", "insert into ModelData (TimeStamp, Flow, Lat, Tag) values ('2024-01-31 10:01:00', 3, 34, 'c')");
        }

        /// <summary>
        /// Walks up from the test assembly's folder to the first ancestor that holds
        /// stubs/SqlServer/bin, or returns null when none does.
        /// </summary>
        static string RepoRoot(string dir)
        {
            for (var d = new DirectoryInfo(dir); d != null; d = d.Parent)
                if (Directory.Exists(Path.Combine(d.FullName, "stubs", "SqlServer", "bin"))) return d.FullName;
            return null;
        }

        public SqlConnection Open(string db)
        {
            // Credentials are fixed; only the port and the Initial Catalog change between calls.
            var con = new SqlConnection("Server = 127.0.0.1," + Port + "; Initial Catalog =" + db + ";UID=u;Password=p;Connection Timeout=30");
            con.Open();
            return con;
        }

        public int Exec(string db, string sql)
        {
            // Each call uses its own connection, closed on return, and gives back the affected row
            // count from ExecuteNonQuery.
            using (var con = Open(db)) return new SqlCommand(sql, con).ExecuteNonQuery();
        }

        public void Dispose()
        {
            server.Kill();
            server.WaitForExit(5000);
            // An IOException while deleting the data folder is swallowed so that Dispose itself
            // does not fail.
            try { Directory.Delete(dataDir, true); } catch (IOException) { }
        }
    }

    public class SqlServerStandInTests : IClassFixture<SqlServerStandIn>
    {
        readonly SqlServerStandIn sql;
        public SqlServerStandInTests(SqlServerStandIn sql) { this.sql = sql; }

        [Fact]
        public void ReadsTypedValuesDateRangesTopAndDateDiff()
        {
            using (var con = sql.Open("TestModel"))
            {
                // Rows at 10:00:00 and 10:01:00 pass the filter; ascending order with TOP 1 keeps
                // only Id 2, so a second Read must return false.
                var cmd = new SqlCommand("Select top 1 * from [dbo].[ModelData] with(nolock) where TimeStamp >= '2024/01/31 10:00:00' order by TimeStamp asc", con);
                using (var rdr = cmd.ExecuteReader())
                {
                    Assert.True(rdr.Read());
                    Assert.Equal(2, (int)rdr["Id"]);
                    Assert.Equal(new DateTime(2024, 1, 31, 10, 0, 0), (DateTime)rdr["TimeStamp"]);
                    Assert.Equal(2.0, (double)rdr["Flow"]);
                    Assert.Equal(33f, (float)rdr["Lat"]);
                    Assert.Equal("b", (string)rdr["Tag"]);
                    Assert.False(rdr.Read());
                }
                // Strict bounds drop 09:59:59 and 10:01:00, leaving the 'b' row; it only counts as
                // 1 if 'B' matches case-insensitively and the leading spaces in the literals are
                // accepted.
                cmd = new SqlCommand("select count(*) as NN from modeldata where timestamp >' 2024/01/31 09:59:59' and TimeStamp < '2024/01/31 10:01:00' and Tag = 'B'", con);
                using (var rdr = cmd.ExecuteReader()) { rdr.Read(); Assert.Equal(1, (int)rdr["NN"]); }
                // DateDiff counts minute boundaries crossed, so 09:59:59 to 10:00:00 gives 1
                // although only one second elapses.
                cmd = new SqlCommand("select DateDiff(mi, '2024/01/31 09:59:59', TimeStamp) as M from ModelData where Tag = 'b'", con);
                Assert.Equal(1, (int)cmd.ExecuteScalar());
            }
        }

        [Fact]
        public void InsertsAndSelectsWithParameters()
        {
            using (var con = sql.Open("TestModel"))
            {
                // Lat is left out and stays NULL for this row.
                var ins = new SqlCommand("insert into ModelData (TimeStamp, Flow, Tag) values (@TimeStamp, @Flow, @Tag)", con);
                ins.Parameters.AddWithValue("@TimeStamp", new DateTime(2025, 5, 1, 8, 30, 0));
                ins.Parameters.AddWithValue("@Flow", 7.25);
                ins.Parameters.AddWithValue("@Tag", "param");
                Assert.Equal(1, ins.ExecuteNonQuery());
                var sel = new SqlCommand("select Flow from ModelData where TimeStamp >= @From and TimeStamp <= @To and Tag = @Tag", con);
                // @From is a string and @To a DateTime; both bounds are inclusive, so 08:30:00
                // matches, and 'PARAM' must match 'param' without regard to case.
                sel.Parameters.AddWithValue("@From", "2025/05/01 08:30:00");
                sel.Parameters.AddWithValue("@To", new DateTime(2025, 5, 1, 9, 0, 0));
                sel.Parameters.AddWithValue("@Tag", "PARAM");
                Assert.Equal(7.25, (double)sel.ExecuteScalar());
            }
        }

        [Fact]
        public void UnknownTableGivesError208()
        {
            // 208 is SQL Server's error number for an invalid object name.
            using (var con = sql.Open("TestModel"))
                Assert.Equal(208, Assert.Throws<SqlException>(() => new SqlCommand("select * from NoSuchTable", con).ExecuteReader()).Number);
        }
    }
}
