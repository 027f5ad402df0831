/*
 * Checks the pieces the jobs rely on: the Project store of typed values kept as name:type:value
 * lines, MainForm's conversion of period labels to nanoseconds and of nanoseconds to display text,
 * and CommOptions restoring saved choices from the registry. Project is tested directly by saving
 * one instance and loading a new one from the same temporary file. The form rules are reached
 * through Harness.Call on private methods.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CsharpApplication.Tests
{
	// The rules that the jobs rest on: project values, periods and times, saved port options.
	public class RuleTests
	{
		/// <summary>
		/// Round trip through a real file, so every check sees what load parsed, not what set
		/// stored.
		/// </summary>
		static Project SavedAndLoaded(Action<Project> fill)
		{
			string file = Path.GetTempFileName();
			var saved = new Project(file);
			fill(saved);
			saved.save();
			var loaded = new Project(file);
			loaded.load();
			return loaded;
		}

		[Fact]
		public void ProjectKeepsEachTypedValue()
		{
			bool error = false;
			// An empty item and a colon inside an item check that list entries survive the line
			// format.
			var list = new ArrayList { "a", "", "b:c" };
			var hash = new Hashtable { { "RED", Color.Red }, { "N", 7 } };
			Project p = SavedAndLoaded(s =>
			{
				s.set("i", -5); s.set("l", 1L << 40); s.set("s", "x:y"); s.set("c", Color.Red);
				s.set("a", list); s.set("h", hash); s.set("empty", new ArrayList());
			});
			Assert.Equal(-5, p.getInt("i", ref error));
			Assert.False(error);
			Assert.Equal(1L << 40, p.getLong("l", ref error));
			// getLong also reads a value stored as int32.
			Assert.Equal(-5L, p.getLong("i", ref error));
			Assert.Equal("x:y", p.get("s"));
			Assert.Equal(Color.Red.ToArgb(), p.getColor("c", ref error).ToArgb());
			Assert.Equal(list.ToArray(), p.getArray("a", ref error).ToArray());
			Assert.Empty(p.getArray("empty", ref error));
			Hashtable h = p.getHash("h", ref error);
			// Hashtable values come back as strings: the colour as its ARGB number and 7 as "7".
			Assert.Equal(Color.Red.ToArgb().ToString(), h["RED"]);
			Assert.Equal("7", h["N"]);
			Assert.False(error);
		}

		[Fact]
		public void ProjectReadsWhatItSetAndSavesWhatItLoaded()
		{
			bool error = false;
			string file = Path.GetTempFileName();
			var p = new Project(file);
			p.set("s", "x:y"); p.set("i", 3);
			Assert.Equal("x:y", p.get("s"));
			Assert.Equal(3, p.getInt("i", ref error));
			p.save();
			string saved = File.ReadAllText(file);
			// i is written before s although s was set first, and the colon inside the string
			// value is kept.
			Assert.Equal("i:int32:3\ns:string:x:y\n", saved);
			p = new Project(file);
			p.load();
			// Loading and saving again gives exactly the same text.
			p.save();
			Assert.Equal(saved, File.ReadAllText(file));
		}

		[Fact]
		public void ProjectReportsMissingAndWrongTypedValues()
		{
			bool error = false;
			Project p = SavedAndLoaded(s => { s.set("s", "text"); s.set("l", 5L); s.set("u", 3000000000u); });
			// A missing name gives an empty string from get, and 0 with error set from getInt.
			Assert.Equal("", p.get("missing"));
			Assert.Equal(0, p.getInt("missing", ref error));
			Assert.True(error);
			// get returns empty for a value that is not a string, and getInt refuses an int64.
			Assert.Equal("", p.get("l"));
			Assert.Equal(0, p.getInt("l", ref error));
			Assert.True(error);
			Assert.Null(p.getArray("s", ref error));
			Assert.True(error);
			Assert.Null(p.getHash("s", ref error));
			// getColor gives White when the stored type does not match.
			Assert.Equal(Color.White, p.getColor("s", ref error));
			Assert.True(error);
			// An unsigned value too large for int32 fails getInt but is read by getLong.
			Assert.Equal(0, p.getInt("u", ref error));
			Assert.True(error);
			Assert.Equal(3000000000L, p.getLong("u", ref error));
			Assert.False(error);
			// set on a name that already has a value throws ArgumentException.
			Assert.Throws<ArgumentException>(() => p.set("s", "again"));
		}

		[Fact]
		public void ProjectRefusesALineWithoutAColon()
		{
			string file = Path.GetTempFileName();
			File.WriteAllText(file, "s:string:x\nno colon here\n");
			// load throws on a line without a colon instead of skipping it.
			Assert.Throws<ArgumentOutOfRangeException>(() => new Project(file).load());
		}

		static int Period(Harness h, string label)
		{
			var periods = h.Field<ToolStripComboBox>("tbCbPeriod");
			// Adds any label the list lacks so that arbitrary text can be tried. getPeriod reads
			// the selected label.
			if (!periods.Items.Contains(label)) periods.Items.Add(label);
			periods.SelectedItem = label;
			return (int)Harness.Call(h.Form, "getPeriod");
		}

		[Fact]
		public void PeriodLabelsGiveNanoseconds()
		{
			using (var h = new Harness())
			{
				Assert.Equal(12, Period(h, "12 ns"));
				Assert.Equal(250, Period(h, "250 ns"));
				Assert.Equal(2000, Period(h, "2 us"));
				Assert.Equal(3000000, Period(h, "3 ms"));
				// 2 s is 2,000,000,000 ns, which still fits in an int.
				Assert.Equal(2000000000, Period(h, "2 s"));
				int bad = 0;
				// A label whose number does not parse shows an error dialog, and getPeriod returns
				// -1.
				Assert.Equal("Period Setting Error", Harness.CloseDialog(() => bad = Period(h, "fast ns")));
				Assert.Equal(-1, bad);
			}
		}

		[Fact]
		public void TimesAreShownInTheirUnits()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// Invariant culture fixes the separators, so the expected strings hold on any machine.
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			try
			{
				using (var h = new Harness())
				{
					Func<long, object> time = ns => Harness.Call(h.Form, "getTimeStr", ns);
					// Nanoseconds show no decimals and larger units show two. A unit runs to a
					// thousand or more before the next, as 1,000 ns and 1,000.00 us show, and 90 s
					// reads 1.50 m.
					Assert.Equal("50 ns", time(50));
					Assert.Equal("1,000 ns", time(1000));
					Assert.Equal("5.00 us", time(5000));
					Assert.Equal("1,000.00 us", time(1000000));
					Assert.Equal("25.00 ms", time(25000000));
					Assert.Equal("2.00 s", time(2000000000));
					Assert.Equal("1.50 m", time(90000000000));
				}
			}
			finally { Thread.CurrentThread.CurrentCulture = culture; }
		}

		[Fact]
		public void PortOptionsRestoreSavedIndicesUntilOneIsNotANumber()
		{
			using (new Harness())
			{
				var reg = new MyRegistry();
				var names = new CommOptions();
				// Saved values are list indices, so 13 and 3 restore 115200 and 7. Parity x is not
				// a number, so restoring stops there, and the saved stop bits and echo are not
				// applied.
				reg.setString(names.BaudRateStr, "13");
				reg.setString(names.DataBitsStr, "3");
				reg.setString(names.ParityStr, "x");
				reg.setString(names.StopBitsStr, "2");
				reg.setString(names.EchoStr, "1");
				CommOptions options = null;
				// No error dialog comes up, which CloseDialog reports as an empty string.
				Assert.Equal("", Harness.CloseDialog(() => options = new CommOptions()));
				Assert.Equal("115200,n,7,1", options.getSettings());
				Assert.False(Harness.Get<RadioButton>(options, "rbEchoOn").Checked);

				// Removes the key the test wrote, named by MyRegistry's keystr field, so later
				// runs start without saved options.
				Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree((string)Harness.Get(reg, "keystr"));
				reg.dumpKeys();	// Nothing saved yet lists nothing.
			}
		}
	}
}
