/*
 * Exercises frmMain's menu items and its tmrX_Tick handler over a fresh test database. Covered are
 * alerts for coming events, the Bdays_DaysTil refresh, settings that other windows read back,
 * backup and recovery of the database file, About, the website item and exit. Dialogs are answered
 * in advance and their messages collected. CloseAlerts presses OK on every alert still open so no
 * form outlives its test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RenleVex.Tests
{
	/// <summary>
	/// The jobs that start from the main window's menu and timer.
	/// </summary>
	public class MainWindowTests
	{
		private static void CloseAlerts()
		{
			foreach (Form alert in Ui.OpenForms("frmDisplayEvent"))
				Ui.Find<Button>(alert, "btnOk").PerformClick();
		}

		[Fact]
		public void ComingEvents_OpenAnAlertForEachEventInsideItsAlertDays()
		{
			TestDatabase.Make();
			// Twenty years ago today is a recurring birthday falling today, inside its 7 alert
			// days. The anniversary 3 days away is inside too, while the holiday 30 days away is
			// not.
			int today = TestDatabase.AddEvent("Ida", "Birthdays", DateTime.Today.AddYears(-20), 7, true);
			TestDatabase.AddEvent("Jon and Kim", "Anniversaries", DateTime.Today.AddDays(3), 7, true);
			TestDatabase.AddEvent("Lake trip", "Holidays", DateTime.Today.AddDays(30), 7, true);
			Assert.True(frmMain.StartUp());
			using (frmMain main = new frmMain())
			{
				Ui.Menu(main, 0, 3);

				List<Form> alerts = Ui.OpenForms("frmDisplayEvent");
				Assert.Equal(new[] { "Anniversary - RenleVex", "Birthday - RenleVex" }, alerts.Select(a => a.Text).OrderBy(t => t));
				Form idaAlert = alerts.Single(a => Ui.Find<TextBox>(a, "txtName").Text == "Ida");
				// An event due today shows picAlert rather than picInfo.
				Assert.True(Ui.Find<PictureBox>(idaAlert, "picAlert").Visible);
				Assert.False(Ui.Find<PictureBox>(idaAlert, "picInfo").Visible);
				// An open alert marks its event as displayed, and pressing OK clears that mark.
				Assert.True(new cHashTables().IsEventDisplayed(today));
				Ui.Find<Button>(idaAlert, "btnOk").PerformClick();
				Assert.False(new cHashTables().IsEventDisplayed(today));
				CloseAlerts();

				// With only the 30-day event left, nothing falls within its alert days.
				TestDatabase.Execute("DELETE FROM Bdays WHERE Bdays_DaysTil < 30");
				List<string> said = Ui.Answer(DialogResult.OK);
				Ui.Menu(main, 0, 3);
				Assert.Equal(new[] { "There are no upcoming events" }, said);
			}
		}

		[Fact]
		public void Timer_RefreshesDaysTilOfEntriesNotOnDisplay()
		{
			TestDatabase.Make();
			int shown = TestDatabase.AddEvent("Shown", "Events", DateTime.Today.AddDays(6), 7, true);
			int hidden = TestDatabase.AddEvent("Hidden", "Events", DateTime.Today.AddDays(8), 7, true);
			Assert.True(frmMain.StartUp());
			using (frmMain main = new frmMain())
			{
				// Marks Shown as on display, then sets every DaysTil, cached and stored, to 99.
				new cHashTables().IsDisplayedSetting(shown, 1);
				((cDateData)cHashTables.htDates[shown]).Bdays_DaysTil = 99;
				TestDatabase.Execute("UPDATE Bdays SET Bdays_DaysTil = 99");

				Ui.Call(main, "tmrX_Tick", null, EventArgs.Empty);

				// The tick skips Shown, which keeps 99, and recomputes Hidden from its date: eight
				// days away gives 8.
				Assert.Equal(99L, TestDatabase.Execute("SELECT Bdays_DaysTil FROM Bdays WHERE Bdays_Id = " + shown));
				Assert.Equal(8L, TestDatabase.Execute("SELECT Bdays_DaysTil FROM Bdays WHERE Bdays_Id = " + hidden));
			}
		}

		[Fact]
		public void Settings_AreSavedReadBackAndUsedByTheOtherWindows()
		{
			TestDatabase.Make();
			TestDatabase.AddEvent("Mia", "Birthdays", DateTime.Today.AddDays(1), 7, true);
			Assert.True(frmMain.StartUp());
			// 7:30 today; only its short time string is compared afterwards.
			DateTime alarm = DateTime.Today.AddHours(7).AddMinutes(30);
			using (frmMain main = new frmMain())
			{
				Ui.WhenOpen("frmSettings", delegate(Form settings)
				{
					Ui.Find<NumericUpDown>(settings, "upDownAlertDays").Value = 12;
					Ui.Find<DateTimePicker>(settings, "dtpTimer").Value = alarm;
					Ui.Find<CheckBox>(settings, "chkEventsAtStart").Checked = true;
					Ui.Menu(settings, 0, 0);
					Ui.Menu(settings, 0, 8);
				});
				Ui.Menu(main, 0, 4);
			}

			// mAlarmTime is static, so it still holds the saved alarm after the main window is
			// gone.
			Assert.Equal(alarm.ToShortTimeString(), frmMain.mAlarmTime);
			using (frmSettings settings = new frmSettings())
			{
				Assert.Equal(12m, Ui.Find<NumericUpDown>(settings, "upDownAlertDays").Value);
				Assert.Equal(alarm.ToShortTimeString(), Ui.Find<DateTimePicker>(settings, "dtpTimer").Value.ToShortTimeString());
				Assert.True(Ui.Find<CheckBox>(settings, "chkEventsAtStart").Checked);
				Assert.False(Ui.Find<CheckBox>(settings, "chkTimer").Checked);
			}
			// The saved alert days become the default in a new events window.
			using (frmEvents events = new frmEvents())
				Assert.Equal(12m, Ui.Find<NumericUpDown>(events, "upDown1").Value);
			// With events-at-start on, showing a new main window opens an alert for Mia, who is
			// due tomorrow.
			using (frmMain main = new frmMain())
			{
				main.Show();
				Assert.Equal(new[] { "Mia" }, Ui.OpenForms("frmDisplayEvent").Select(a => Ui.Find<TextBox>(a, "txtName").Text));
				CloseAlerts();
			}
		}

		[Fact]
		public void TimerOn_InSettingsStartsTheAlarmThatShowsComingEventsOnceAtItsTime()
		{
			TestDatabase.Make();
			TestDatabase.AddEvent("Nia", "Reminders", DateTime.Today.AddDays(2), 7, true);
			Assert.True(frmMain.StartUp());
			using (frmMain main = new frmMain())
			{
				Ui.WhenOpen("frmSettings", delegate(Form settings)
				{
					Ui.Find<CheckBox>(settings, "chkTimer").Checked = true;
					Ui.Menu(settings, 0, 8);
				});
				Ui.Menu(main, 0, 4);
				// Sets the alarm to the current time in the same short format, so the next tick
				// matches it.
				frmMain.mAlarmTime = DateTime.Now.ToShortTimeString();

				Ui.Call(main, "tmrX_Tick", null, EventArgs.Empty);
				// Two ticks in the same minute must still open only one alert.
				Ui.Call(main, "tmrX_Tick", null, EventArgs.Empty);
				Assert.Single(Ui.OpenForms("frmDisplayEvent"));
				CloseAlerts();

				Ui.WhenOpen("frmSettings", delegate(Form settings)
				{
					Ui.Find<CheckBox>(settings, "chkTimer").Checked = false;
					Ui.Menu(settings, 0, 8);
				});
				Ui.Menu(main, 0, 4);
				// With the timer switched off, a tick at the alarm time opens nothing.
				Ui.Call(main, "tmrX_Tick", null, EventArgs.Empty);
				Assert.Empty(Ui.OpenForms("frmDisplayEvent"));
			}
		}

		[Fact]
		public void BackupThenRecover_BringsBackTheBackedUpEvents()
		{
			string folder = TestDatabase.Make();
			TestDatabase.AddEvent("Olga", "Birthdays", DateTime.Today.AddDays(10), 7, true);
			Assert.True(frmMain.StartUp());
			using (frmMain main = new frmMain())
			{
				List<string> backupSaid = null;
				List<string> lockedBackupSaid = new List<string>();
				List<string> lockedRecoverSaid = null;
				List<string> recoverSaid = null;
				Ui.WhenOpen("frmSettings", delegate(Form settings)
				{
					backupSaid = Ui.Answer(DialogResult.OK);
					Ui.Menu(settings, 0, 4);
					// A copy that fails while the file is locked says so only, with the older backup there.
					using (new FileStream(frmMain.CS_DATABASE, FileMode.Open, FileAccess.Read, FileShare.None))
					using (Ui.AnswerEach(DialogResult.OK, lockedBackupSaid))
						Ui.Menu(settings, 0, 4);
					// Changes the live data after the backup, so only a successful recover can
					// bring Olga back.
					TestDatabase.Execute("UPDATE Bdays SET Bdays_Name = 'Changed'");

					// Locking the backup file makes this first recover fail with its own message.
					using (new FileStream(frmMain.CS_DATABASE_BACKUP, FileMode.Open, FileAccess.Read, FileShare.None))
						lockedRecoverSaid = Recover(settings, folder);
					recoverSaid = Recover(settings, folder);
					Ui.Menu(settings, 0, 8);
				});
				Ui.Menu(main, 0, 4);

				// The success message names the backup's full path inside the test folder.
				Assert.Equal(new[] { "RenleVex has backed up the database to: " + folder + "\\OrganizerBackup.mdb" }, backupSaid);
				Assert.Equal(new[] { "RenleVex is unable to backup the database. " }, lockedBackupSaid);
				Assert.Equal(new[] { "RenleVex is unable to recover the database" }, lockedRecoverSaid);
				Assert.Equal(new[] { "RenleVex has recovered the database" }, recoverSaid);
				Assert.Equal(new[] { "Olga" }, TestDatabase.GridNames(main));
				// The cache is rebuilt from the recovered file and holds a single entry.
				Assert.Equal("Olga", ((cDateData)cHashTables.htDates.Values.Cast<object>().Single()).Bdays_Name);
			}
		}

		/// <summary>
		/// Chooses Recover in the settings window, answers Yes, picks the backup in the file
		/// dialog, and returns the messages that follow.
		/// </summary>
		private static List<string> Recover(Form settings, string folder)
		{
			List<string> said = new List<string>();
			// Assigned inside the dialog handler just before the final Open, so only messages that
			// follow the file choice end up in said.
			Timer answers = null;
			Ui.Answer(DialogResult.Yes, delegate
			{
				Ui.WhenOpen("DialogForm", delegate(Form dialog)
				{
					// The editable file-name box is told apart from the dialog's other combo boxes
					// by its DropDown style.
					ComboBox fileName = Descendants(dialog).OfType<ComboBox>().First(b => b.DropDownStyle == ComboBoxStyle.DropDown);
					Button open = Descendants(dialog).OfType<Button>().Single(b => b.Text == "Open");
					// Opens the folder first: Mono's dialog refuses a file while the folder it
					// shows is missing (an earlier test's, or a ~/Desktop that isn't there).
					fileName.Text = folder;
					open.PerformClick();
					fileName.Text = Path.Combine(folder, frmMain.CS_DATABASE_BACKUP);
					answers = Ui.AnswerEach(DialogResult.OK, said);
					open.PerformClick();
				});
			});
			Ui.Menu(settings, 0, 6);
			answers.Dispose();
			return said;
		}

		/// <summary>
		/// Walks the control tree depth first, each parent before its children, so controls inside
		/// nested containers are found too.
		/// </summary>
		private static IEnumerable<Control> Descendants(Control parent)
		{
			foreach (Control child in parent.Controls)
			{
				yield return child;
				foreach (Control grandChild in Descendants(child))
					yield return grandChild;
			}
		}

		[Fact]
		public void About_ShowsNameAndVersion()
		{
			TestDatabase.Make();
			Assert.True(frmMain.StartUp());
			using (frmMain main = new frmMain())
			{
				string name = null;
				string version = null;
				Ui.WhenOpen("frmAbout", delegate(Form about)
				{
					name = Ui.Find<Label>(about, "lblAbout").Text;
					version = Ui.Find<Label>(about, "lblVersion").Text;
					about.Close();
				});
				Ui.Menu(main, 1, 5);

				Assert.Equal("RenleVex", name);
				Assert.Equal("Version: 1.0.0", version);
			}
		}

		[Fact]
		public void Website_WithNoBrowserToHandItTo_IsIgnored()
		{
			TestDatabase.Make();
			Assert.True(frmMain.StartUp());
			// Record.Exception returns null when the call throws nothing.
			using (frmMain main = new frmMain())
				Assert.Null(Record.Exception(() => Ui.Menu(main, 1, 3)));
		}

		[Fact]
		public void Exit_AsksFirstAndNoKeepsTheWindowOpen()
		{
			TestDatabase.Make();
			Assert.True(frmMain.StartUp());
			frmMain main = new frmMain();
			main.Show();

			List<string> said = Ui.Answer(DialogResult.No);
			Ui.Menu(main, 0, 6);
			// The prompt has two spaces before RenleVex and must match exactly.
			Assert.Equal(new[] { "Do you want to quit  RenleVex?" }, said);
			Assert.True(main.Visible);

			Ui.Answer(DialogResult.Yes);
			Ui.Menu(main, 0, 6);
			// Yes closes and disposes the main window.
			Assert.True(main.IsDisposed);
		}
	}
}
