/*
 * Runs the File menu of MainForm. Save As, Save and Ctrl+S write a .pal project, Open reads it
 * into a new window, and Export and Import move samples through a text file. File dialogs are
 * driven through Harness.CloseDialog, which gets the click, an optional action that sets the file
 * name, and the dialog. Files live under the temp path, and each check reads the file or the
 * form's fields after the menu item has run.
 */
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace CsharpApplication.Tests
{
	// The File menu: projects (.pal), export, import and exit.
	public class ProjectTests
	{
		/// <summary>
		/// Returns the texts of every bar item after the first, which come in pairs of group name
		/// and value label.
		/// </summary>
		static string[] GroupBar(Harness h)
		{
			var items = h.Field<ToolStrip>("tbGroup").Items;
			var texts = new string[items.Count - 1];
			for (int i = 1; i < items.Count; i++) texts[i - 1] = items[i].Text;
			return texts;
		}

		static void Open(Harness h, string file)
		{
			var dialog = h.Field<OpenFileDialog>("openFile");
			// The second action fills in the file name, so Open reads that file as if it had been
			// picked.
			Harness.CloseDialog(() => h.Click("openToolStripMenuItem"), () => dialog.FileName = file, dialog);
		}

		[Fact]
		public void SaveAsSaveCtrlSAndOpen()
		{
			string file = Path.Combine(Path.GetTempPath(), "project-test.pal");
			// Deleted first so that the save below is what makes the file exist.
			File.Delete(file);
			using (var h = new Harness())
			{
				h.Import("00000001", "00000002", "00000003");
				h.Field<ToolStripTextBox>("tbMaskPattern").Text = "0000000F";
				// Groups made before any capture have empty value labels.
				foreach (string name in new[] { "alpha", "beta" })
				{
					h.Field<ToolStripTextBox>("popTbNewGroup").Text = name;
					h.Click("tbNewGroupOk");
				}
				var dialog = h.Field<SaveFileDialog>("saveFile");
				Harness.CloseDialog(() => h.Click("saveAsToolStripMenuItem"), () => dialog.FileName = file, dialog);
				// After saving, the window title ends with the project's file name.
				Assert.EndsWith(" - project-test.pal", h.Form.Text);
				Assert.True(File.Exists(file));
			}
			using (var h = new Harness())
			{
				// A new window reads back the samples, mask 15 and both groups, whose value labels
				// are still empty.
				Open(h, file);
				Assert.Equal(new object[] { "00000001", "00000002", "00000003" }, h.Samples.ToArray());
				Assert.Equal(15, h["mask"]);
				Assert.Equal(new[] { "ALPHA", "", "BETA", "" }, GroupBar(h));
				Assert.Equal(2, h.Field<Hashtable>("groups").Count);

				h.Field<ToolStripTextBox>("tbMaskPattern").Text = "000000F0";
				h.Click("saveToolStripMenuItem");
				// Save writes to the known file without a dialog. Values are name:type:value
				// lines, and 000000F0 is stored as 240.
				Assert.Contains("mask:int32:240\n", File.ReadAllText(file));
				h.Field<ToolStripTextBox>("tbMaskPattern").Text = "00000F00";
				// Ctrl+S on key up also saves, now with 00000F00 stored as 3840.
				Harness.Call(h.Form, "split_KeyUp", h.Form, new KeyEventArgs(Keys.Control | Keys.S));
				Assert.Contains("mask:int32:3840\n", File.ReadAllText(file));

				// A new project clears the groups and the remembered file name.
				h.Click("newProjectToolStripMenuItem");
				Assert.Empty(h.Field<Hashtable>("groups"));
				Assert.Equal("", h["projFile"]);
			}
		}

		[Fact]
		public void OpenRefusesAFileThatIsNotAProject()
		{
			string file = Path.GetTempFileName();
			// A file whose progname differs is refused: mask stays 0 and the samples stay as they
			// were.
			File.WriteAllText(file, "progname:string:another program\nmask:int32:15\n");
			using (var h = new Harness())
			{
				h.Import("00000001");
				Open(h, file);
				Assert.Equal(0, h["mask"]);
				Assert.Equal(new object[] { "00000001" }, h.Samples.ToArray());
			}
		}

		[Fact]
		public void ExportWritesTheSamplesThatImportReadsBack()
		{
			string file = Path.GetTempFileName();
			using (var h = new Harness())
			{
				h.Import("0000000A", "FFFFFFFF");
				var dialog = h.Field<SaveFileDialog>("saveFile");
				Harness.CloseDialog(() => h.Click("exportDataToolStripMenuItem"), () => dialog.FileName = file, dialog);
				// Export writes one eight-digit hex sample per line, each ending in a newline, and
				// Import reads that format back.
				Assert.Equal("0000000A\nFFFFFFFF\n", File.ReadAllText(file));
				h.Samples.Clear();
				h.Field<OpenFileDialog>("openFile").FileName = file;
				// Passing null as the action keeps the FileName set just above.
				Harness.CloseDialog(() => h.Click("importDataToolStripMenuItem"), null, h.Field<OpenFileDialog>("openFile"));
				Assert.Equal(new object[] { "0000000A", "FFFFFFFF" }, h.Samples.ToArray());
			}
		}

		[Fact]
		public void CancelledFileDialogsChangeNothing()
		{
			string file = Path.Combine(Path.GetTempPath(), "cancel-test.pal");
			using (var h = new Harness())
			{
				h.Import("00000001");
				var dialog = h.Field<SaveFileDialog>("saveFile");
				Harness.CloseDialog(() => h.Click("saveAsToolStripMenuItem"), () => dialog.FileName = file, dialog);
				string saved = File.ReadAllText(file);
				h.Field<ToolStripTextBox>("tbMaskPattern").Text = "000000F0";
				// CloseDialog with only a click dismisses the dialog unchosen, so neither export
				// nor Save As writes anything.
				Harness.CloseDialog(() => h.Click("exportDataToolStripMenuItem"));
				Harness.CloseDialog(() => h.Click("saveAsToolStripMenuItem"));
				Assert.Equal(saved, File.ReadAllText(file));

				h.Samples[0] = "0000000F";
				// A dismissed import keeps the changed sample.
				Harness.CloseDialog(() => h.Click("importDataToolStripMenuItem"));
				Assert.Equal(new object[] { "0000000F" }, h.Samples.ToArray());

				Open(h, file);
				h.Field<ToolStripTextBox>("tbMaskPattern").Text = "000000F0";
				// A dismissed Open keeps the mask just typed and the samples the earlier Open
				// read.
				Harness.CloseDialog(() => h.Click("openToolStripMenuItem"));
				Assert.Equal(0xF0, h["mask"]);
				Assert.Equal(new object[] { "00000001" }, h.Samples.ToArray());
			}
		}

		[Fact]
		public void ExitClosesTheProgram()
		{
			using (var h = new Harness())
			{
				h.Click("exitToolStripMenuItem");
				// Exit closes the main form, which leaves it disposed.
				Assert.True(h.Form.IsDisposed);
			}
		}
	}
}
