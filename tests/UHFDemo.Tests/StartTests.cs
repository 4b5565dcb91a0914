using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace UHFDemo.Tests
{
    [Collection("Form")]
    public class StartTests
    {
        [Fact]
        public void LoadCreatesTheReaderRemovesThePagesAndAMenuBringsOneBack()
        {
            using (FormHarness h = new FormHarness())
            {
                Assert.NotNull(HRUHFDemo.MyReader);
                TabControl tabs = h.Get<TabControl>("tabCtrMain");
                TabPage log = h.Get<TabPage>("PagTranDataLog");
                Assert.DoesNotContain(log, tabs.TabPages.Cast<TabPage>());
                Assert.DoesNotContain(h.Get<TabPage>("PagDeviceVipTagManage"), tabs.TabPages.Cast<TabPage>());

                h.Get<ToolStripMenuItem>("Menu_DeviceVipTagManage").PerformClick();
                Assert.Same(h.Get<TabPage>("PagDeviceVipTagManage"), tabs.SelectedTab);

            }
        }
    }
}
