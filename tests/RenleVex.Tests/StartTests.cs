/*
 * These tests check start-up and how days until each event are counted, using the test database
 * and the static table cHashTables.htDates. StartUp loads the events into htDates, writes each
 * Bdays_DaysTil back to Bdays, and frmMain then shows the events in its grid and tree.
 * NonReoccurringDates deletes past rows whose recurring flag is false. RefreshDaysTil recounts the
 * entries in htDates. Because htDates is shared, the tests clear it or rebuild it before use.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RenleVex.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartUp_LoadsTheEventsAndTheMainWindowShowsThem()
		{
			TestDatabase.Make();
			int anna = TestDatabase.AddEvent("Anna", "Birthdays", DateTime.Today.AddYears(-30), 7, true);
			TestDatabase.AddEvent("Trip", "Holidays", DateTime.Today.AddDays(40), 7, false);

			Assert.True(frmMain.StartUp());

			Assert.Equal(2, cHashTables.htDates.Count);
			// Anna's date is exactly 30 years before today, so her next occurrence is today (0).
			// Trip falls 40 days ahead.
			Assert.Equal(0L, TestDatabase.Execute("SELECT Bdays_DaysTil FROM Bdays WHERE Bdays_Id = " + anna));
			Assert.Equal(40L, TestDatabase.Execute("SELECT Bdays_DaysTil FROM Bdays WHERE Bdays_Name = 'Trip'"));
			using (frmMain main = new frmMain())
			{
				DataGrid grid = main.Controls.OfType<DataGrid>().Single();
				DataTable events = (DataTable)grid.DataSource;
				Assert.Equal(new[] { "Anna", "Trip" }, events.Rows.Cast<DataRow>().Select(r => r["Bdays_Name"].ToString()));
				Assert.Equal("Birthdays", events.Rows[0]["Events_EventName"]);
				TreeView tree = main.Controls.OfType<TreeView>().Single();
				// The tree has one top-level node per default event type. Under each event, the
				// second child node shows the days-til text.
				Assert.Equal(5, tree.Nodes.Count);
				TreeNode birthdays = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Birthdays");
				Assert.Equal("Anna", birthdays.Nodes[0].Text);
				Assert.Equal("Days til: 0", birthdays.Nodes[0].Nodes[1].Text);
			}
		}

		[Fact]
		public void NonReoccurringDates_RemovesPastOneOffEventsOnly()
		{
			TestDatabase.Make();
			TestDatabase.AddEvent("Past one-off", "Events", DateTime.Today.AddDays(-2), 7, false);
			TestDatabase.AddEvent("Past birthday", "Birthdays", DateTime.Today.AddDays(-2), 7, true);
			TestDatabase.AddEvent("Coming one-off", "Events", DateTime.Today.AddDays(2), 7, false);

			new cOleDbDataAccess().NonReoccurringDates();

			// The inner ORDER BY puts the names in a fixed order. Only the past event with a false
			// flag is removed.
			Assert.Equal("Coming one-off,Past birthday",
				TestDatabase.Execute("SELECT group_concat(Bdays_Name) FROM (SELECT Bdays_Name FROM Bdays ORDER BY Bdays_Name)"));
		}

		[Fact]
		public void RefreshDaysTil_CountsToTheNextOccurrence()
		{
			DateTime today = DateTime.Today;
			DateTime yesterday = today.AddDays(-1);
			// In a non-leap year AddYears moves 29 February to 28 February. If that day has
			// already passed this year, next year's date is used.
			DateTime feb29 = new DateTime(2000, 2, 29).AddYears(today.Year - 2000);
			if (feb29 < today)
				feb29 = new DateTime(2000, 2, 29).AddYears(today.Year + 1 - 2000);
			cHashTables.htDates.Clear();
			cHashTables.htDates.Add(1, new cDateData(1, 1, "Today", today.AddYears(-5), today, 7, 99, 0));
			cHashTables.htDates.Add(2, new cDateData(2, 1, "Yesterday", yesterday.AddYears(-5), today, 7, 99, 0));
			cHashTables.htDates.Add(3, new cDateData(3, 1, "Leap day", new DateTime(2000, 2, 29), today, 7, 99, 0));

			new cHashTables().RefreshDaysTil();

			Assert.Equal(0, ((cDateData)cHashTables.htDates[1]).Bdays_DaysTil);
			// Yesterday's next occurrence is one year after yesterday, so the expected count is
			// 364 or 365 days.
			Assert.Equal((yesterday.AddYears(1) - today).Days, ((cDateData)cHashTables.htDates[2]).Bdays_DaysTil);
			Assert.Equal((feb29 - today).Days, ((cDateData)cHashTables.htDates[3]).Bdays_DaysTil);
		}
	}
}
