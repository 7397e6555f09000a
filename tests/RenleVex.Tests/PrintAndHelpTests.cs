/*
 * These tests check printing and help from frmEvents, plus line wrapping in cPrintEvent. The print
 * test loads one event with long notes into frmEvents and runs the print preview command. Watchers
 * attached to the preview dialog and to any message box capture the page list and the printed
 * document, then close the dialogs. The help test points MONO_HELP_VIEWER at a small shell script
 * that records its arguments, so the test can check which file was passed to the viewer.
 * ParseStatement reaches the private wrapping method of cPrintEvent through reflection.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RenleVex.Tests
{
	public class PrintAndHelpTests
	{
		private const string Notes = "Meet at the old mill at noon, bring the cake, the candles and the presents, "
			+ "and call Anna first because she knows the way better than anybody else in the family.";

		[Fact]
		public void Print_PreviewsTheLoadedEventOnOnePage()
		{
			TestDatabase.Make();
			int id = TestDatabase.AddEvent("Rosa", "Birthdays", new DateTime(1990, 5, 17), 7, true);
			// Every row gets the long Notes text so that the printed notes can be compared in full
			// and wrapping takes more than one line.
			TestDatabase.Execute("UPDATE Bdays SET Bdays_Notes = '" + Notes + "'");
			cPrintEvent printed = null;
			PreviewPageInfo[] pages = null;
			using (frmEvents events = new frmEvents())
			{
				events.SetData(id);
				Ui.WhenOpen("PrintPreviewDialog", delegate(Form preview)
				{
					PrintPreviewControl control = ((PrintPreviewDialog)preview).PrintPreviewControl;
					// This private field of PrintPreviewControl stays null until the preview has
					// laid out its pages, so the loop pumps messages up to 100 times while it
					// waits for it.
					FieldInfo pageInfos = typeof(PrintPreviewControl).GetField("page_infos", BindingFlags.NonPublic | BindingFlags.Instance);
					for (int wait = 0; wait < 100 && pages == null; wait++)
					{
						Application.DoEvents();
						pages = (PreviewPageInfo[])pageInfos.GetValue(control);
					}
					printed = (cPrintEvent)((PrintPreviewDialog)preview).Document;
					preview.Close();
				});
				string error = null;
				// A message box at this point means printing failed. The watcher records its title
				// and dismisses it so the test does not hang. It is disposed after the click so it
				// cannot catch later boxes.
				Timer failed = Ui.WhenOpen("MessageBoxForm", delegate(Form box)
				{
					error = box.Text;
					box.DialogResult = DialogResult.OK;
				});
				events.Menu.MenuItems[0].MenuItems[6].MenuItems[2].PerformClick();
				failed.Dispose();
				Assert.Null(error);
				// These checks run inside the using block because the pickers belong to the form.
				// The printed date and time must match the pickers' displayed text.
				Assert.Equal(Ui.Find<DateTimePicker>(events, "dtpDate").Text, printed.mDate);
				Assert.Equal(Ui.Find<DateTimePicker>(events, "dtpTime").Text, printed.mTime);
			}

			Assert.Single(pages);
			Assert.Equal("ZenneNia RenleVex", printed.Title);
			Assert.Equal("Rosa", printed.mName);
			Assert.Equal("Birthdays", printed.mEvent);
			Assert.Equal(Notes, printed.mNotes);
			// mStatement is filled with more than the notes alone, so it must differ from them.
			Assert.NotEqual(Notes, printed.mStatement);
		}

		[Fact]
		public void HelpContents_OpensTheHelpFileInTheViewer()
		{
			string folder = TestDatabase.Make();
			string opened = Path.Combine(folder, "opened.txt");
			string viewer = Path.Combine(folder, "viewer");
			// The script writes all of its arguments to opened.txt, which shows what the form
			// asked the viewer to open.
			File.WriteAllText(viewer, "#!/bin/sh\necho \"$@\" > " + opened + "\n");
			System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
			// The earlier value is saved and restored in finally so that other tests see an
			// unchanged environment.
			string before = Environment.GetEnvironmentVariable("MONO_HELP_VIEWER");
			Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
			try
			{
				using (frmEvents events = new frmEvents())
					Ui.Menu(events, 2, 0);
				// The viewer runs as a separate process, so the test polls for its output file for
				// up to 100 × 50 ms.
				for (int wait = 0; wait < 100 && !File.Exists(opened); wait++)
					System.Threading.Thread.Sleep(50);
			}
			finally
			{
				Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", before);
			}
			Assert.Equal(frmMain.CS_HELP_FILES, File.ReadAllText(opened).Trim());
		}

		private static ArrayList ParseStatement(string statement, Graphics graphics, Rectangle margins)
		{
			cPrintEvent print = new cPrintEvent();
			// The font must match the one used for measuring in the test, or widths would not
			// agree.
			print.PrintFont = new Font("Arial", 9);
			print.mStatement = statement;
			PrintPageEventArgs e = new PrintPageEventArgs(graphics, margins, new Rectangle(0, 0, 827, 1169), new PageSettings());
			return (ArrayList)typeof(cPrintEvent).GetMethod("ParseStatement", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(print, new object[] { e });
		}

		[Fact]
		public void ParseStatement_WrapsAfterTheLastSpaceThatFitsAndKeepsUnbreakableTextWhole()
		{
			using (Bitmap page = new Bitmap(827, 1169))
			using (Graphics graphics = Graphics.FromImage(page))
			{
				// A margin width of 300 forces the Notes text onto several lines.
				Rectangle margins = new Rectangle(100, 100, 300, 969);
				Font font = new Font("Arial", 9);

				ArrayList lines = ParseStatement(Notes, graphics, margins);
				Assert.True(lines.Count > 2);
				// Joining the lines must give back the input exactly, so wrapping adds and drops
				// no characters.
				Assert.Equal(Notes, string.Concat(lines.ToArray()));
				for (int i = 0; i < lines.Count; i++)
				{
					string line = (string)lines[i];
					Assert.True(graphics.MeasureString(line, font).Width < margins.Width, line);
					if (i < lines.Count - 1)
						Assert.True(line.EndsWith(" ") || ((string)lines[i + 1]).StartsWith(","), line);
				}

				Assert.Equal(new[] { "Short notes" }, ParseStatement("Short notes", graphics, margins).ToArray());
				string unbreakable = new string('x', 120);
				// A 120-character run with no space is wider than the margin but still comes back
				// as a single line.
				Assert.Equal(new[] { unbreakable }, ParseStatement(unbreakable, graphics, margins).ToArray());
			}
		}
	}
}
