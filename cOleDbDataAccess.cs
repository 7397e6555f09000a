/*
 * Runs SQL against an Access (Jet) database through OLE DB. Each method builds its own connection
 * from connOLEDB, runs one query or command, and then returns the result, sets a field, or fills a
 * WinForms control. Some properties run queries when touched: setting prpExecuteSQL executes at
 * once, and reading prpDataId or prpRecordCount runs whatever is stored in sqlStatement. So prpSQL
 * (or prpExecuteSQL) must be set before those reads. Most failures are caught and reported through
 * the console, a message box, blnSqlOk, mError or the sentinel values -1 and " ".
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace RenleVex
{
  public class cOleDbDataAccess
  {
    private string mError;
    private int recordCount;
    private string sqlStatement;
    private bool blnSqlOk;
    private int DataId;
    /// <summary>
    /// The field initializer reads frmMain.gAccessConnect and frmMain.CS_DATABASE, joined with no
    /// separator, when each instance is created, so later changes to them reach only new instances.
    /// </summary>
    protected string connOLEDB = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + frmMain.gAccessConnect + frmMain.CS_DATABASE + "; Jet OLEDB:Database Password=<DB_PASSWORD>;";
    public cOleDbDataAccess()
    {
    }
    /// <summary>
    /// Opens and closes a connection just to test it; on failure it logs to the console, shows the
    /// cMessages no-database notice and returns false.
    /// </summary>
    internal bool ConnectionTestAccess ()
    {
      try
      {
        OleDbConnection conn = new OleDbConnection ( connOLEDB);
        conn.Open();
        conn.Close();
        return true;
      }
      catch(Exception e )
      {
        Console.WriteLine(e.ToString());
        cMessages mMsg = new cMessages() ;
        mMsg.NoDatabase();
        return false;
      }
    }
    /// <summary>
    /// Each read runs sqlStatement again through GetRecordId, so reading it twice queries twice; it
    /// gives -1 on any error.
    /// </summary>
    public int  prpDataId
    {
      get
      {
        GetRecordId();
        return DataId;
      }
    }
    /// <summary>
    /// Reflects only the most recent ExecuteSQL run and stays false until the first one.
    /// </summary>
    public bool prpSqlOK
    {
      get {return blnSqlOk;}
    }
    /// <summary>
    /// The statement stays in sqlStatement, so a later read of prpDataId or prpRecordCount re-runs
    /// it unless prpSQL replaces it first.
    /// </summary>
    public string prpExecuteSQL
    {
      set 
      { 
        sqlStatement = value  ; 
        ExecuteSQL( sqlStatement );
      }
    }
    public string prpSQL
    {
      set {sqlStatement = value  ; }
    }
    public int prpRecordCount
    {
      get 
      {
        GetDataRecordCount();
        return recordCount;
      }
    }
    /// <summary>
    /// The SQL text doubles as the DataSet table name and the binding member, which keeps the two
    /// in step; nothing here catches errors.
    /// </summary>
    internal void InitGrid(string sql, DataGrid grd1 )
    {
      OleDbConnection conn = new OleDbConnection( connOLEDB );
      OleDbDataAdapter dataAdap = new OleDbDataAdapter(sql, conn);
      DataSet ds = new DataSet();
      
      dataAdap.Fill(ds, sql);
      grd1.SetDataBinding (ds, sql);
    }
    /// <summary>
    /// Only the first column of each row becomes an item; Fill sits outside the try, so query
    /// errors reach the caller.
    /// </summary>
    internal void FillComboBox(ComboBox cbo, string sql )
    {
      cbo.Items.Clear();
      cbo.Text ="";
      OleDbConnection conn = new OleDbConnection ( connOLEDB );
      OleDbDataAdapter dataAdap = new OleDbDataAdapter(sql, conn);
      DataSet ds = new DataSet();
      dataAdap.Fill(ds, sql);
      try
      {  
        foreach (DataRow row in ds.Tables[sql].Rows )
        {
          cbo.Items.Add( row[0].ToString() )  ;
        }
      }  
      catch (Exception e)
      {
        Console.WriteLine(e);
      }
      ds.Clear();
    }
    /// <summary>
    /// Open is outside the try, so a failed connection throws to the caller and leaves blnSqlOk
    /// unchanged. OLE DB matches parameters to "?" markers by position, not by name, and with no
    /// parameters the array is empty.
    /// </summary>
    private void ExecuteSQL(string sql, params OleDbParameter[] parameters)
    {
      OleDbConnection conn = new OleDbConnection(connOLEDB);
      conn.Open();
      OleDbCommand cmd = new OleDbCommand(sql, conn);
      cmd.Parameters.AddRange(parameters);
      try
      {
        cmd.ExecuteNonQuery();
        blnSqlOk = true;
      }catch (Exception e)
      {
        MessageBox.Show( "Error: "+e.Message );
        blnSqlOk = false;
      }
      conn.Close();
    }
    #region Others
    /// <summary>
    /// The table is named literally "sql", so callers use Tables[0]. On a failed fill the error
    /// only goes to the console, and the returned DataSet may have no table.
    /// </summary>
    internal DataSet GetDataSet(string sql)
    {
      OleDbDataAdapter dataAdap = new OleDbDataAdapter(sql, connOLEDB);
      DataSet exitSet = new DataSet();
      try
      {		           
        dataAdap.Fill(exitSet, "sql");
      }
      catch (Exception e)
      {
        Console.WriteLine("GetDataSet Error: " + e.ToString());
      }
      finally
      {
        dataAdap.Dispose();
      }	
      return exitSet;
    }
    /// <summary>
    /// Used in cDataGridStyles.cs only, also
    /// </summary>
    internal DataSet GetDataSetGrid(string sql, string styleName)
    {
      OleDbConnection conn = new OleDbConnection( connOLEDB );
      OleDbDataAdapter dataAdap = new OleDbDataAdapter(sql, conn);
      DataSet exitSet = new DataSet();
      try
      {
        // The table takes styleName so it matches a table style mapped by that name, such as
        // "events".
        dataAdap.Fill (exitSet, styleName);
      }
      catch ( Exception e)
      {
        Console.WriteLine(e.ToString() );
      }
      conn.Close();
      return exitSet;
    }
    //----------------------------------------------------------
    // Procedure : GetRecordId
    // Purpose   : This proc gets the new Id just added.
    //----------------------------------------------------------
    private void GetRecordId()
    {
      OleDbConnection conn = new OleDbConnection(connOLEDB);
      conn.Open();
      OleDbCommand cmd = new OleDbCommand ( sqlStatement, conn );
      try
      {
        // Only the first column of the first row is read; with no row, the indexer throws and
        // DataId becomes -1.
        OleDbDataReader odread = cmd.ExecuteReader();
        odread.Read();
        DataId = Convert.ToInt32( odread[0] );
        odread.Close();
      }catch ( Exception e )
      {
        Console.WriteLine("Error: " + e.Message );
        DataId = -1;
      }
      conn.Close();
    }
    //----------------------------------------------------------
    // Procedure : LogIn
    // Purpose   : This procedure opens the database. If
    //             the database password is wrong, this exception
    //             is captured.
    //----------------------------------------------------------
    internal bool logIn()
    {
    
      OleDbConnection conn = new OleDbConnection( connOLEDB);
      try
      {
        conn.Open();
        conn.Close();
        return true;
      }
      catch ( Exception e )
      {
        // The full exception text is shown, not just its message.
        MessageBox.Show("Error: " + e,
          "Database Connection Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error );
        return false;
      }
    }
    //----------------------------------------------------------
    // Procedure : GetDataRecordCount
    // Purpose   : this procedure gets the record count from
    //             the database.
    private void GetDataRecordCount()
    {
      OleDbConnection conn = new OleDbConnection(connOLEDB);
      try
      {
        conn.Open();
        OleDbCommand cmd = new OleDbCommand ( sqlStatement, conn);
        // With no rows ExecuteScalar gives null, and Convert.ToInt32(null) gives 0, so an empty
        // result yields 0 while an error yields -1.
        Object recCount = cmd.ExecuteScalar();
        recordCount = Convert.ToInt32(recCount);
      }
      catch( Exception e )
      {
        Console.WriteLine("Error: " + e.Message );
        recordCount = -1;
      }
      conn.Close();
    }
    //----------------------------------------------------------
    // Procedure : ExecuteScalar
    // Purpose   : This procedure returns the first column
    //             of the first row of the query result
    internal Object ExecuteScalar ( string sql )
    {
      Object item;
      OleDbConnection conn =  new OleDbConnection(connOLEDB );
      try
      {
        conn.Open();
        OleDbCommand cmd = new OleDbCommand ( sql, conn );
        item = cmd.ExecuteScalar();
        return item;
      }
      catch ( Exception e )
      {
        // The message stays readable through prpError and is never cleared on success; callers get
        // a single space instead of null.
        mError = e.Message;
        item = " ";
        return item;
      }
      finally
      {
        conn.Close();
      }
    }
		#endregion
    public string prpError
    {
      get {return mError;}
    }
    internal void FillListView(ListView lst, string sql )
    {
      // Same pattern as FillComboBox: first column only, and Fill errors are not caught.
      lst.Items.Clear();
      lst.Text ="";
      OleDbDataAdapter dataAdap = new OleDbDataAdapter(sql, connOLEDB);
      DataSet ds = new DataSet();
      dataAdap.Fill(ds, sql);
      try
      {  
        foreach (DataRow row in ds.Tables[sql].Rows )
        {
          lst.Items.Add( row[0].ToString() )  ;
        }
      }  
      catch (Exception e)
      {
        Console.WriteLine(e);
      }
      ds.Clear();
    }
    internal  void NonReoccurringDates()
    {
      // DateTime.Now carries the time of day, so an entry dated today with no time part already
      // compares as earlier and is deleted too.
      DateTime today = System.DateTime.Now ;
      string sql0;
      sql0 = "DELETE * FROM Bdays WHERE  Bdays_Date < ? AND Bdays_IsReOccurring = 0" ;
			
      // This single parameter fills the one "?" by position; its name plays no part in the match.
      ExecuteSQL(sql0, new OleDbParameter("@today", OleDbType.Date) { Value = today });
    }
  }
}
