using System;
using System.Windows.Forms;


namespace RenleVex
{
    /// <summary>
    /// Summary description for cPS.
    /// </summary>
    public class cPS
    {

        public cPS()
        {
        }


        #region Get Registry Settings

        /// <summary>
        /// Reads a value stored under the application name given by frmMain.CS_APP_NAME.
        /// </summary>
        internal string GetRegistrySettings(string subKey)
        {
            cLocalXP pi = new cLocalXP();
            string appName = frmMain.CS_APP_NAME;
            string regValue = pi.GetRegistryInfo(appName, subKey);
            return regValue;
        }
        #endregion

        #region Get Application Path
        internal string GetAppPath()
        {
            //get the path used to run the application
            string sFileName = Application.ExecutablePath;
            //get the lenght of the full path
            int nFileNameLength = sFileName.Length;
            //declare a string variable
            string sTemp = "";
            //finally declare a string to return the path
            string sResults = "";
            //loop the path from length-1 until the 1st occurance of \
            for (int i = nFileNameLength - 1; i > 0; i--)
            {
                //get the current character
                sTemp = sFileName.Substring(i, 1);
                //if its '\'
                if (sTemp == @"\")
                {
                    //get the path - i position up to nLen
                    sResults = sFileName.Substring(0, i + 1);
                    //return the path
                    return sResults;
                }
            }
            return sResults;
        }
        #endregion


        internal void ConnectToWebsite()
        {
            try
            {
                // Opens the link with the default shell handler; a failure to start it is ignored.
                System.Diagnostics.Process.Start("http://www.zennenia.example");
            }
            catch (Exception)
            {
            }
        }
    }
}
