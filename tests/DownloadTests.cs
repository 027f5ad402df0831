using System.IO;
using System.Windows.Forms;
using Xunit;

namespace CsharpApplication.Tests
{
	// Download runs the loader chosen under Options with the stand-in of stubs/loader.
	public class DownloadTests
	{
		static readonly string Loader = Path.GetFullPath("../../../../stubs/loader");	// from tests/bin/Debug/net48

		static string Download(string spinFile, string loader = null)
		{
			using (var h = new Harness("/dev/ttyUSB0"))
			{
				var dialog = h.Field<OpenFileDialog>("openFile");
				Harness.CloseDialog(() => h.Click("btBrowseSpinFile"), () => dialog.FileName = spinFile);
				Harness.CloseDialog(() => h.Click("tbBrowsePropellent"), () => dialog.FileName = loader ?? Loader);
			}
			// A new start puts both paths back from the registry.
			using (var h = new Harness(null, false))
			{
				Assert.Equal(spinFile, h.Field<ToolStripTextBox>("tboxSpinFile").Text);
				Assert.Null(Harness.CloseDialog(() => h.Click("tbDownload")));
				return h.Field<TextBox>("tbConsole").Text;
			}
		}

		[Fact]
		public void DownloadShowsTheLoadersLine()
		{
			string spin = Path.GetTempFileName();
			File.WriteAllText(spin, "PUB main\n");
			Assert.Contains("loader: port /dev/ttyUSB0, file " + spin + ", 9 bytes", Download(spin));
		}

		[Fact]
		public void ALoaderThatWritesMoreThanAPipeHoldsIsReadToTheEnd()
		{
			string loader = Path.GetTempFileName();
			// Without a reader, the pipe stays full until timeout ends the writer.
			File.WriteAllText(loader, "#!/bin/sh\ntimeout 10 sh -c \"head -c 100000 /dev/zero | tr '\\\\0' x\"\n");
			System.Diagnostics.Process.Start("chmod", "+x " + loader).WaitForExit();
			Assert.Contains(new string('x', 100000) + "\r\n", Download(loader, loader));
		}

		[Fact]
		public void AMissingSpinFileShowsTheLoadersError()
		{
			Assert.Contains("loader: spin file not found: /tmp/none.spin", Download("/tmp/none.spin"));
		}
	}
}
