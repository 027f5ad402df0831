/*
 * Checks what MainForm shows after startup and the windows it opens: the 32 pin buttons and the
 * period list, the sample list window built from the current samples and groups, and the About
 * dialog.
 */
using System.Collections;
using System.Windows.Forms;
using Xunit;

namespace CsharpApplication.Tests
{
	public class StartTests
	{
		[Fact]
		public void MainWindowOpensWithPinsAndPeriodList()
		{
			using (var h = new Harness())
			{
				Assert.Equal(32, h.Field<ArrayList>("bits").Count);
				Assert.Equal("31", ((ToolStripButton)h.Field<ArrayList>("bits")[31]).Text);
				var periods = h.Field<ToolStripComboBox>("tbCbPeriod");
				// 12 ns is both the first period and the selected one at startup, and 1 us is the
				// eighth.
				Assert.Equal("12 ns", periods.Items[0]);
				Assert.Equal("1 us", periods.Items[7]);
				Assert.Equal("12 ns", periods.Text);
			}
		}

		[Fact]
		public void ShowListListsSamplesWithGroupValuesAndFollowsCursor()
		{
			using (var h = new Harness())
			{
				h.Import("00000000", "00000005", "0000000A", "0000000F");
				Assert.Equal(4, h.Samples.Count);
				h.Field<ToolStripTextBox>("popTbNewGroup").Text = "low";
				h.Click("tbNewGroupOk");
				((ArrayList)h.Field<Hashtable>("groups")["LOW"]).AddRange(new object[] { 1, 2 });
				h.Click("popList");
				var list = (ListForm)h["ticklist"];
				var view = (ListView)list.Controls[0];
				Assert.Equal(4, view.Items.Count);
				// At "12 ns" sample 2 is at 24 ns; pins 1 and 2 of 0000000A are 1 and 0, so the group reads 1.
				Assert.Equal(new[] { "2", "24", "0000000A", "1" }, Texts(view.Items[2]));
				// Moving the cursor to sample 3 also selects that row in the open list.
				Harness.Call(h.Form, "showGroups", 3);
				Assert.True(view.Items[3].Selected);
			}
		}

		static string[] Texts(ListViewItem item)
		{
			var texts = new string[item.SubItems.Count];
			for (int i = 0; i < texts.Length; i++) texts[i] = item.SubItems[i].Text;
			return texts;
		}

		[Fact]
		public void AboutOpensAndCloses()
		{
			using (var h = new Harness())
			{
				h.Click("aboutToolStripMenuItem");
				About about = null;
				// Finds About among the open forms; its label comes first and its Ok button
				// second, as the constructor adds them.
				foreach (Form f in Application.OpenForms) if (f is About) about = (About)f;
				Assert.NotNull(about);
				Assert.Contains("CsharpApplication", about.Controls[0].Text);
				((Button)about.Controls[1]).PerformClick();
				Application.DoEvents();
				Assert.True(about.IsDisposed);
			}
		}
	}
}
