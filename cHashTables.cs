using System;
using System.Data;
using System.Windows.Forms;
using System.Collections ;


namespace RenleVex
{
  /// <summary>
  /// The table is static, so every instance shares the same cache of Bdays rows.
  /// </summary>
  public class cHashTables 
  {
    // hold the hashtables names got from the database;
    // The all-important HashTable that is a repository of all information
    // in the database
    internal static Hashtable htDates = new Hashtable();

    public cHashTables()
    {
    }
    internal Hashtable prpTable
    {
      get 
      {
        return htDates;
      }
    }
    //------------------------------------------------
    // Procedure : SaveDaysTil
    // Purpose   : This method is called from the
    //             refresher. 
    //             It saves one field Bdays_DaysTil to
    //             the database as one changes. This is
    //             better than updating the entire field
    //             at one time. The display is more accurate
    internal void SaveDaysTil (int bdayId )
    {
      int daysTil = 0;
      // A missing id gives null and the field access throws NullReferenceException.
      cDateData dObj = (cDateData) htDates[ bdayId ];
      daysTil = dObj.Bdays_DaysTil;


      string strSql; 
      // Built by concatenation; both values are ints, so no quoting is needed.
      strSql = "UPDATE Bdays SET  Bdays_DaysTil = " + daysTil + 
        " WHERE Bdays_Id = " + bdayId ;

      cOleDbDataAccess dHelper = new cOleDbDataAccess();
      dHelper.prpExecuteSQL = strSql;
    }
    //------------------------------------------------
    // Procedure : SaveDaysTil
    // Purpose   : This method is called from the
    //             refreshDaysTil. 
    //             It saves the field Bdays_DaysTil of
    //             every entry not on display to the database.
    internal void SaveDaysTil ()
    {
      // Enumerate over the entire Hashtable and save it;

      int keyId = 0;
      IDictionaryEnumerator hashEnum = htDates.GetEnumerator();
      while ( hashEnum.MoveNext() )
      {
        keyId = Convert.ToInt32( hashEnum.Key ) ;
        // Reading by key inside the enumeration is allowed; adding or removing entries during the
        // loop would make MoveNext throw.
        // An entry on display is not saved, as in the refresher.
        if ( IsEventDisplayed( keyId ) )
          continue;
        SaveDaysTil( keyId );
      }
    }
    //------------------------------------------------
    // Procedure : IsDisplayedSetting
    // Purpose   : This method is called from
    //             cDisplayEvents frmEvents. If The
    //             user page has been open, this
    //             method updates the field in the
    //             hashtable instructing cDateData
    //             not to save this information to
    //             the database on startup but to
    //             recalculate the Days Til field with the
    //             DaysTilRefresher Function. Those events
    //             currently being displayed do not need to
    //             be updated with the Days Til field
    internal void IsDisplayedSetting( int recordId, int isDisplayed)
    {
      cDateData dObj = (cDateData) htDates[ recordId ];
      dObj.Bdays_IsDisplayed = isDisplayed;
      // use this to set the IsDisplaid Field;
    }
    //------------------------------------------------
    // Procedure : RefreshDaysTil
    // Purpose   : This method is called from the
    //             refreshDaysTil timer, it calculates
    //             the Days Til field. The saving 
    //             function uses a flag set up that
    //             says whether the event is currently being
    //             displayed. If so the field is not saved
    //             The values change continuously 
    //             but then get set back
    internal void RefreshDaysTil( int keyId )
    {
      int daysTil = 0;
      cDateData dObj = (cDateData) htDates[ keyId ];
      int day = dObj.Bdays_Date.Day;
      int month = dObj.Bdays_Date.Month;
      int todaysDay = System.DateTime.Now.Day;
      int todaysMonth = System.DateTime.Now.Month;
      int todaysYear = System.DateTime.Now.Year;
      // A 29 February date becomes 28 February in non-leap years so the DateTime can be built.
      if ( month == 2 && day == 29 && !DateTime.IsLeapYear( todaysYear ) )
        day = 28;
      // Rebuilt from date parts so the time of day is dropped and the difference is whole days.
      DateTime today = new DateTime ( todaysYear, todaysMonth, todaysDay );
      DateTime ValueDate = new DateTime ( todaysYear, month, day);
      // A date later this year stays; a past one moves to next year (29 February again where that
      // year has one), and today gives 0. Example: on 10 December, 5 January becomes next
      // 5 January, 26 days away.
      if ( today > ValueDate ) 
        ValueDate = dObj.Bdays_Date.Date.AddYears( todaysYear + 1 - dObj.Bdays_Date.Year );
      TimeSpan numDays = ValueDate.Subtract(today);
      daysTil = Convert.ToInt32 ( numDays.TotalDays );
      dObj.Bdays_DaysTil = daysTil;
    }
    //------------------------------------------------
    // Procedure : IsEventDisplayed
    // Purpose   : Tells whether the event is currently
    //             being displayed
    internal bool IsEventDisplayed( int recordId )
    {
      int isDisplayed = 0;
      cDateData dObj = (cDateData) htDates[ recordId ];
      isDisplayed = dObj.Bdays_IsDisplayed;
      if ( isDisplayed == 0 )
        return false;
      return true;
    }
    //------------------------------------------------
    // Procedure : RefreshDaysTil
    // Purpose   : This method is called from timer function
    //             it calculates the Days Til field. The saving 
    //             function uses a flag set up that
    //             says whether the event is currently being
    //             displayed. If so the field is not saved
    //             The values change continuously 
    //             but then get set back
    internal void RefreshDaysTil()
    {
      int keyId = 0;
      // RefreshDaysTil(int) for every entry.
      IDictionaryEnumerator hashEnum = htDates.GetEnumerator();
      while ( hashEnum.MoveNext() )
      {
        keyId = Convert.ToInt32( hashEnum.Key ) ;
        RefreshDaysTil( keyId );
      }
    }
    //------------------------------------------------
    // Procedure : RemoveFromHash
    // Purpose   : This method is called form the
    //             cEvents class. When an item is updated
    //             deleted or added. It is a simple wrapper
    //             to early binding
    internal void RemoveFromHash ( int bdayId )
    {
      // Removing a missing key does nothing.
      htDates.Remove ( bdayId );
    }
    //------------------------------------------------
    // Procedure : AddToHash
    // Purpose   : This method is called form the
    //             cEvents class. When an item is updated
    //             deleted or added. It adds the record
    //             to the Hashtable htDates.
    internal void AddToHashTable( int bdayId )
    {
      int Bday_Id = 0;
      int Events_Id = 0;
      string Bdays_Name = "";
      DateTime Bdays_Date = new DateTime(1900,1,1);
      DateTime Bdays_Time = new DateTime(1900,1,1,0,0,0);
      int Bdays_AlertDays = 0;
      int Bdays_DaysTil = 0;
      string sql = "SELECT Bdays_Id, Events_Id, "  + 
        "Bdays_Name, Bdays_Date, " + 
        " Bdays_Time, Bdays_AlertDays, " +
        "Bdays_DaysTil " +
        "FROM Bdays" + 
        "  WHERE Bdays_Id = " + bdayId;

      cOleDbDataAccess obj = new cOleDbDataAccess();
      DataSet ds = obj.GetDataSet( sql );
      try
      {
        foreach ( DataRow row in ds.Tables[0].Rows )
        {
          Bday_Id = Convert.ToInt32( row["bdays_Id"] );
          Events_Id = Convert.ToInt32( row["Events_Id"] );
          Bdays_Name = Convert.ToString( row["Bdays_Name"] );
          Bdays_Date = Convert.ToDateTime( row["Bdays_Date"] );
          Bdays_Time = Convert.ToDateTime ( row["Bdays_Time"] );
          Bdays_AlertDays = Convert.ToInt32 ( row["Bdays_AlertDays"] );
          Bdays_DaysTil = Convert.ToInt32( row["Bdays_DaysTil"] ); 
          
          cDateData data = new cDateData( Bday_Id, Events_Id,
            Bdays_Name, Bdays_Date, Bdays_Time,
            Bdays_AlertDays , Bdays_DaysTil , 0 ); 
          // Add throws on a duplicate id, so remove the old entry first when updating; the error
          // goes to a message box.
          htDates.Add( data.Bday_Id, data );
        }
      }
      catch (Exception e)
      {
        MessageBox.Show( e.Message );
      }
    }
    
    //------------------------------------------------
    // Procedure : FillHashTable
    // Purpose   : This method is called form the
    //             cEvents class. It fully replicates the
    //             database into
    //             a Hashtable
    //             The HashTable is structured as follows.
    internal void FillHashTable()
    {
      // Cleared before loading so a reload does not hit duplicate keys; a failure partway leaves
      // only the rows read so far.
      htDates.Clear();

      int Bday_Id = 0;
      int Events_Id = 0;
      string Bdays_Name = "";
      DateTime Bdays_Date = new DateTime(1900,1,1);
      DateTime Bdays_Time = new DateTime(1900,1,1,0,0,0);
      int Bdays_AlertDays = 0;
      int Bdays_DaysTil = 0;
      string sql = "SELECT Bdays_Id, Events_Id, "  + 
                   "Bdays_Name, Bdays_Date, " + 
                   " Bdays_Time, Bdays_AlertDays, " +
                   "Bdays_DaysTil " +
                   "FROM Bdays" ;
      cOleDbDataAccess obj = new cOleDbDataAccess();
      DataSet ds = obj.GetDataSet( sql );
    
      try
      {
        foreach ( DataRow row in ds.Tables[0].Rows )
        {
          // The column name's case differs from the SELECT, which works because DataRow column
          // lookup ignores case when names are unambiguous.
          Bday_Id = Convert.ToInt32( row["bdays_Id"] );
          Events_Id = Convert.ToInt32( row["Events_Id"] );
          Bdays_Name = Convert.ToString( row["Bdays_Name"] );
          Bdays_Date = Convert.ToDateTime( row["Bdays_Date"] );
          Bdays_Time = Convert.ToDateTime ( row["Bdays_Time"] );
          Bdays_AlertDays = Convert.ToInt32 ( row["Bdays_AlertDays"] );
          Bdays_DaysTil = Convert.ToInt32( row["Bdays_DaysTil"] ); 
          
          cDateData data = new cDateData( Bday_Id, Events_Id,
              Bdays_Name, Bdays_Date, Bdays_Time,
              Bdays_AlertDays , Bdays_DaysTil , 0 ); 
          htDates.Add( data.Bday_Id, data );
        }
      }
      catch (Exception e)
      {
        MessageBox.Show( e.Message );
      }
    }
    //------------------------------------------------
    // Procedure : fillTreeView
    // Purpose   : This method is called form the
    //             cEvents class. It fully loads the
    //             masterView Tree View from the hash
    //             table browser
    internal void FillTreeView( System.Windows.Forms.TreeView TvwX)
    {
    
      TvwX.Nodes.Clear();
      TreeNode myNode, childNode1, childNode2;

      int keyId = 0;
      string sql = "SELECT Events_EventName, Events_Id " + 
                    "FROM EVENTS " + 
                    " ORDER BY Events_EventName " ;
      cOleDbDataAccess dHelp = new cOleDbDataAccess();
      DataSet ds = dHelp.GetDataSet( sql );
      // For every event type the whole cache is scanned, so cost grows as event types times dates.
      foreach (  DataRow row in ds.Tables[0].Rows )
      {
          TreeNode tempNode = TvwX.Nodes.Add( row["Events_EventName"].ToString() );
          
          IDictionaryEnumerator hashEnum = htDates.GetEnumerator();
          hashEnum.Reset();
          while ( hashEnum.MoveNext() )
          {
            keyId = Convert.ToInt32( hashEnum.Key ) ;
            cDateData dObj = (cDateData) htDates[ keyId ];
            // Compared as strings, so the id types need not match.
            if ( dObj.Events_Id.ToString() == row["Events_Id"].ToString() )
            {
              myNode = tempNode.Nodes.Add(dObj.Bdays_Name);
              childNode1 = myNode.Nodes.Add( dObj.Bdays_Date.ToShortDateString() );
              childNode2 = myNode.Nodes.Add("Days til: "+ dObj.Bdays_DaysTil  );
            }
        }
      }
      ds.Clear();
    }
  }
}
