using System;
using System.Data;
using System.Collections;

namespace RenleVex
{
  /// <summary>
  /// Finds events inside their alert window and opens one alert form for each.
  /// </summary>
  public class cEvents : cOleDbDataAccess
  {
    public cEvents()
    {
    }
    internal void ShowComingEvents()
    {
      ArrayList IdArray = new ArrayList();  
      int numDisplayed = 0;
      bool isFound = false ;

      // Uses the stored Bdays_DaysTil, so results are only as current as the last save of that
      // column.
      string sql = "SELECT * FROM Bdays WHERE  Bdays_DaysTil <= Bdays_AlertDays" ;
      DataSet ds = GetDataSet( sql ) ;


      if ( ds.Tables[0].Rows.Count > 0 )
      {
        cHashTables mhTable = new cHashTables();
        foreach (DataRow row in ds.Tables[0].Rows)
        {
          isFound = false;
          int id = Convert.ToInt32( row["Bdays_Id"].ToString() );
          // IdArray is never filled here, so every row is shown; comparison goes through strings
          // because the list holds objects.
          for ( int i = 0 ; i < IdArray.Count; i++)
          {
              //can't add a hash Key to an Array, so 
              // must convert it from int to string
            if ( IdArray[i].ToString() == id.ToString() )
              isFound = true;
          } 
          if (!isFound)
          {
            numDisplayed++;
            // display the alert form
            frmDisplayEvent Alert = new frmDisplayEvent();
            // assign to the hash Class DataRow Property
            Alert.mRow = row ;
            // assign to the cDisplayEvent Boolean Property
            // so it knows to load data
            Alert.prpSetData  = true;
            // Shown before placement, so the window moves after it first appears.
            Alert.Show();      

            // this is where we must set the window placement of this frmDisplayEvent
            // the number displayed corresponds to the placement of the window
            // starting at the upper right corner
            Alert.SetWindowPlacement(numDisplayed);
          }
        }
      }
      else
      {
        cMessages mMessage = new cMessages();
        mMessage.InformationMessage("There are no upcoming events");
      }
      ds.Clear();
      ds.Dispose();
    }
  }
}
