/*
 * Shows all of the program's user messages through MessageBox.Show and keeps no state beyond a few
 * strings. The question methods return the DialogResult so the caller decides what happens next,
 * and the notice methods return nothing. Captions and message text mix frmMain.CS_APP_NAME, read
 * at each call, with the instance copy CS_APP_NAME. ThreeTimes is the one method with a fixed
 * caption and German text.
 */
using System;
using System.Windows.Forms;

namespace RenleVex
{
	/// <summary>
	/// Class to create message for user
	/// Builds and shows the program's message boxes; Yes/No results are returned to the caller.
	/// </summary>
	public class cMessages
	{
    /// <summary>
    /// Public, so other classes can reuse it; CloseApp builds the full question from it, the
    /// application name and a closing question mark.
    /// </summary>
    public const string CS_CLOSE_APP = "Do you want to quit ";
		/// <summary>
		/// Copied when constructed, so each instance keeps the frmMain value it saw then.
		/// </summary>
		private string CS_APP_NAME = frmMain.CS_APP_NAME ;
		/// <summary>
		/// Shared by both DeleteData overloads so the two prompts start with the same words.
		/// </summary>
		private string CS_DELETE = "Are you sure you want to delete this item?";
		public cMessages()
		{
		}
    /// <summary>
    /// Each read opens a new Yes/No dialog, so read it once and keep the result; a Yes does not
    /// close anything here.
    /// </summary>
    public DialogResult prpCloseApp
    {
      get { return CloseApp(); }
    }

    /// <summary>
    /// Only informs the user after three failed password attempts; ending the program is left to
    /// the caller even though the text says it has ended.
    /// </summary>
    internal void ThreeTimes()
    {
      string mSrg = "Das Programme wurd beendet. " +
                    "Sie haben drei mal mit eine ungultige Passwort versucht." ;
      MessageBox.Show( mSrg,
        "Programme Beenden", 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Information );
   }
    private DialogResult CloseApp()
    {
      // CS_CLOSE_APP already ends with a space, so the extra space gives two before the name.
      DialogResult dRes = MessageBox.Show( CS_CLOSE_APP + " " + frmMain.CS_APP_NAME + "?",
        frmMain.CS_APP_NAME, 
                        MessageBoxButtons.YesNo, 
                        MessageBoxIcon.Question );
      return dRes;
    }
    internal DialogResult DeleteData()
    {
      DialogResult dRes = MessageBox.Show( CS_DELETE,
        frmMain.CS_APP_NAME, 
                        MessageBoxButtons.YesNo, 
                        MessageBoxIcon.Question );
      return dRes;
    }
    /// <summary>
    /// Appends the item after a separator, e.g. "Birthday" gives "Are you sure you want to delete
    /// this item? -- Birthday".
    /// </summary>
    internal DialogResult DeleteData(string dataItem)
    {
      DialogResult dRes = MessageBox.Show( CS_DELETE + " -- " + dataItem,
                        frmMain.CS_APP_NAME, 
                        MessageBoxButtons.YesNo, 
                        MessageBoxIcon.Question );
      return dRes;
    }
    /// <summary>
    /// Returns Yes, No or Cancel, so callers must handle all three results, not just two.
    /// </summary>
    internal DialogResult SaveDataChanges()
    {
      string msg = "The data you arew viewing has changed. "  ;
      msg += "Would you like to save it before continuing?";
      DialogResult dRes = MessageBox.Show( msg,
        CS_APP_NAME, 
                        MessageBoxButtons.YesNoCancel, 
                        MessageBoxIcon.Question );
      return dRes;
    }
    internal void InformationMessage( string message )
    {
      MessageBox.Show( message,
        CS_APP_NAME, 
        MessageBoxButtons.OK, 
        MessageBoxIcon.Information );

    }
    /// <summary>
    /// Differs from InformationMessage only in the Stop icon.
    /// </summary>
    internal void InformationError( string message )
    {
      MessageBox.Show( message,
        CS_APP_NAME, 
        MessageBoxButtons.OK, 
        MessageBoxIcon.Stop );

    }
    /// <summary>
    /// Example: userEvent "Party" and records 3 give "Unable to delete Party because you have 3
    /// records associated with it.", then a new line and the advice.
    /// </summary>
    internal void DeleteDeniedIntegrityViolation( string userEvent, int records )
    {
      string msg = "Unable to delete "+
      userEvent + " because you have " + 
      records + " records associated with it." +
      Environment.NewLine +
      "To delete " + userEvent +
      " you have to change the Event type for those records." ;

      MessageBox.Show( msg,
        CS_APP_NAME, 
        MessageBoxButtons.OK, 
        MessageBoxIcon.Information );
    }

    /// <summary>
    /// Called by ConnectionTestAccess on a failed open; the text says the program will close, but
    /// closing is up to the caller.
    /// </summary>
    internal void NoDatabase()
    {
      string msg ;
      msg = frmMain.CS_APP_NAME + " is unable to find the database " +
            frmMain.CS_DATABASE +
            "." +
            Environment.NewLine +
            "Make sure the database is in the program directory. " +
            frmMain.CS_APP_NAME + " will now close." ;

      MessageBox.Show( msg, CS_APP_NAME, 
                       MessageBoxButtons.OK, 
                       MessageBoxIcon.Error);
    }
    internal void NoDatabaseBackup()
     {
      string msg ;
      msg = frmMain.CS_APP_NAME + " is unable to backup the database. " ;

      MessageBox.Show( msg, CS_APP_NAME, 
                       MessageBoxButtons.OK, 
                       MessageBoxIcon.Exclamation);
    }
    /// <summary>
    /// backupName is shown exactly as passed, so pass the full path the user should see.
    /// </summary>
    internal void DbBackupSuccessful( string backupName)
    {
      string msg ;
      msg = frmMain.CS_APP_NAME + " has backed up the database to: " + 
        backupName;

      MessageBox.Show( msg, CS_APP_NAME, 
                       MessageBoxButtons.OK, 
                       MessageBoxIcon.Information);
    }
    internal void NoDatabaseRecovery()
    {
      string msg ;
      msg = frmMain.CS_APP_NAME + " is unable to recover the database" ;

      MessageBox.Show( msg, CS_APP_NAME, 
                       MessageBoxButtons.OK, 
                       MessageBoxIcon.Error);
    }
    internal void DbRecoverySuccessful()
    {
      string msg ;
      msg = frmMain.CS_APP_NAME + " has recovered the database" ;

      MessageBox.Show( msg, CS_APP_NAME, 
                       MessageBoxButtons.OK, 
                       MessageBoxIcon.Information);
    }
    /// <summary>
    /// Only asks for confirmation; the recovery itself happens elsewhere and only on Yes.
    /// </summary>
    internal DialogResult RecoverDatabase()
    {
      string msg = "Are you sure you want to recover your old database "+
      "and overwrite the present one?" ;

      DialogResult dRes = MessageBox.Show( msg,
        CS_APP_NAME, 
        MessageBoxButtons.YesNo, 
        MessageBoxIcon.Question );      
        return dRes;
    }
    /// <summary>
    /// Only informs the user; nothing is retried here.
    /// </summary>
    internal void NoWebsiteConnection()
    {
      string msg ;
      msg = frmMain.CS_APP_NAME + " is unable to connect to the"+
            " ZenneNia website. Make sure you have an Internet connection"+
            " before trying again.";

      MessageBox.Show( msg, CS_APP_NAME, 
        MessageBoxButtons.OK, 
        MessageBoxIcon.Information);
    }
  }
}
