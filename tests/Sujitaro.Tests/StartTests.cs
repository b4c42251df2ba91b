/*
 * Builds the real Sujitaro main form, shows it and checks its title prefix, the order of its top
 * menu items and the order of its three tabs. The assembly attribute makes xUnit run all test
 * classes one after another rather than in parallel.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sujitaro.Tests
{
    /// <summary>
    /// Sujitaroのメインウィンドウが部品ごと作られること
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void SujitaroMainWindowHasMenuAndThreeTabs()
        {
            using (Sujitaro.Form1 form = new Sujitaro.Form1())
            {
                form.Show();
                // Processing pending messages lets the shown form finish its startup before the
                // checks.
                Application.DoEvents();

                Assert.StartsWith("Sujitaro - ", form.Text);
                MenuStrip menu = form.Controls.OfType<MenuStrip>().Single();
                Assert.Equal(new[] { "File", "Edit", "View", "Analyze", "Setting", "Help" },
                    menu.Items.Cast<ToolStripItem>().Select(item => item.Text.Replace("&", "")).ToArray());
                TabControl tabs = form.Controls.OfType<TabControl>().Single();
                Assert.Equal(new[] { "Time Table(Down)", "Time Table(Up)", "Diagram" },
                    tabs.TabPages.Cast<TabPage>().Select(page => page.Text).ToArray());
                form.Close();
            }
        }
    }
}
