using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace RenleVex
{
	/// <summary>
	/// Sets up the table style of the events grid.
	/// </summary>
	public class cDataGridStyles : cOleDbDataAccess
	{
		/// <summary>
		/// This hides the base class field, so setting prpGridEvents does not affect the base
		/// prpRecordCount or prpDataId.
		/// </summary>
		private string sqlStatement;
		private DataGrid grdX;
		private string mstrSelectString;

		public string prpSelect
		{
			set
			{
				mstrSelectString = value;
			}
		}
		public cDataGridStyles()
		{
		}
		public System.Windows.Forms.DataGrid prpGrid
		{
			set{grdX = value;}
		}
		internal string prpGridEvents
		{
      // Setting this loads the data and rebuilds the style at once, so prpGrid must already be set
      // or the later grid calls fail and are only logged.
      set {sqlStatement = value ; GridStylesEvents(); }
		}
    #region Grid styles
		//--------------------------------------
		//---------- Events and Dates ----------
		private void GridStylesEvents()
		{

			DataSet ds =  GetDataSetGrid( sqlStatement, "events");

			DataGridTableStyle ts1 = new DataGridTableStyle();
      
			// Must equal the table name given to GetDataSetGrid, or the grid ignores the style and
			// shows default columns.
			ts1.MappingName = "events";
			// Set other properties.
			ts1.AlternatingBackColor = Color.Bisque;

			//Get the list of table columns in the grid
			foreach ( DataGridColumnStyle s in ts1.GridColumnStyles)
				Console.WriteLine(s.MappingName );
			
			// Get the Column object in the internal
			// collection of column objects.
			DataGridTextBoxColumn boxId = new DataGridTextBoxColumn();
			boxId.HeaderText = "Id";
			boxId.MappingName = "Bdays_Id";
			// Width 0 keeps the id bound and readable from the row while hiding it from the user.
			boxId.Width = 0 ;
			boxId.ReadOnly = true;
			boxId.Alignment= System.Windows.Forms.HorizontalAlignment.Center;

      
			DataGridTextBoxColumn boxCol = new DataGridTextBoxColumn();
			boxCol.HeaderText = "Name";
			boxCol.MappingName = "Bdays_Name";
			boxCol.Width = 125 ;
			boxCol.ReadOnly = true;
			boxCol.Alignment= System.Windows.Forms.HorizontalAlignment.Left;

			DataGridTextBoxColumn boxCol2 = new DataGridTextBoxColumn();
			boxCol2.HeaderText = "Event";
			boxCol2.MappingName = "Events_EventName";
			boxCol2.Width = 85 ;
			boxCol2.ReadOnly = true;
			boxCol2.Alignment= System.Windows.Forms.HorizontalAlignment.Left;

			DataGridTextBoxColumn boxCol3 = new DataGridTextBoxColumn();
			boxCol3.HeaderText = "Days Til";
			boxCol3.MappingName = "Bdays_DaysTil";
			boxCol3.Width = 50 ;
			boxCol3.ReadOnly = true;
			boxCol3.Alignment= HorizontalAlignment.Center;

			DataGridTextBoxColumn boxDate = new DataGridTextBoxColumn();
			boxDate.HeaderText = "Date";
			boxDate.MappingName = "Bdays_Date";
			boxDate.Width = 75 ;
			boxDate.ReadOnly = true;
			boxDate.Alignment = HorizontalAlignment.Left;
      
			DataGridTextBoxColumn boxTime = new DataGridTextBoxColumn();
			boxTime.Format="g";
			boxTime.HeaderText = "Time";
			// MappingName must match the column name returned by the query.
			boxTime.MappingName = "BDays_Time";
			boxTime.Width = 75 ;
			boxTime.ReadOnly = true;
			boxTime.Alignment = HorizontalAlignment.Left;
			try
			{
				// Add the DataGridColumnStyle instances to the 
				// GridColumnStyles collection.
				ts1.GridColumnStyles.AddRange(new
					DataGridColumnStyle[] { boxId, boxCol, boxCol2, 
																boxCol3, boxDate, boxTime });
				// Add the DataGridTableStyle instance to
				// the GridTableStylesCollection.
				grdX.TableStyles.Add(ts1);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.ToString());
			}
			try
			{
				// Binding to Tables[0] with an empty member binds the table directly, matching the
				// "events" table style. Setting DataSource to the DataSet first left a reloaded
				// grid blank on Mono.
				grdX.SetDataBinding ( ds.Tables[0], "" );			}
			catch( Exception e)
			{
				Console.WriteLine( e.ToString() );
			}
		}
    #endregion
    #region Others
		//--------------------------------------
		//------- select statement test --------
		private bool CompareSelect(string tableName,  string selectSQL )
		{
			if ( selectSQL == null )
			{
				return false;
			}
			string temp = selectSQL.ToLower();
			string compareName = tableName.ToLower();
			int val = temp.IndexOf(compareName);
			// Position 0 counts as not found, so a table name at the very start of the statement
			// does not match.
			if ( val > 0 )
			{
				return true;
			}
			return false;
		}
		#endregion
  }
}
