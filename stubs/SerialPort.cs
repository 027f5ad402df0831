// Stand-in for System.IO.Ports.SerialPort together with the analyzer board behind it, for
// machines that have neither. It lists one port, BoardPort; the board is simulated from what
// the program writes. Its 32 pins read as a binary count of the whole microseconds of the
// board's own time, which starts at 0 when the port opens.
using System;
using System.ComponentModel;
using System.Text;
using System.Threading;

namespace System.IO.Ports
{
	public class SerialPort : Component
	{
		public const string BoardPort = "/dev/ttyUSB0";
		const int SampleCount = 469;
		const long MatchLimit = 1L << 24;	// us of board time to wait for a pattern.

		readonly object sync = new object();
		readonly StringBuilder input = new StringBuilder();
		readonly StringBuilder output = new StringBuilder();
		string line = "";
		bool open;
		int session;	// Counts opens, so the worker of an earlier open stops.
		bool waiting;	// A pattern was not met in time: no answers until the port closes.
		long timeNs;
		uint mask, arm, trig;
		long period = 1000;

		public event SerialDataReceivedEventHandler DataReceived;

		public SerialPort() { PortName = "COM1"; }

		public SerialPort(IContainer container) : this() { container.Add(this); }

		public static string[] GetPortNames() { return new string[] { BoardPort }; }

		public string PortName { get; set; }
		public int BaudRate { get; set; }
		public Parity Parity { get; set; }
		public int DataBits { get; set; }
		public StopBits StopBits { get; set; }
		public Handshake Handshake { get; set; }
		public int ReadTimeout { get; set; }
		public int WriteTimeout { get; set; }
		public int ReadBufferSize { get; set; }
		public bool DtrEnable { get; set; }
		public int BytesToWrite { get { return 0; } }
		public bool IsOpen { get { lock (sync) return open; } }

		public int BytesToRead { get { lock (sync) return output.Length; } }

		public void Open()
		{
			if (PortName != BoardPort)
				throw new IOException("The port '" + PortName + "' does not exist.");
			int current;
			lock (sync)
			{
				open = true;
				current = ++session;
				waiting = false;
				timeNs = 0;
				line = "";
				input.Length = 0;
				output.Length = 0;
			}
			Thread board = new Thread(() => Run(current));
			board.IsBackground = true;
			board.Start();
		}

		public void Close()
		{
			lock (sync)
			{
				open = false;
				output.Length = 0;
				Monitor.PulseAll(sync);
			}
		}

		public void Write(string text)
		{
			lock (sync)
			{
				input.Append(text);
				Monitor.PulseAll(sync);
			}
		}

		public string ReadExisting()
		{
			lock (sync)
			{
				string text = output.ToString();
				output.Length = 0;
				return text;
			}
		}

		// The board: takes what was written, answers it, and raises DataReceived from this worker
		// thread as the real port does.
		void Run(int current)
		{
			while (true)
			{
				string text;
				lock (sync)
				{
					while (open && session == current && input.Length == 0)
						Monitor.Wait(sync);
					if (!open || session != current) return;
					text = input.ToString();
					input.Length = 0;
				}
				string answer = Board(text);
				if (answer.Length == 0) continue;
				lock (sync)
				{
					if (!open || session != current) return;
					output.Append(answer);
				}
				SerialDataReceivedEventHandler handler = DataReceived;
				if (handler != null) handler(this, null);
			}
		}

		string Board(string text)
		{
			StringBuilder answer = new StringBuilder();
			foreach (char c in text)
			{
				if (waiting) break;
				if (c == '\r')
				{
					Command(line);
					line = "";
					answer.Append("\rOK>");
					continue;
				}
				line += c;
				if (line == "c")
				{
					line = "";
					answer.Append(Capture());
				}
			}
			return answer.ToString();
		}

		void Command(string command)
		{
			if (command.Length < 2) return;
			string value = command.Substring(1);
			switch (command[0])
			{
				case 'm': mask = Convert.ToUInt32(value, 16); break;
				case 'a': arm = Convert.ToUInt32(value, 16); break;
				case 't': trig = Convert.ToUInt32(value, 16); break;
				case 'p': period = Convert.ToInt64(value); break;
			}
		}

		// Waits in board time for the arm pattern, then the trigger pattern, then samples.
		string Capture()
		{
			if (!WaitFor(arm) || !WaitFor(trig))
			{
				waiting = true;
				return "";
			}
			StringBuilder samples = new StringBuilder();
			for (int i = 0; i < SampleCount; i++)
			{
				if (i > 0) timeNs += period;
				samples.Append("$").Append(((uint)(timeNs / 1000)).ToString("X8"));
				samples.Append((i + 1) % 8 == 0 ? "\r" : " ");
			}
			samples.Append("\rOK>");
			return samples.ToString();
		}

		bool WaitFor(uint pattern)
		{
			long us = timeNs / 1000;
			for (long end = us + MatchLimit; us < end; us++)
			{
				if ((((uint)us ^ pattern) & mask) == 0)
				{
					timeNs = Math.Max(timeNs, us * 1000);
					return true;
				}
			}
			return false;
		}
	}
}
