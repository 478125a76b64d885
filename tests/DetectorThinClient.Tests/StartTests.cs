using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DetectorThinClient.Tests
{
    [Collection("Site")]
    public class StartTests
    {
        readonly TestSite site;
        public StartTests(TestSite site) { this.site = site; }

        [Fact]
        public void MapListsTheModelsAndRefreshesThem()
        {
            using (frmMap map = new frmMap(site.Owner))
            {
                site.Owner.fMap = map;
                ListView list = (ListView)map.Controls.Find("lvModels", true)[0];
                Assert.Equal(new[] { "Site1", "Site2" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                site.Sql.Exec("MindsetDetectorSystem", "update ModelsList set ModelDescription = 'Refreshed' where ModelName = 'Site2'");
                map.OneMinuteAction();
                // Item 1 is Site2, and its third column shows the description read during the
                // refresh.
                Assert.Equal("Refreshed", list.Items[1].SubItems[2].Text);
                // Restores the seeded description so other tests in the collection still see 'Test
                // site'.
                site.Sql.Exec("MindsetDetectorSystem", "update ModelsList set ModelDescription = 'Test site' where ModelName = 'Site2'");
            }
        }

        [Fact]
        public void MapListsTheModelsAgainAfterAllWereInactive()
        {
            // A shallow copy of the repository's model array, put back in finally whatever the
            // refreshes below did to it.
            Definitions.ModelProperties[] saved = (Definitions.ModelProperties[])site.Owner.myDataRepository.Models.Clone();
            using (frmMap map = new frmMap(site.Owner))
            try
            {
                // The first refresh sees no active model; the second must list both sites again
                // once they are active.
                site.Sql.Exec("MindsetDetectorSystem", "update ModelsList set ModelStatus = 0");
                map.OneMinuteAction();
                site.Sql.Exec("MindsetDetectorSystem", "update ModelsList set ModelStatus = 1");
                map.OneMinuteAction();
                Assert.Equal(new[] { "Site1", "Site2" }, ((ListView)map.Controls.Find("lvModels", true)[0]).Items.Cast<ListViewItem>().Select(i => i.Text));
            }
            finally
            {
                // Runs even when the assertion fails, so a failed test leaves no inactive models
                // behind.
                site.Sql.Exec("MindsetDetectorSystem", "update ModelsList set ModelStatus = 1");
                site.Owner.myDataRepository.Models = saved;
            }
        }

        [Fact]
        public void WrongServerIsReported()
        {
            // A new Program rather than site.Owner, so the shared connection is not touched.
            Program owner = new Program();
            // Port 1 on loopback has no server, so Connect must return false and leave DBIsOpen
            // false.
            Assert.False(owner.Connect("127.0.0.1,1", "user", "password"));
            Assert.False(owner.DBIsOpen);
        }
    }
}
