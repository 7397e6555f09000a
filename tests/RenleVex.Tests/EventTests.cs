/*
 * Drives frmEvents against a fresh test database and checks the results in three places: the Bdays
 * table, the main window's grid and tree, and the shared cHashTables.htDates cache. Message boxes
 * are answered in advance and their texts collected. This lets each test assert what the user was
 * told, and that an invalid or refused save leaves no row.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace RenleVex.Tests
{
	/// <summary>
	/// Adding, editing and deleting an event in frmEvents, opened from the main window.
	/// </summary>
	public class EventTests
	{
		[Fact]
		public void NewEvent_IsSavedWithItsDaysTilAndShownInTheGridAndTree()
		{
			TestDatabase.Make();
			Assert.True(frmMain.StartUp());
			using (frmMain main = new frmMain())
			{
				Ui.WhenOpen("frmEvents", delegate(Form events)
				{
					Ui.Find<TextBox>(events, "txtName").Text = "Eve's party";
					Ui.Find<ComboBox>(events, "cboEvents").SelectedItem = "Holidays";
					// Five days ahead, so the stored Bdays_DaysTil must come out as 5.
					Ui.Find<DateTimePicker>(events, "dtpDate").Value = DateTime.Today.AddDays(5);
					Ui.Find<TextBox>(events, "txtNotes").Text = "Bring cake";
					Ui.Menu(events, 0, 2);
					Assert.Equal("Data has been successfully saved", Ui.Find<StatusBar>(events, "statBar1").Panels[0].Text);
					Ui.Menu(events, 0, 8);
				});
				// The checks below expect the main window to have reloaded its grid, tree and
				// htDates once the events window closed.
				Ui.Menu(main, 0, 0);

				Assert.Equal(5L, TestDatabase.Execute("SELECT Bdays_DaysTil FROM Bdays WHERE Bdays_Name = 'Eve''s party' AND Bdays_Notes = 'Bring cake'"));
				Assert.Equal(new[] { "Eve's party" }, TestDatabase.GridNames(main));
				Assert.Single(cHashTables.htDates);
				// Top node 3 of tvwX must be the Holidays group, with the new entry as its first
				// child.
				TreeNode holidays = Ui.Find<TreeView>(main, "tvwX").Nodes[3];
				Assert.Equal("Holidays", holidays.Text);
				Assert.Equal("Eve's party", holidays.Nodes[0].Text);
			}
		}

		[Fact]
		public void Save_WithoutNameOrEventType_SaysSoAndSavesNothing()
		{
			TestDatabase.Make();
			using (frmEvents events = new frmEvents())
			{
				// The first save has no name, so the name check must fire before the event type is
				// looked at.
				System.Collections.Generic.List<string> said = Ui.Answer(DialogResult.OK);
				Ui.Menu(events, 0, 2);
				Ui.Find<TextBox>(events, "txtName").Text = "Nameless type";
				System.Collections.Generic.List<string> saidAgain = Ui.Answer(DialogResult.OK);
				// Now only the event type is missing, so a different second message is expected.
				Ui.Menu(events, 0, 2);

				Assert.Equal(new[] { "You have to enter a Name before continuing." }, said);
				Assert.Equal(new[] { "You have to enter an Event before continuing." }, saidAgain);
				Assert.Equal(0L, TestDatabase.Execute("SELECT COUNT(*) FROM Bdays"));
				Ui.Find<Button>(events, "btnCancel").PerformClick();
			}
		}

		[Fact]
		public void UnsavedChanges_AreAskedAboutOnNewAndClose()
		{
			TestDatabase.Make();
			// The trigger fails every insert, so the save below gets past validation and is
			// refused by the database.
			TestDatabase.Execute("CREATE TRIGGER Refused BEFORE INSERT ON Bdays BEGIN SELECT RAISE(FAIL, 'refused'); END");
			frmEvents events = new frmEvents();
			events.Show();
			TextBox name = Ui.Find<TextBox>(events, "txtName");
			name.Text = "Half done";
			Ui.Find<ComboBox>(events, "cboEvents").SelectedItem = "Holidays";

			// A save that the database refuses leaves the entry unsaved.
			using (Ui.AnswerEach(DialogResult.OK, new System.Collections.Generic.List<string>()))
				Ui.Menu(events, 0, 2);
			Assert.Equal("Unable to save the data", Ui.Find<StatusBar>(events, "statBar1").Panels[0].Text);

			// Cancel at the unsaved-changes question must keep the typed name; No at the next New
			// clears it.
			System.Collections.Generic.List<string> said = Ui.Answer(DialogResult.Cancel);
			Ui.Menu(events, 0, 0);
			Assert.Single(said);
			Assert.Equal("Half done", name.Text);

			Ui.Answer(DialogResult.No);
			Ui.Menu(events, 0, 0);
			Assert.Equal("", name.Text);

			// Changing the check box leaves the form with unsaved changes again, so Close asks,
			// and Cancel must keep the form alive.
			Ui.Find<CheckBox>(events, "chkReoccurring").Checked = false;
			said = Ui.Answer(DialogResult.Cancel);
			events.Close();
			Assert.Single(said);
			Assert.False(events.IsDisposed);

			said = new System.Collections.Generic.List<string>();
			// No at the final close drops the changes and lets the form be disposed, still without
			// any row.
			using (Ui.AnswerEach(DialogResult.No, said))
				Ui.Menu(events, 0, 8);
			Assert.Single(said);
			Assert.True(events.IsDisposed);
			Assert.Equal(0L, TestDatabase.Execute("SELECT COUNT(*) FROM Bdays"));
		}

		[Fact]
		public void SaveNewAndEdited_UnderADayFirstCulture_KeepsDayAndMonth()
		{
			TestDatabase.Make();
			int id = TestDatabase.AddEvent("Wim", "Events", DateTime.Today, 7, true);
			System.Collections.Generic.List<string> said = new System.Collections.Generic.List<string>();
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			// Under de-DE short dates are day first, so 5 March and 6 April would become 3 May and
			// 4 June if day and month were swapped on the way to the database. The culture is
			// restored in finally so later tests are unaffected.
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try
			{
				using (frmEvents events = new frmEvents())
				using (Ui.AnswerEach(DialogResult.OK, said))
				{
					Ui.Find<TextBox>(events, "txtName").Text = "Ulla";
					Ui.Find<ComboBox>(events, "cboEvents").SelectedItem = "Birthdays";
					Ui.Find<DateTimePicker>(events, "dtpDate").Value = new DateTime(2026, 3, 5);
					Ui.Menu(events, 0, 2);
					// SetData loads Wim's existing row by id, so the second save edits it rather
					// than adding a row.
					events.SetData(id);
					Ui.Find<DateTimePicker>(events, "dtpDate").Value = new DateTime(2026, 4, 6);
					Ui.Menu(events, 0, 2);
				}
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}

			// No message box may appear; any one would mean a save failed.
			Assert.Empty(said);
			// Ordered by name, Ulla's new row comes before Wim's edited one.
			Assert.Equal("2026-03-05,2026-04-06",
				TestDatabase.Execute("SELECT group_concat(Day) FROM (SELECT strftime('%Y-%m-%d', Bdays_Date) AS Day FROM Bdays ORDER BY Bdays_Name)"));
		}

		[Fact]
		public void EditEvent_LoadsTheGridRowSavesChangesAndRefreshReloadsIt()
		{
			TestDatabase.Make();
			TestDatabase.AddEvent("Finn", "Events", DateTime.Today.AddDays(2), 3, false);
			int id = TestDatabase.AddEvent("Gina", "Birthdays", DateTime.Today.AddDays(9), 12, true);
			Assert.True(frmMain.StartUp());
			using (frmMain main = new frmMain())
			{
				main.Show();
				// Row 1 must be Gina, because the grid check at the end lists Finn, due sooner,
				// first.
				Ui.Find<DataGrid>(main, "grdX").CurrentRowIndex = 1;
				Ui.WhenOpen("frmEvents", delegate(Form events)
				{
					TextBox name = Ui.Find<TextBox>(events, "txtName");
					Assert.Equal("Gina", name.Text);
					Assert.Equal("Birthdays", Ui.Find<ComboBox>(events, "cboEvents").Text);
					Assert.Equal(12m, Ui.Find<NumericUpDown>(events, "upDown1").Value);
					Assert.Equal("Notes of Gina", Ui.Find<TextBox>(events, "txtNotes").Text);
					Assert.True(Ui.Find<CheckBox>(events, "chkReoccurring").Checked);
					name.Text = "Gina Lee";
					// After this save the next name change is left unsaved, so reloading must
					// bring back Gina Lee.
					Ui.ToolBarClick(events, 1);
					name.Text = "Not saved";
					Ui.Menu(events, 1, 0);
					Assert.Equal("Gina Lee", name.Text);
					Ui.Menu(events, 0, 8);
				});
				Ui.Menu(main, 0, 1);

				Assert.Equal("Gina Lee", TestDatabase.Execute("SELECT Bdays_Name FROM Bdays WHERE Bdays_Id = " + id));
				Assert.Equal(new[] { "Finn", "Gina Lee" }, TestDatabase.GridNames(main));
				// htDates is keyed by event id and must carry the edited name too.
				Assert.Equal("Gina Lee", ((cDateData)cHashTables.htDates[id]).Bdays_Name);
			}
		}

		[Fact]
		public void DeleteEvent_AsksFirstThenRemovesItEverywhere()
		{
			TestDatabase.Make();
			int id = TestDatabase.AddEvent("Hal", "Reminders", DateTime.Today.AddDays(4), 7, true);
			Assert.True(frmMain.StartUp());
			using (frmMain main = new frmMain())
			{
				Ui.WhenOpen("frmEvents", delegate(Form events)
				{
					// Answering No must leave the row in place; only the Yes that follows deletes
					// it.
					Ui.Answer(DialogResult.No);
					Ui.Menu(events, 0, 4);
					Assert.Equal(1L, TestDatabase.Execute("SELECT COUNT(*) FROM Bdays"));
					Ui.Answer(DialogResult.Yes);
					Ui.Menu(events, 0, 4);
					Assert.Equal("Data successfully deleted", Ui.Find<StatusBar>(events, "statBar1").Panels[0].Text);
					Ui.Menu(events, 0, 8);
				});
				Ui.Menu(main, 0, 1);

				Assert.Equal(0L, TestDatabase.Execute("SELECT COUNT(*) FROM Bdays"));
				Assert.False(cHashTables.htDates.ContainsKey(id));
				Assert.Empty(TestDatabase.GridNames(main));
				// Top node 4 of the tree is the Reminders group, which must end up with no
				// children.
				Assert.Empty(Ui.Find<TreeView>(main, "tvwX").Nodes[4].Nodes);
			}
		}

		[Fact]
		public void CutCopyPaste_WorkOnTheActiveTextBox()
		{
			TestDatabase.Make();
			frmEvents events = new frmEvents();
			events.Show();
			TextBox name = Ui.Find<TextBox>(events, "txtName");
			events.ActiveControl = name;
			name.Text = "Happy birthday";
			// Selects 'birthday' (start 6, length 8). After it is copied and then cut, 'Happy '
			// remains, and pasting with the caret moved to 0 gives 'birthdayHappy '.
			name.Select(6, 8);

			Ui.Menu(events, 1, 3);
			Assert.Equal("birthday", Clipboard.GetDataObject().GetData(DataFormats.Text));
			Ui.Menu(events, 1, 2);
			Assert.Equal("Happy ", name.Text);
			name.Select(0, 0);
			Ui.Menu(events, 1, 4);
			Assert.Equal("birthdayHappy ", name.Text);

			Ui.Find<Button>(events, "btnCancel").PerformClick();
		}
	}
}
