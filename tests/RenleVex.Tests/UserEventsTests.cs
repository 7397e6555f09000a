/*
 * This test drives frmUserEvents through its menu items and its btn1 button while the dialog is
 * open over frmSettings. It adds a user event type, refuses to delete it while an event uses it,
 * renames it, adds and deletes an unused type, and fails to delete a default type. Finally it
 * reads the Events and Bdays tables to confirm the renames, the additions and that the link from
 * the event survived. Dialog answers are queued with Ui.Answer before each delete is confirmed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RenleVex.Tests
{
	/// <summary>
	/// The user's own event types in frmUserEvents, opened from the settings window.
	/// </summary>
	public class UserEventsTests
	{
		private static string[] Names(ListView list)
		{
			// Returns the item texts in display order, so the assertions also check how the list
			// is sorted.
			return list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
		}

		[Fact]
		public void UserEventTypes_AreAddedRenamedAndDeletedOnlyWhileUnused()
		{
			TestDatabase.Make();
			List<string> refused = null;
			using (frmSettings settings = new frmSettings())
			{
				// The handler is registered before the settings menu opens the dialog, so every
				// step below runs while that dialog is modal.
				Ui.WhenOpen("frmUserEvents", delegate(Form userEvents)
				{
					ListView users = Ui.Find<ListView>(userEvents, "lvw1");
					TextBox name = Ui.Find<TextBox>(userEvents, "txtUserEvent");
					Assert.Equal(new[] { "Anniversaries", "Birthdays", "Events", "Holidays", "Reminders" }, Names(Ui.Find<ListView>(userEvents, "lvw2")));

					name.Text = "Parties";
					Ui.Menu(userEvents, 0, 2);
					Assert.Equal(new[] { "Parties" }, Names(users));

					TestDatabase.AddEvent("Quinn", "Parties", DateTime.Today.AddDays(1), 7, true);
					// Yes confirms the delete. The nested answer catches the refusal box and keeps
					// its text.
					Ui.Answer(DialogResult.Yes, delegate { refused = Ui.Answer(DialogResult.OK); });
					Ui.Menu(userEvents, 0, 4);
					Assert.Equal(new[] { "Parties" }, Names(users));

					users.Items[0].Selected = true;
					Ui.Find<Button>(userEvents, "btn1").PerformClick();
					// Loading the selected type for editing must leave the dialog open. The next
					// save then renames Parties instead of adding a new type.
					Assert.Equal(DialogResult.None, userEvents.DialogResult);
					name.Text = "Fests";
					Ui.Menu(userEvents, 0, 2);
					Assert.Equal(new[] { "Fests" }, Names(users));

					Ui.Menu(userEvents, 0, 0);
					name.Text = "Spare";
					Ui.Menu(userEvents, 0, 2);
					Ui.Answer(DialogResult.Yes);
					// Spare has no events, so the confirmed delete removes it.
					Ui.Menu(userEvents, 0, 4);
					Assert.Equal(new[] { "Fests" }, Names(users));
					name.Text = "Games";
					Ui.Menu(userEvents, 0, 2);
					Assert.Equal(new[] { "Fests", "Games" }, Names(users));

					name.Text = "Birthdays";
					Ui.Answer(DialogResult.Yes);
					Ui.Menu(userEvents, 0, 4);
					// Birthdays is a default type, so deleting it fails and the status bar reports
					// this.
					Assert.Equal("Unable to delete data", Ui.Find<StatusBar>(userEvents, "statBar1").Panels[0].Text);

					users.Items[0].Selected = true;
					Ui.Find<Button>(userEvents, "btn1").PerformClick();
					Ui.Menu(userEvents, 0, 6);
					name.Text = "Hikes";
					Ui.Menu(userEvents, 0, 2);
					Assert.Equal(new[] { "Fests", "Games", "Hikes" }, Names(users));
					// This item must close the dialog so that the settings menu call below can
					// return.
					Ui.Menu(userEvents, 0, 8);
				});
				Ui.Menu(settings, 0, 2);
			}

			Assert.Equal(new[] { "Unable to delete Parties because you have 1 records associated with it." + Environment.NewLine
				+ "To delete Parties you have to change the Event type for those records." }, refused);
			Assert.Equal("Fests,Games,Hikes", TestDatabase.Execute("SELECT group_concat(Events_EventName) FROM (SELECT Events_EventName FROM Events WHERE Events_PSDefault = 0 ORDER BY Events_EventName)"));
			Assert.Equal(5L, TestDatabase.Execute("SELECT COUNT(*) FROM Events WHERE Events_PSDefault = 1"));
			// Quinn's event now joins to Fests, so renaming kept the link from the event to its
			// type.
			Assert.Equal("Fests", TestDatabase.Execute("SELECT Events_EventName FROM Events JOIN Bdays ON Bdays.Events_Id = Events.Events_Id"));
		}
	}
}
