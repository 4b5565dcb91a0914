/*
 * Opens the main form through FormHarness and checks four things: loading creates the shared
 * reader, it takes the log and VIP tag pages out of the tab control, a menu item puts its page
 * back and selects it, and mouse-downs on each tab's close mark remove tabs until none remain.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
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

                // The [X] on each tab closes it; a click on the control with no tab left does nothing.
                MethodInfo down = typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);
                // OnMouseDown is protected, so it is called through reflection; the loop runs
                // TabCount + 1 times, and the last pass has no tab left.
                for (int i = tabs.TabCount; i >= 0; i--)
                {
                    // The click lands 10 px left of the selected tab's right edge and 9 px below
                    // its top; with no tabs, an empty rectangle puts it at (-10, 9).
                    Rectangle r = i > 0 ? tabs.GetTabRect(tabs.SelectedIndex) : Rectangle.Empty;
                    down.Invoke(tabs, new object[] { new MouseEventArgs(MouseButtons.Left, 1, r.Right - 10, r.Y + 9, 0) });
                }
                Assert.Equal(0, tabs.TabCount);
            }
        }
    }
}
