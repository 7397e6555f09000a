using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RenleVex.Tests
{
	/// <summary>
	/// A new Organizer.mdb from the shipped schema in a folder of its own, made the working
	/// folder, where the program looks for its database on Mono.
	/// </summary>
	internal static class TestDatabase
	{
		private static string mLastFolder;

		internal static string Make()
		{
			if (mLastFolder != null)
				Directory.Delete(mLastFolder, true);
			string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Organizer.sql"));
			string folder = Path.Combine(Path.GetTempPath(), "RenleVexTest" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			mLastFolder = folder;
			Directory.SetCurrentDirectory(folder);
			frmMain.gAccessConnect = "";
			Execute(schema);
			cHashTables.htDates.Clear();
			cLocalXP settings = new cLocalXP();
			settings.WriteRegistryInfo(frmMain.CS_APP_NAME, "TimerOn", "0");
			settings.WriteRegistryInfo(frmMain.CS_APP_NAME, "EventsAtStart", "0");
			return folder;
		}

		internal static object Execute(string sql)
		{
			using (SqliteConnection conn = new SqliteConnection("Data Source=" + frmMain.CS_DATABASE))
			{
				conn.Open();
				using (SqliteCommand cmd = new SqliteCommand(sql, conn))
					return cmd.ExecuteScalar();
			}
		}

		/// <summary>
		/// The names in the main window's events grid, in its order.
		/// </summary>
		internal static string[] GridNames(Form main)
		{
			DataTable events = (DataTable)Ui.Find<DataGrid>(main, "grdX").DataSource;
			return events.Rows.Cast<DataRow>().Select(r => r["Bdays_Name"].ToString()).ToArray();
		}

		/// <summary>
		/// Adds an event of the given type name and returns its id.
		/// </summary>
		internal static int AddEvent(string name, string eventType, DateTime date, int alertDays, bool reoccurring)
		{
			Execute("INSERT INTO Bdays (Events_Id, Bdays_Name, Bdays_Date, Bdays_Time, Bdays_Notes, Bdays_AlertDays, Bdays_DaysTil, Bdays_IsReOccurring) "
				+ "SELECT Events_Id, '" + name + "', '" + date.ToString("yyyy-MM-dd") + " 00:00:00', '2026-01-01 12:00:00', 'Notes of " + name + "', "
				+ alertDays + ", 0, " + (reoccurring ? 1 : 0) + " FROM Events WHERE Events_EventName = '" + eventType + "'");
			return Convert.ToInt32(Execute("SELECT MAX(Bdays_Id) FROM Bdays"));
		}
	}
}
