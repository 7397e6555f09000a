using System;

namespace RenleVex
{
	/// <summary>
	/// Holds the data of one date entry.
	/// One record of the Bdays table, kept in cHashTables.htDates and keyed by Bday_Id.
	/// </summary>
	public class cDateData
	{
		//this holds all the bdays and dates
		internal int Bday_Id;
		internal int Events_Id;
		internal string Bdays_Name;
		internal System.DateTime  Bdays_Date;
		internal System.DateTime Bdays_Time;
		internal int Bdays_AlertDays;
		internal int Bdays_DaysTil;
		/// <summary>
		/// 0 means not shown in an alert window; any other value means shown.
		/// </summary>
		internal int Bdays_IsDisplayed;
		public cDateData(int BdayId, int EventsId, string BdaysName, 
      DateTime BdaysDate, DateTime BdaysTime, int AlertDays, int DaysTil, int IsDisplayed)
		{
			Bday_Id = BdayId;
			Events_Id = EventsId;
			Bdays_Name = BdaysName;
			Bdays_Date = BdaysDate;
			Bdays_Time = BdaysTime;
			Bdays_AlertDays = AlertDays;
			Bdays_DaysTil = DaysTil;
			Bdays_IsDisplayed = IsDisplayed;
		}
	}
}
