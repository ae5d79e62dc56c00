using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace WCLogView.Tests
{
	/// <summary>One test a job of shared/JOBS.md, each driving frmMain as the program joins it.</summary>
	public class JobTests
	{
		static readonly string[] ServerLog =
		{
			"1|12/01/26|08:00:01|INFO|[Server] Server started without errors",
			"2|12/01/26|08:00:02|INFO|Loading configuration file PtServer.cfg",
			"3|12/01/26|08:00:03|WARN|WARNING: 2 of 25 licenses are left",
			"4|12/01/26|08:01:10|INFO|User jdoe LOGGED-IN from WS-ACCT-04",
			"5|12/01/26|08:05:42|ERR |ERROR 1043 while opening session 7",
			"6|12/01/26|08:06:00|INFO|User asmith LOGIN-LOST from WS-SALES-11",
			"7|12/01/26|08:30:00|INFO|User jdoe LOGGED-OUT",
			"8|12/01/26|08:30:01|INFO|Logoff message sent to jdoe",
			"9|12/01/26|09:00:00|INFO|Check of the license server done",
		};

		[Fact]
		public void Start_ShowsAcknowledgeThenListsTheServerLog()
		{
			string[] rows = null;
			Session s = Session.Run(x => rows = x.Rows);
			Assert.StartsWith("Acknowledge: ", s.Dialogs.Single());
			Assert.Equal(ServerLog, rows);
		}

		[Fact]
		public void Start_WithoutTheServiceKey_SaysNotInstalledAndEnds()
		{
			string key = Session.ServiceKey; // lays the stand-in registry before its first use
			Registry.LocalMachine.DeleteSubKeyTree(key);
			try
			{
				bool ran = false;
				Session s = Session.Run(x => ran = true);
				Assert.Equal("WebConnect Not Found: PowerTerm WebConnect 5.x is not installed on this server.", s.Dialogs[0]);
				Assert.False(ran, string.Join(" / ", s.Dialogs));
			}
			finally
			{
				Registry.LocalMachine.CreateSubKey(key).SetValue("ImagePath", Session.ImagePath);
			}
		}

		[Fact]
		public void Agreement_OpensFromAcknowledgeWithTheWholeLicence()
		{
			Session s = Session.Run(x => { }, f =>
			{
				if (!(f is Acknowledge)) return false;
				Button agreement = f.Controls.OfType<Button>().First(b => b.Text.Contains("Agreement"));
				f.BeginInvoke(new Action(() => { agreement.PerformClick(); f.Close(); }));
				return true;
			});
			Assert.StartsWith("Agreement: ", s.Dialogs[1]);
			Assert.Contains("LORSALIA SOFTWARE LTD.\r\nEND USER LICENSE AGREEMENT", s.Dialogs[1]);
			Assert.Contains("You may not assign these Terms to any third party.", s.Dialogs[1]);
		}

		[Fact]
		public void TextLogs_ListTheEntriesAfterTheRecycleLineInTheirColours()
		{
			Session.Run(x =>
			{
				ListViewItem[] items = x.List.Items.Cast<ListViewItem>().ToArray();
				Assert.Equal(Color.Yellow, items[2].BackColor);
				Assert.Equal(Color.Red, items[4].BackColor);
				Assert.Equal(Color.Blue, items[0].ForeColor);
				Assert.NotEqual(Color.Red, items[0].BackColor);
				x.ChooseLog(1);
				Assert.Equal(new[] { "1|12/01/26|07:59:58|INFO|Starter running", "2|12/01/26|07:59:59|INFO|Starting PtServer.exe", "3|12/01/26|08:00:00|INFO|PtServer.exe is running" }, x.Rows);
				x.ChooseLog(2);
				Assert.Equal(new[] { "1|12/01/26|08:00:05|INFO|Portal started", "2|12/01/26|08:10:20|ERR |ERROR: portal page request timed out", "3|12/01/26|08:12:00|INFO|Portal page served to WS-ACCT-04" }, x.Rows);
				Assert.Equal(Color.Red, x.List.Items[1].BackColor);
				// A blank line and a line with no text after the recycle line are passed over.
				List<string> lines = File.ReadAllLines(Session.FileOf(0)).ToList();
				lines.InsertRange(lines.Count - 1, new[] { "", "12/01/26 10:00:00 [0000006] INFO :" });
				File.WriteAllText(Session.FileOf(0), string.Join("\r\n", lines) + "\r\n");
				x.ChooseLog(0);
				Assert.Equal(ServerLog, x.Rows);
			});
		}

		[Fact]
		public void Filter_ListsOnlyTheMatchingEntriesOfTheServerLog()
		{
			Session s = Session.Run(x =>
			{
				ComboBox filter = x.Get<ComboBox>("cboType");
				Assert.Equal(new[] { "All Events", "General Server Logs", "Login Events", "Logout Events" }, filter.Items.Cast<string>());
				filter.SelectedIndex = 1;
				Assert.Equal(new[] { "1|[Server] Server started without errors", "2|Loading configuration file PtServer.cfg", "3|Check of the license server done" }, NumberAndLog(x));
				filter.SelectedIndex = 2;
				Assert.Equal(new[] { "1|User jdoe LOGGED-IN from WS-ACCT-04", "2|User asmith LOGIN-LOST from WS-SALES-11" }, NumberAndLog(x));
				x.DoubleClickRow(0);
				filter.SelectedIndex = 3;
				Assert.Equal(new[] { "1|User jdoe LOGGED-OUT", "2|Logoff message sent to jdoe" }, NumberAndLog(x));
				x.ChooseLog(3);
				Assert.Equal(new[] { "All Events" }, filter.Items.Cast<string>());
			});
			// The continuation lines of the error left out by the filter stay with the error.
			Assert.Contains("User jdoe LOGGED-IN from WS-ACCT-04", s.Dialogs[1]);
			Assert.DoesNotContain("Channel 7", s.Dialogs[1]);
		}

		static string[] NumberAndLog(Session x)
		{
			return x.Rows.Select(r => r.Split('|')[0] + "|" + r.Split('|')[4]).ToArray();
		}

		[Fact]
		public void ErrorLog_ListsEachLineInRedWithSeverityAndCode()
		{
			Session.Run(x =>
			{
				x.ChooseLog(3);
				Assert.Equal(new[] { "1|26-12-01|08:05:42|Error (1043)|Session channel closed", "2|26-12-01|08:20:13|Critical (2007)|License server not reached" }, x.Rows);
				Assert.All(x.List.Items.Cast<ListViewItem>(), i => Assert.Equal(Color.Red, i.ForeColor));
			});
		}

		[Fact]
		public void SystemInformationLog_ListsEachLineWithItsOwnDateAndDetails()
		{
			Session s = Session.Run(x =>
			{
				x.ChooseLog(4);
				Assert.Equal(new[] { "1|26-12-01|08:15:00|Info|System Runtime Information", "2|26-12-01|08:30:00|Info|System Runtime Information",
					"3|26-12-01|08:45:00|Info|System Runtime Information" }, x.Rows);
				x.DoubleClickRow(1);
			});
			Assert.Contains("Time: 08:30:00", s.Dialogs[1]);
			Assert.Contains("System Uptime: 00:30:00\r\nKernel CPU/Percent: 4.0 / 2\r\nUser CPU/Percent: 13.0 / 5\r\nCPU/Percent: 17.0 / 7\r\n", s.Dialogs[1]);
		}

		[Fact]
		public void CommunicationLog_ListsLoginsAndLogoutsWithTheirOwnUsers()
		{
			Session s = Session.Run(x =>
			{
				x.ChooseLog(5);
				Assert.Equal(new[]
				{
					"1|26-12-01|08:01:10|Login|jdoe - Login Successful",
					"2|26-12-01|08:03:30|Login|Portal User - Login Successful",
					"3|26-12-01|08:06:00|Login|asmith - Login Lost",
					"4|26-12-01|08:30:00|Logout|jdoe - User Logged Out",
					"5|26-12-01|09:10:00|Logout|Portal User - User Logged Out",
				}, x.Rows);
				Assert.Equal(Color.Red, x.List.Items[2].BackColor);
				Assert.Equal(Color.Blue, x.List.Items[3].ForeColor);
				x.DoubleClickRow(2);
			});
			Assert.Contains("Time: 08:06:00", s.Dialogs[1]);
			Assert.Contains("User: asmith", s.Dialogs[1]);
			Assert.Contains("Computer: WS-SALES-11 (127.0.0.1)", s.Dialogs[1]);
			Assert.Contains("Session Number: 9", s.Dialogs[1]);
		}

		[Fact]
		public void MissingLog_SaysSoAndKeepsTheList()
		{
			Session s = Session.Run(x =>
			{
				File.Delete(Session.FileOf(1));
				x.ChooseLog(1);
				Assert.Equal(ServerLog, x.Rows);
			});
			Assert.Equal("File Not Found: File: \"" + (Session.ServerDir.Replace('/', '\\') + "\\PtStarter.LOG").ToUpper() + "\"\r\n does not exist.", s.Dialogs[1]);
		}

		[Fact]
		public void RefreshLog_ShowsLinesAddedSince()
		{
			Session.Run(x =>
			{
				List<string> lines = File.ReadAllLines(Session.FileOf(0)).ToList();
				lines.Insert(lines.Count - 1, "12/01/26 10:00:00 [0000006] INFO : Session 12 opened");
				File.WriteAllText(Session.FileOf(0), string.Join("\r\n", lines) + "\r\n");
				x.Click("btnRefresh");
				Assert.Equal(ServerLog.Concat(new[] { "10|12/01/26|10:00:00|INFO|Session 12 opened" }), x.Rows);
			});
		}

		[Fact]
		public void EventDetails_ShowTheRowsWholeEntry()
		{
			Session s = Session.Run(x => x.DoubleClickRow(4));
			Assert.StartsWith("ErrorView: Event Details (5 of 9)", s.Dialogs[1]);
			foreach (string part in new[] { "Date: 12/01/26", "Time: 08:05:42", "Type: ERR ", "User: N/A", "Computer: LOCALHOST",
				"ERROR 1043 while opening session 7Channel 7 closed by the client before the handshake\r\nended. To try again reconnect the client.\r\n" })
				Assert.Contains(part, s.Dialogs[1]);
		}

		[Fact]
		public void ServerInformation_ShowsTheFactsOfTheLogHeader()
		{
			Session s = Session.Run(x => x.Click("btnSInfo"));
			foreach (string part in new[] { "WebConnect Server Version: 5.6.2 (Build: Nov 20 2026)", "Server Started At: 12/01/26 08:00:00",
				"Service Running as User: LocalSystem", "Service Running on Machine: WCSERVER01 (IP: 127.0.0.1)",
				"Operating System: Windows Server 6.1 (7601) Service Pack 1", "Organization Name: Example Org", "Process ID / Thread ID: 2140 / 2144" })
				Assert.Contains(part, s.Dialogs[1]);
		}

		[DllImport("libc")] static extern int dup(int fd);
		[DllImport("libc")] static extern int dup2(int fd, int fd2);
		[DllImport("libc")] static extern int open(string path, int flags, int mode);
		[DllImport("libc")] static extern int close(int fd);

		[Fact]
		public void PrepareLogs_ZipsTheLogsThatExistAndMailsTheZip()
		{
			string mail = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Session s = Session.Run(x =>
			{
				File.Delete(Session.FileOf(5));
				// The mail stand-in prints the message: standard output goes to a file meanwhile.
				int saved = dup(1), file = open(mail, 0x241, 420);
				dup2(file, 1);
				close(file);
				try { x.Click("btnSend"); }
				finally { dup2(saved, 1); close(saved); }
			});
			string zip = Session.Profile + "\\Desktop\\WCLogFiles.zip";
			using (ZipArchive archive = new ZipArchive(File.OpenRead(zip)))
			{
				Assert.Equal(new[] { "PtServer.LOG", "PtStarter.LOG", "ComPortal.LOG", "PtServer Errors.csv", "PtServer System Information.csv" }, archive.Entries.Select(e => e.Name));
				using (StreamReader reader = new StreamReader(archive.Entries[0].Open()))
					Assert.Equal(File.ReadAllText(Session.FileOf(0)), reader.ReadToEnd());
			}
			Assert.StartsWith("Logfile ZIP Creation: A ZIP file called \"WCLogFiles.zip\"", s.Dialogs[1]);
			string printed = File.ReadAllText(mail);
			Assert.Contains("To: support@logviewer.example", printed);
			Assert.Contains("Subject: Support Request - Logs Attached", printed);
			Assert.Contains("Attachment: " + zip + "\n", printed);
			Assert.Contains("Dear Lorsalia Support,", printed);
		}

		/// <summary>Answers the server name, then the credentials (user, password, domain), in order.</summary>
		static Func<Form, bool> Answers(params string[] answers)
		{
			Queue<string> queue = new Queue<string>(answers);
			return f =>
			{
				if (f is InputBox) ((InputBox)f).Answer.Text = queue.Dequeue();
				InputBox2 credentials = f as InputBox2;
				if (credentials != null)
				{
					credentials.txtUser.Text = queue.Dequeue();
					credentials.txtPassv.Text = queue.Dequeue();
					credentials.txtDomain.Text = queue.Dequeue();
				}
				return false;
			};
		}

		[Fact]
		public void Connect_WithNothingEntered_SaysSo()
		{
			Session s = Session.Run(x => { x.Click("btnConnect"); x.Click("btnConnect"); }, Answers("", "(none)"));
			Assert.Equal(new[] { ": Nothing Entered.", ": Nothing Entered." }, s.Dialogs.Where(d => d.StartsWith(": ")));
		}

		[Fact]
		public void Connect_WithAnEmptyUserOrDomain_IsRefused()
		{
			Session s = Session.Run(x => { x.Click("btnConnect"); x.Click("btnConnect"); },
				Answers("WCSERVER02", "admin", "secret", "", "WCSERVER02", "", "secret", "EXAMPLE"));
			string[] refused = { "InputBox2", ": Invalid credentials entered.", "Credentials: You must enter credentials before connecting to another server." };
			Assert.Equal(refused.Concat(refused), AfterServerName(s));
		}

		[Fact]
		public void Connect_WithCredentials_EndsInFailureAndAsksAgain()
		{
			Session s = Session.Run(x =>
			{
				x.Click("btnConnect");
				x.Click("btnConnect");
				x.Click("btnRefresh");
				Assert.Equal("LOCALHOST", x.Get<Label>("lblServer").Text);
				Assert.Equal(ServerLog, x.Rows);
			}, Answers("WCSERVER02", "admin", "secret", "EXAMPLE", "WCSERVER02", "admin", "secret", "EXAMPLE"));
			string[] failed = { "InputBox2", "Failure: Either server does not have WebConnect installed, does\r\nnot exist, or you do not have access to the server.\r\n\r\nTry launching the Log Viewer as a different user." };
			Assert.Equal(failed.Concat(failed), AfterServerName(s));
		}

		/// <summary>The dialogs after each server name is asked, the credentials box by its name alone.</summary>
		static string[] AfterServerName(Session s)
		{
			return s.Dialogs.Where(d => !d.StartsWith("Acknowledge") && !d.StartsWith("InputBox:")).Select(d => d.StartsWith("InputBox2") ? "InputBox2" : d).ToArray();
		}

		[Fact]
		public void Connect_ToLocalhost_GoesBackToTheLocalLogs()
		{
			Session s = Session.Run(x =>
			{
				x.Click("btnConnect");
				x.Click("btnRefresh");
				Assert.Equal("LOCALHOST", x.Get<Label>("lblServer").Text);
				Assert.Equal(ServerLog, x.Rows);
				x.ChooseLog(1);
				x.Click("btnConnect");
				Assert.Equal("LOCALHOST", x.Get<Label>("lblServer").Text);
				Assert.Equal("1|12/01/26|07:59:58|INFO|Starter running", x.Rows[0]);
			}, Answers("WCSERVER02", "", "", "", "LOCALHOST"));
			Assert.DoesNotContain(s.Dialogs, d => d.StartsWith("File Not Found"));
		}

		[Fact]
		public void Exit_EndsTheProgram()
		{
			Session.Run(x =>
			{
				x.Click("btnExit");
				Assert.True(x.Main.IsDisposed);
			});
		}
	}
}
