using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CsharpApplication.Tests
{
	// Opens the program's main window on a clean registry and reaches its private parts the way
	// its own handlers do.
	class Harness : IDisposable
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
		public readonly MainForm Form;

		public Harness(string port = null, bool cleanRegistry = true)
		{
			if (cleanRegistry)
				Registry.CurrentUser.DeleteSubKeyTree((string)Get(new MyRegistry(), "keystr"), false);
			if (port != null)
				new MyRegistry().setString(new CommOptions().CommPortStr, port);
			Form = new MainForm();
			Form.Show();
			Application.DoEvents();
		}

		public static object Get(object o, string name) { return o.GetType().GetField(name, All).GetValue(o); }
		public static T Get<T>(object o, string name) { return (T)Get(o, name); }
		public static void Set(object o, string name, object value) { o.GetType().GetField(name, All).SetValue(o, value); }
		public static object Call(object o, string name, params object[] args) { return o.GetType().GetMethod(name, All).Invoke(o, args); }

		public object this[string name] { get { return Get(Form, name); } set { Set(Form, name, value); } }
		public T Field<T>(string name) { return (T)Get(Form, name); }
		public ArrayList Samples { get { return Field<ArrayList>("bitCapArray"); } }
		public void Click(string name) { Field<ToolStripItem>(name).PerformClick(); Application.DoEvents(); }

		public void Import(params string[] samples)
		{
			string file = System.IO.Path.GetTempFileName();
			System.IO.File.WriteAllText(file, string.Join("\n", samples) + "\n");
			Field<FileDialog>("openFile").FileName = file;
			CloseDialog(() => Click("importDataToolStripMenuItem"), null, Field<FileDialog>("openFile"));
		}

		// Runs action and closes each modal dialog that it opens, after whileOpen; the form of
		// accept answers OK, the others Cancel. Returns the last dialog's title, or null when none
		// opened.
		public static string CloseDialog(Action action, Action whileOpen = null, FileDialog accept = null)
		{
			var known = new List<Form>();
			foreach (Form f in Application.OpenForms) known.Add(f);
			string title = null;
			var timer = new Timer { Interval = 200 };
			timer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms)
					if (!known.Contains(f) && f.Modal)
					{
						known.Add(f);
						title = f.Text;
						if (whileOpen != null) whileOpen();
						whileOpen = null;
						if (accept != null && typeof(CommonDialog).GetField("form", All).GetValue(accept) == f)
						{
							// Mono's file dialog answers Cancel when its form closes, unless this is set.
							typeof(FileDialog).GetField("disable_form_closed_event", All).SetValue(accept, true);
							f.DialogResult = DialogResult.OK;
						}
						else f.Close();
						return;
					}
			};
			timer.Start();
			try { action(); }
			finally { timer.Stop(); timer.Dispose(); }
			return title;
		}

		public void Dispose()
		{
			var open = new List<Form>();
			foreach (Form f in Application.OpenForms) open.Add(f);
			foreach (Form f in open) f.Dispose();
		}
	}
}
