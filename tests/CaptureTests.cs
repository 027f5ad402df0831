/*
 * Drives MainForm's capture buttons against the board reached through the port name Board, then
 * checks the sample list, the buttons' checked state and the console text after each run. Each
 * test builds its own Harness inside a using block. The tests cover snapshot, triggered capture,
 * cancelling a wait with a second click, continuous capture, the console, saved port options and a
 * port the board does not list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace CsharpApplication.Tests
{
	// Captures through the stand-in board of stubs/SerialPort.cs, whose pins count microseconds.
	public class CaptureTests
	{
		const string Board = "/dev/ttyUSB0";

		/// <summary>
		/// Samples are kept as hexadecimal strings, so Convert with base 16 turns "00000005" into
		/// 5.
		/// </summary>
		static uint Sample(Harness h, int i) { return Convert.ToUInt32((string)h.Samples[i], 16); }

		[Fact]
		public void SnapshotFillsTheSamples()
		{
			using (var h = new Harness(Board))
			{
				h.Click("tbSnap1");
				Assert.Equal(469, h.Samples.Count);
				Assert.False(h.Field<ToolStripButton>("tbSnap1").Checked);
			}
		}

		[Fact]
		public void CaptureStartsAtTheTriggerPatternAndTakesThePeriod()
		{
			using (var h = new Harness(Board))
			{
				// Mask 0000000F compares only pins 0 to 3, so with arm 3 and trigger 5 the first
				// kept sample must have its low nibble equal to 5, which the assertion below
				// checks.
				h.Field<ToolStripTextBox>("tbMaskPattern").Text = "0000000F";
				h.Field<ToolStripTextBox>("tbArmPattern").Text = "00000003";
				h.Field<ToolStripTextBox>("tbTriggerPattern").Text = "00000005";
				// The period is read back below as sampleperiod 1000, so the period is held in
				// nanoseconds.
				h.Field<ToolStripComboBox>("tbCbPeriod").SelectedItem = "1 us";
				h.Click("tbCapture");
				Assert.Equal(469, h.Samples.Count);
				Assert.Equal(5u, Sample(h, 0) & 0xF);
				// The pins count microseconds and the period is 1 us, so each sample is the
				// previous one plus one.
				Assert.Equal(Sample(h, 0) + 1, Sample(h, 1));
				Assert.Equal(1000, h["sampleperiod"]);
			}
		}

		[Fact]
		public void ATriggerThatNeverComesWaitsUntilCaptureIsClickedAgain()
		{
			using (var h = new Harness(Board))
			{
				// Preloads one sample so that the test can show a cancelled capture leaves the old
				// samples in place.
				h.Import("00000001");
				// Pin 31 would first be high after 2^31 us, past the time the board waits.
				h.Field<ToolStripTextBox>("tbMaskPattern").Text = "80000000";
				h.Field<ToolStripTextBox>("tbTriggerPattern").Text = "80000000";
				// The tick can only run while the capture click below is still waiting. Its second
				// click on tbCapture therefore arrives during the capture and ends the wait.
				var timer = new Timer { Interval = 1500 };
				timer.Tick += (s, e) => { timer.Stop(); h.Click("tbCapture"); };
				timer.Start();
				h.Click("tbCapture");
				// Only the preloaded sample remains, and the button is unchecked again.
				Assert.Equal(new object[] { "00000001" }, h.Samples.ToArray());
				Assert.False(h.Field<ToolStripButton>("tbCapture").Checked);
			}
		}

		[Fact]
		public void CaptureContinuouslyRepeatsUntilClickedAgain()
		{
			using (var h = new Harness(Board))
			{
				// Collects the first sample of each run seen. More than two different ones prove
				// that the capture repeated with fresh data.
				var firsts = new HashSet<string>();
				var timer = new Timer { Interval = 50 };
				int ticks = 0;
				timer.Tick += (s, e) =>
				{
					timer.Stop();
					if (h.Samples.Count > 0) firsts.Add((string)h.Samples[0]);
					// Stops after three distinct first samples or after 200 ticks, so a capture
					// that stalls still lets the test end and fail on the count.
					if (firsts.Count > 2 || ++ticks > 200) { h.Click("tbCaptureCont"); return; }
					// Zoom clicks while it runs redraw the traces, also in the middle of a paint.
					h.Click("tbZoomIn");
					h.Click("tbZoomOut");
					// Each tick stops the timer first and restarts it here, so ticks cannot pile
					// up while the clicks run.
					timer.Start();
				};
				timer.Start();
				h.Click("tbCaptureCont");
				Assert.True(firsts.Count > 2);
				Assert.False(h.Field<ToolStripButton>("tbCaptureCont").Checked);
				// Once stopped, the port must be closed again; IsOpen is read by reflection on the
				// serial field.
				Assert.False((bool)h["serial"].GetType().GetProperty("IsOpen").GetValue(h["serial"]));
			}
		}

		[Fact]
		public void ConsoleShowsTheTraffic()
		{
			using (var h = new Harness(Board))
			{
				// With the console shown, a snapshot's commands appear as sent, each ending in a
				// carriage return, together with the board's OK> prompt.
				h.Click("tbShowConsole");
				h.Click("tbSnap1");
				string console = h.Field<TextBox>("tbConsole").Text;
				Assert.Contains("m00000000\r", console);
				Assert.Contains("p12\r", console);
				Assert.Contains("OK>", console);

				// Two answers that come before the console is updated are both shown, in order.
				var box = h.Field<TextBox>("tbConsole");
				// Clears the box and opens the port directly, so only the two answers below reach
				// it.
				box.Text = "";
				Harness.Call(h["serial"], "Open");
				var port = h.Field<CommPort>("commPort");
				port.send("\r");
				// Each sleep gives the board time to answer before the next send. DoEvents then
				// lets the queued console updates reach the box.
				System.Threading.Thread.Sleep(200);
				port.send("c");
				System.Threading.Thread.Sleep(200);
				Application.DoEvents();
				Assert.StartsWith("\rc\r\nOK>", box.Text);
				// Splitting on '$' gives one more piece than there are marks, hence the minus one.
				Assert.Equal(469, box.Text.Split('$').Length - 1);
			}
		}

		[Fact]
		public void PortSettingsAreSavedAndRestored()
		{
			// No board name is passed here, yet the options dialog below must still show Board as
			// the port.
			using (var h = new Harness())
			{
				h.Click("portToolStripMenuItem");
				var options = h.Field<CommOptions>("commOpts");
				Assert.Equal(Board, Harness.Get<ComboBox>(options, "cbPort").Text);
				Harness.Get<ComboBox>(options, "cbSpeed").SelectedItem = "115200";
				Harness.Get<ComboBox>(options, "cbParity").SelectedItem = "Odd";
				Harness.Get<ComboBox>(options, "cbStopBits").SelectedItem = "1.5";
				Harness.Get<RadioButton>(options, "rbEchoOn").Checked = true;
				Harness.Get<RadioButton>(options, "rbRtsCts").Checked = true;
				// Ok saves the choices. A fresh CommOptions then reads them back, checked both as
				// text and as the System.IO.Ports enum values cast to short.
				Harness.Get<Button>(options, "butok").PerformClick();

				var again = new CommOptions();
				Assert.Equal(Board, again.getCommPort());
				Assert.Equal(115200, again.getSpeed());
				Assert.Equal("Odd", Harness.Get<ComboBox>(again, "cbParity").Text);
				Assert.Equal((short)System.IO.Ports.Parity.Odd, again.getParity());
				Assert.Equal((short)System.IO.Ports.StopBits.OnePointFive, again.getStopBits());
				Assert.True(Harness.Get<RadioButton>(again, "rbEchoOn").Checked);
				Assert.True(Harness.Get<RadioButton>(again, "rbRtsCts").Checked);
				// This second dialog is never shown, only disposed.
				again.Dispose();
			}
		}

		[Fact]
		public void APortTheBoardDoesNotListKeepsTheSamples()
		{
			// The board does not list COM9, so opening fails and CloseDialog returns "Port Open
			// Error" from the dialog it dismisses.
			using (var h = new Harness("COM9"))
			{
				h.Import("00000001", "00000002");
				Assert.Equal("Port Open Error", Harness.CloseDialog(() => h.Click("tbSnap1")));
				// A failed snapshot leaves the earlier samples untouched.
				Assert.Equal(new object[] { "00000001", "00000002" }, h.Samples.ToArray());
			}
		}
	}
}
