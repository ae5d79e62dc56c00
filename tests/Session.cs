using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WCLogView.Tests
{
	/// <summary>
	/// Runs the program as Main joins it, on its own STA thread, against a fresh copy of
	/// stubs/server laid in a folder of its own, which the stand-in registry's ImagePath names
	/// (the program reads the logs in that folder). A timer records each dialog that opens,
	/// hands it to the test's handler and, unless the handler takes it, presses its accept button
	/// or closes it. The script runs once the main form stands alone, then the main form is closed.
	/// </summary>
	public class Session
	{
		public static readonly string ServerDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Server");
		public static readonly string ServiceKey = @"SYSTEM\CurrentControlSet\Services\PowerTerm WebConnect Server 5.6";
		public static readonly string ImagePath = "\"" + ServerDir + "\\PtServer.exe\"";
		public static readonly string Profile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		static readonly string Stubs = FindStubs(Path.GetDirectoryName(Application.ExecutablePath));
		static Exception error;

		public frmMain Main;
		/// <summary>Each dialog in order: a message box as "Caption: text", a form as "Type: all its text".</summary>
		public List<string> Dialogs = new List<string>();
		Func<Form, bool> onDialog;

		static Session()
		{
			string registry = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Copy(Path.Combine(Stubs, "registry"), registry);
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
			Registry.LocalMachine.CreateSubKey(ServiceKey).SetValue("ImagePath", ImagePath);
			Environment.SetEnvironmentVariable("USERPROFILE", Profile);
			Application.ThreadException += (o, e) => error = error ?? e.Exception;
		}

		public static Session Run(Action<Session> script, Func<Form, bool> onDialog = null)
		{
			Copy(Path.Combine(Stubs, "server", "Server"), ServerDir);
			Copy(Path.Combine(Stubs, "server", "ComPortal"), Path.Combine(ServerDir, "..", "ComPortal"));
			if (Directory.Exists(Profile)) Directory.Delete(Profile, true);
			Directory.CreateDirectory(Path.Combine(Profile, "Desktop"));
			error = null;
			Session s = new Session { onDialog = onDialog ?? (f => false) };
			Thread thread = new Thread(() => s.Loop(script));
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();
			Assert.True(thread.Join(60000), "the program did not end: " + string.Join(" / ", s.Dialogs));
			if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
			return s;
		}

		void Loop(Action<Session> script)
		{
			List<Form> seen = new List<Form>();
			bool started = false;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += delegate
			{
				Form[] open = Application.OpenForms.Cast<Form>().Where(f => !f.IsDisposed).ToArray();
				foreach (Form f in open.Where(f => !(f is frmMain) && f.Visible && !seen.Contains(f)))
				{
					seen.Add(f);
					FieldInfo message = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					Dialogs.Add(message != null ? f.Text + ": " + message.GetValue(f) : f.GetType().Name + ": " + AllText(f));
					if (!onDialog(f)) f.BeginInvoke(new Action(() => { if (f.AcceptButton != null) f.AcceptButton.PerformClick(); else f.Close(); }));
				}
				Main = Main ?? open.OfType<frmMain>().FirstOrDefault();
				if (!started && Main != null && Main.IsHandleCreated && open.Length == 1)
				{
					started = true;
					Main.BeginInvoke(new Action(() =>
					{
						try { script(this); }
						catch (Exception e) { error = error ?? e; }
						if (!Main.IsDisposed) Main.Close();
					}));
				}
			};
			timer.Start();
			try { typeof(frmMain).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null); }
			catch (Exception e) { error = error ?? e; }
			timer.Dispose();
		}

		public T Get<T>(string field)
		{
			return (T)typeof(frmMain).GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Main);
		}

		public void Click(string button)
		{
			Get<Button>(button).PerformClick();
		}

		public void ChooseLog(int log)
		{
			Get<ComboBox>("cboLog").SelectedIndex = log;
		}

		public ListView List
		{
			get { return Get<ListView>("listViewer"); }
		}

		/// <summary>The list's rows, each as "#|Date|Time|Type|Log".</summary>
		public string[] Rows
		{
			get { return List.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text))).ToArray(); }
		}

		/// <summary>Selects row i and double-clicks the list, as a user opens an entry's details.</summary>
		public void DoubleClickRow(int i)
		{
			List.Items[i].Selected = true;
			typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(List, new object[] { EventArgs.Empty });
		}

		public static string AllText(Control c)
		{
			return c.Text + "\n" + string.Concat(c.Controls.Cast<Control>().Select(AllText));
		}

		public static string FileOf(int log)
		{
			string[] names = { "PtServer.LOG", "PtStarter.LOG", Path.Combine("..", "ComPortal", "ComPortal.LOG"), "PtServer Errors.csv", "PtServer System Information.csv", "PtServer CommLog.csv" };
			return Path.Combine(ServerDir, names[log]);
		}

		static void Copy(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string d in Directory.GetDirectories(from)) Copy(d, Path.Combine(to, Path.GetFileName(d)));
			foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)), true);
		}

		static string FindStubs(string dir)
		{
			while (!Directory.Exists(Path.Combine(dir, "stubs"))) dir = Path.GetDirectoryName(dir);
			return Path.Combine(dir, "stubs");
		}
	}
}
