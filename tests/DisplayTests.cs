/*
 * Exercises the display side of MainForm by setting its fields and calling its private handlers
 * through Harness, then reading the fields they change. Samples are loaded with Import, usually
 * from Count, so sample i holds the value i and every pin's trace is known. Lanes are addressed by
 * the y coordinates LaneY gives. Key and mouse input goes straight to the handlers, followed by
 * DoEvents so queued work runs before the assertions.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace CsharpApplication.Tests
{
	// The display, pattern, group and clock jobs, through MainForm's own buttons and handlers.
	public class DisplayTests
	{
		/// <summary>
		/// Makes n samples in the eight-digit hex form the program keeps, each holding its own
		/// index: Count(3) gives 00000000, 00000001, 00000002.
		/// </summary>
		static string[] Count(int n)
		{
			var samples = new string[n];
			for (int i = 0; i < n; i++) samples[i] = i.ToString("X8");
			return samples;
		}

		/// <summary>
		/// bits holds the 32 pin buttons in pin order, so index n is pin n.
		/// </summary>
		static ToolStripButton Pin(Harness h, int n) { return (ToolStripButton)h.Field<ArrayList>("bits")[n]; }
		static string Text(Harness h, string box) { return h.Field<ToolStripItem>(box).Text; }

		// The y coordinate of a lane on the display, as the painter lays them out.
		static int LaneY(Harness h, int lane) { return (int)h["yoff"] + lane * (int)h["ydiv"] + 1; }

		static void Key(Harness h, Keys key)
		{
			// Sends the key to the splitter's handler as if it had focus. DoEvents lets any redraw
			// it queues finish before the check.
			Harness.Call(h.Form, "split_KeyDown", h.Form, new KeyEventArgs(key));
			Application.DoEvents();
		}

		[Fact]
		public void PinButtonsSetAndShowThePatterns()
		{
			using (var h = new Harness())
			{
				// Chooses which pattern the pin buttons edit. Typing that pattern then checks
				// exactly its set pins, and 000000F0 is pins 4 to 7.
				h.Field<ToolStripComboBox>("tbBitAll").SelectedIndex = 1;	// Mask
				h.Field<ToolStripTextBox>("tbMaskPattern").Text = "000000F0";
				Assert.True(Pin(h, 4).Checked && Pin(h, 7).Checked);
				Assert.False(Pin(h, 3).Checked || Pin(h, 8).Checked);
				// Clicking pin 0 sets that bit in the chosen pattern, and flip all inverts every
				// bit: 000000F1 becomes FFFFFF0E, while the trigger pattern stays zero.
				h.Click("tbBit0");
				Assert.Equal("000000F1", Text(h, "tbMaskPattern"));
				h.Click("tbFlipAll");
				Assert.Equal("FFFFFF0E", Text(h, "tbMaskPattern"));
				Assert.Equal("00000000", Text(h, "tbTriggerPattern"));

				// Switching to the arm pattern reloads the buttons from it, so pin 1 stays clear
				// until the arm pattern sets it.
				h.Field<ToolStripComboBox>("tbBitAll").SelectedIndex = 2;	// Arm
				Assert.False(Pin(h, 1).Checked);
				h.Field<ToolStripTextBox>("tbArmPattern").Text = "00000002";
				Assert.True(Pin(h, 1).Checked);

				h.Import(Count(8));
				// The show pattern picks which pins get lanes: 00000005 has bits 0 and 2, so
				// bitnums lists those two.
				h.Field<ToolStripTextBox>("tbShowPattern").Text = "00000005";
				Assert.Equal(new object[] { 0, 2 }, h.Field<ArrayList>("bitnums").ToArray());
			}
		}

		[Fact]
		public void ZoomAndPan()
		{
			using (var h = new Harness())
			{
				h.Import(Count(100));
				// zoom takes the combo's value, and each zoom in adds it to xzoom: 1 + 5 = 6. Zoom
				// out takes it off again.
				h.Field<ToolStripComboBox>("zoomFactorCombo").SelectedItem = "5";
				Assert.Equal(5, h["zoom"]);
				h.Click("tbZoomIn");
				Assert.Equal(6, h["xzoom"]);
				h.Click("tbZoomOut");
				Assert.Equal(1, h["xzoom"]);
				// Each pan moves sampleperiodOff by one, so right, right, left ends at 1, and pan
				// to trigger puts it back to 0.
				h.Click("tbPanRight");
				h.Click("tbPanRight");
				h.Click("tbPanLeft");
				Assert.Equal(1, h["sampleperiodOff"]);
				h.Click("tbPanTrigger");
				Assert.Equal(0, h["sampleperiodOff"]);

				// The menu zoom in also moves the offset, to 5 here, and zoom out undoes both.
				// Either reset returns xzoom to 1.
				h.Click("zoomInToolStripMenuItem");
				Assert.Equal(new[] { 6, 5 }, new[] { (int)h["xzoom"], (int)h["sampleperiodOff"] });
				h.Click("zoomOutToolStripMenuItem");
				Assert.Equal(new[] { 1, 0 }, new[] { (int)h["xzoom"], (int)h["sampleperiodOff"] });
				h.Click("zoomInToolStripMenuItem");
				h.Click("popZoomReset");
				Assert.Equal(new[] { 1, 0 }, new[] { (int)h["xzoom"], (int)h["sampleperiodOff"] });
				h.Click("tbZoomIn");
				h.Click("zoomResetToolStripMenuItem");
				Assert.Equal(1, h["xzoom"]);

				// Double-clicking the display zooms in by the same step as the button.
				Harness.Call(h.Form, "disp_DoubleClick", h.Form, EventArgs.Empty);
				Assert.Equal(6, h["xzoom"]);
				// Ctrl+Home sets the offset to 0, and Ctrl+Right then moves it to 50.
				Key(h, Keys.Control | Keys.Home);
				Assert.Equal(0, h["sampleperiodOff"]);
				Key(h, Keys.Control | Keys.Right);
				Assert.Equal(50, h["sampleperiodOff"]);
				Key(h, Keys.Control | Keys.Left);
				// Down zooms back out to 1, and Ctrl+Up raises xzoom by 50 to 51.
				Key(h, Keys.Down);
				Assert.Equal(1, h["xzoom"]);
				Key(h, Keys.Control | Keys.Up);
				Assert.Equal(51, h["xzoom"]);
			}
		}

		[Fact]
		public void StatusBarShowsPinTickTimeAndValueUnderThePointer()
		{
			using (var h = new Harness())
			{
				h.Import(Count(100));
				// getX maps a sample index to its x pixel. Adding one lands inside sample 10
				// instead of on its border.
				int x = (int)Harness.Call(h.Form, "getX", 10) + 1;
				Harness.Call(h.Form, "disp_MouseMove", h.Form, new MouseEventArgs(MouseButtons.None, 0, x, LaneY(h, 3), 0));
				Assert.Equal("3", Text(h, "sbTrace"));
				Assert.Equal("10", Text(h, "sbTick"));
				Assert.Equal("0000000A", Text(h, "sbValue"));
				Assert.Equal("500 ns", Text(h, "sbTime"));
			}
		}

		[Fact]
		public void InvertColors()
		{
			using (var h = new Harness())
			{
				// Invert colours is a toggle: the first click lightens the background and turns
				// the default trace colour blue, and the second restores black and orange.
				h.Click("optInvertColors");
				Assert.Equal(Color.FloralWhite, h.Field<Panel>("disp").BackColor);
				Assert.Equal(Color.Blue, h["bitColorDefault"]);
				h.Click("optInvertColors");
				Assert.Equal(Color.Black, h.Field<Panel>("disp").BackColor);
				Assert.Equal(Color.Orange, h["bitColorDefault"]);
			}
		}

		static void NewGroup(Harness h, string name)
		{
			// Typed names are stored upper-case, as the BUS and CLK keys below show.
			h.Field<ToolStripTextBox>("popTbNewGroup").Text = name;
			h.Click("tbNewGroupOk");
		}

		static void AddToGroup(Harness h, int fromLane, int toLane)
		{
			// mousey and mousey2 mark the first and last lane covered. Opening the drop-down takes
			// these lanes, and Ok then puts their pins into the group, so lanes 1 to 3 give pins
			// 1, 2 and 3.
			h["mousey"] = LaneY(h, fromLane);
			h["mousey2"] = LaneY(h, toLane);
			Harness.Call(h.Form, "popAddToGroup_DropDown", h.Form, EventArgs.Empty);
			h.Click("popAddToGroupOk");
		}

		/// <summary>
		/// Gives null once a group is deleted, since a Hashtable returns null for a missing key.
		/// </summary>
		static ArrayList Group(Harness h, string name) { return (ArrayList)h.Field<Hashtable>("groups")[name]; }

		[Fact]
		public void Groups()
		{
			using (var h = new Harness())
			{
				h.Import("00000000", "0000000B");
				NewGroup(h, "bus");
				NewGroup(h, "clk");
				var bar = h.Field<ToolStrip>("tbGroup");
				// Five items: the first bar item, then a name label and a value label for each of
				// the two groups.
				Assert.Equal(5, bar.Items.Count);
				Assert.Equal("BUS", bar.Items[1].Text);
				AddToGroup(h, 1, 3);
				Assert.Equal(new object[] { 1, 2, 3 }, Group(h, "BUS").ToArray());
				// Pins added to a group take the group's colour, as pin 2's entry in bitcolors
				// shows.
				Assert.Equal(h.Field<Hashtable>("groupcolors")["BUS"], h.Field<ArrayList>("bitcolors")[2]);
				// showGroups fills every group's value label from the sample at the given index.
				Harness.Call(h.Form, "showGroups", 1);
				Assert.Equal("5", bar.Items[2].Text);	// 0000000B holds 1, 0, 1 on pins 1 to 3.

				// Deleting from a group uses only mousey and removes the pin of that one lane.
				h["mousey"] = LaneY(h, 2);
				h.Click("popDeleteFromGroup");
				Assert.Equal(new object[] { 1, 3 }, Group(h, "BUS").ToArray());

				AddToGroup(h, 0, 0);
				// The delete-group drop-down must be opened to fill its list before CLK can be
				// chosen. Deleting CLK removes its two bar items.
				Harness.Call(h.Form, "popDelGroup_DropDown", h.Form, EventArgs.Empty);
				h.Field<ToolStripComboBox>("popCbDelGroup").SelectedItem = "CLK";
				h.Click("popDelGroupOk");
				Assert.Null(Group(h, "CLK"));
				Assert.Equal(3, bar.Items.Count);

				// Clicking a group's name on the bar deletes that group, leaving only the first
				// item.
				bar.Items[1].PerformClick();
				Assert.Null(Group(h, "BUS"));
				Assert.Single(bar.Items);

				// Both delete-all items, one in the pop-up menu and one in the main menu, empty
				// groups and the bar.
				NewGroup(h, "a");
				h.Click("popDeleteAllGroups");
				NewGroup(h, "b");
				h.Click("mbDeleteAllGroups");
				Assert.Empty(h.Field<Hashtable>("groups"));
				Assert.Single(bar.Items);

				// With pins 1 and 3 shown, lanes 0 and 1 are those pins.
				h.Field<ToolStripTextBox>("tbShowPattern").Text = "0000000A";
				NewGroup(h, "odd");
				Harness.Call(h.Form, "popAddToGroup_DropDown", h.Form, EventArgs.Empty);	// Opened once without Ok.
				// Lanes now map through the shown pins, so lanes 0 and 1 add pins 1 and 3. Delete
				// and add act on the pin of the lane under the pointer.
				AddToGroup(h, 0, 1);
				Assert.Equal(new object[] { 1, 3 }, Group(h, "ODD").ToArray());
				h["mousey"] = LaneY(h, 1);
				h.Click("popDeleteFromGroup");
				Assert.Equal(new object[] { 1 }, Group(h, "ODD").ToArray());
				AddToGroup(h, 1, 1);
				Assert.Equal(new object[] { 1, 3 }, Group(h, "ODD").ToArray());
			}
		}

		[Fact]
		public void SetArmAndTriggerTakeTheMaskedSampleUnderThePointer()
		{
			using (var h = new Harness())
			{
				h.Import("00000000", "000000A5");
				h.Field<ToolStripTextBox>("tbMaskPattern").Text = "0000000F";
				// Points just inside sample 1, 000000A5. Setting arm or trigger keeps only the
				// masked bits: mask 0F gives 5, F0 gives A0 and FF gives A5.
				h["mousex"] = (int)Harness.Call(h.Form, "getX", 1) + 1;
				h.Click("popSetArm");
				Assert.Equal(5, h["arm"]);
				h.Field<ToolStripTextBox>("tbMaskPattern").Text = "000000F0";
				h.Click("popSetTrigger");
				Assert.Equal(0xA0, h["trig"]);
				h.Field<ToolStripTextBox>("tbMaskPattern").Text = "000000FF";
				h.Click("popSetArmTrigger");
				Assert.Equal(new[] { 0xA5, 0xA5 }, new[] { (int)h["arm"], (int)h["trig"] });
			}
		}

		[Fact]
		public void ClockFrequencyRebuildsThePeriodListAndRefusesBadValues()
		{
			using (var h = new Harness())
			{
				var periods = h.Field<ToolStripComboBox>("tbCbPeriod");
				var clock = h.Field<ToolStripTextBox>("propFreqToolStripTextBox");
				// A 100 MHz clock rebuilds the period list from 10 ns, doubling each step, and
				// getPeriod then gives 10.
				clock.Text = "100000000";
				h.Click("propFreqOkToolStripMenuItem");
				Assert.Equal(new object[] { "10 ns", "20 ns", "40 ns" }, new[] { periods.Items[0], periods.Items[1], periods.Items[2] });
				Assert.Equal(10, Harness.Call(h.Form, "getPeriod"));
				// A refused number and a word each raise a dialog and leave the period list as it
				// was.
				foreach (string bad in new[] { "999999", "fast" })
				{
					clock.Text = bad;
					Assert.NotNull(Harness.CloseDialog(() => h.Click("propFreqOkToolStripMenuItem")));
					Assert.Equal("10 ns", periods.Items[0]);
				}
			}
		}
	}
}
