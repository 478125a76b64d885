using System;
using System.IO;
using System.Text;
using Xunit;

namespace DetectorThinClient.Tests
{
    // The SQL Server stand-in with the databases of db/ and two models, Site1 and Site2 (variables CL, PH, TU;
    // ModelData every 10 minutes from 2024/01/01 00:00 to 2024/01/03 00:00), and a Program connected to it.
    public class TestSite : IDisposable
    {
        public static readonly DateTime DataStart = new DateTime(2024, 1, 1);
        public static readonly string[] Vars = { "CL", "PH", "TU" };
        public readonly SqlServerStandIn Sql = new SqlServerStandIn();
        public readonly Program Owner = new Program();
        public readonly string Root;

        public TestSite()
        {
            // Stops at the nearest ancestor that holds a db folder; if none is found Root stays
            // null and Script fails in Path.Combine.
            for (var d = new DirectoryInfo(Path.GetDirectoryName(typeof(TestSite).Assembly.Location)); d != null && Root == null; d = d.Parent)
                if (Directory.Exists(Path.Combine(d.FullName, "db"))) Root = d.FullName;
            Script("MindsetDetectorSystem", "MindsetDetectorSystem.sql");
            Script("SpatialModels", "SpatialModels.sql");
            Script("EDSPatterns", "EDSPatterns.sql");
            foreach (string site in new[] { "Site1", "Site2" })
            {
                Script(site, "Model.sql");
                var sql = new StringBuilder();
                foreach (string v in Vars)
                    sql.Append("ALTER TABLE ModelData ADD [" + v + "] float NULL;ALTER TABLE ModelDensity ADD [" + v + "] float NULL;");
                // Dated before DataStart, so the version already applies to the first data row.
                sql.Append("insert into ModelVersions (TimeStamp, ModelXML) values ('2023/12/01 00:00:00', '" + ModelXml() + "');");
                // i from 0 to 288 gives 289 rows; the last is 2880 minutes after the start,
                // 2024/01/03 00:00, the same as LastProcessedTimeStamp; TU climbs from 0.30 to
                // 0.53 and repeats every 24 rows.
                for (int i = 0; i <= 288; i++)
                    sql.Append(string.Format("insert into ModelData (TimeStamp, Status, UserTag, CL, PH, TU) values ('{0:yyyy/MM/dd HH:mm:ss}', 0, 0, {1}, {2}, {3});",
                        DataStart.AddMinutes(10 * i), 0.5 + 0.1 * Math.Sin(i / 10.0), 7 + 0.2 * Math.Cos(i / 7.0), 0.3 + (i % 24) / 100.0));
                // The ALTERs, the version and all data inserts go to the server as one batch.
                Sql.Exec(site, sql.ToString());
                Sql.Exec("MindsetDetectorSystem", "insert into ModelsList (ModelName, ModelDescription, Domain, ModelStatus, ModelAlarmStatus, SiteType, LastProcessedTimeStamp) values ('"
                    + site + "', 'Test site', 'North', 1, 0, 0, '2024/01/03 00:00:00')");
            }
            // Asserting here makes a failed connection fail the fixture instead of each test
            // separately.
            Assert.True(Owner.Connect("127.0.0.1," + Sql.Port, "user", "password"));
        }

        /// <summary>
        /// Creates the database through master, then runs the whole script file as a single batch
        /// in it.
        /// </summary>
        public void Script(string db, string file)
        {
            Sql.Exec("master", "CREATE DATABASE " + db);
            Sql.Exec(db, File.ReadAllText(Path.Combine(Root, "db", file)));
        }

        /// <summary>
        /// Produces one Variable entry per name in Vars, numbered from 1, all with the same units
        /// and limits; the text has no single quotes, so it can sit inside the SQL string literal.
        /// </summary>
        static string ModelXml()
        {
            var xml = new StringBuilder("<DralaLiaModel><Header><InputDataFile>ModelData</InputDataFile></Header><Variables>");
            for (int i = 0; i < Vars.Length; i++)
                xml.Append("<Variable><No>" + (i + 1) + "</No><Name>" + Vars[i] + "</Name><VarRole>1</VarRole><Units>mg/l</Units><ValidLow>0</ValidLow><ValidHigh>14</ValidHigh>"
                    + "<UserLow>0.1</UserLow><UserHigh>10</UserHigh><StatisticsLow>0.2</StatisticsLow><StatisticsHigh>9</StatisticsHigh><SemanticName>" + Vars[i] + "</SemanticName></Variable>");
            return xml.Append("</Variables><Rules></Rules></DralaLiaModel>").ToString();
        }

        public void Dispose()
        {
            Sql.Dispose();
        }
    }

    [CollectionDefinition("Site")]
    public class SiteCollection : ICollectionFixture<TestSite> { }
}
