using System;
using System.IO;
using System.Text;

namespace RenleVex
{
    public class cTextObjects
    {
        public bool textFileOk = false;
        /// <summary>
        /// Set once when the object is built, so a later change to the working folder does not move
        /// the files.
        /// </summary>
        public string mReportPath = Directory.GetCurrentDirectory();
        private string mFileName = "PSDO.txt";
        public string mTextFile;
        private string mDebugReport = "PSDebug.txt";

        public cTextObjects()
        {
        }

        /// <summary>
        /// Checks to see if the file does exits
        /// </summary>
        private bool FileExists(string fileName)
        {
            //try to let it creat the instance
            bool results;
            try
            {
                // Create FileInfo Object for your file
                FileInfo objFileInfo = new FileInfo(fileName);
                // A bad path makes the constructor throw, which is reported as "no file".
                results = objFileInfo.Exists;
            }
            catch
            {
                //we have an error so assume the file does not exist
                results = false;
            }
            return results;
        }
        /// <summary>
        /// Deletes the file if it exists
        /// </summary>
        private bool KillExistingFile(string fileName)
        {
            // Create FileInfo Object for your file
            FileInfo objFileInfo = new FileInfo(fileName);

            //try to delete the file
            try
            {
                // Check Exists Property; if this returns True, then delete the file
                if (objFileInfo.Exists)
                    objFileInfo.Delete();

                // True also when there was nothing to delete; false only when the check or delete
                // throws.
                return true;
            }
            catch
            {
                //we have an error so get out with false
                return false;
            }
        }
        #region Write Debug File
        /// <summary>
        /// Writes out the debug report
        /// </summary>
        internal void WriteDebugFile(string msg)
        {
            //first delete the old debug file
            KillExistingFile(mReportPath + @"\" + mDebugReport);
            //next create the new debug file and write the message
            StreamWriter objStreamWriter = new StreamWriter(mReportPath + @"\" + mDebugReport, true, Encoding.ASCII);
            objStreamWriter.WriteLine(msg);
            objStreamWriter.Flush();
            objStreamWriter.Close();
        }
        #endregion
        #region Write Text File
        /// <summary>
        /// Writes out the report
        /// </summary>
        internal void WriteTextFile(string msg)
        {
            //first delete the old file
            KillExistingFile(mReportPath + @"\" + mFileName);
            //next create the new file and write the message
            StreamWriter objStreamWriter = new StreamWriter(mReportPath + @"\" + mFileName, true, Encoding.ASCII);
            objStreamWriter.WriteLine(msg);
            objStreamWriter.Flush();
            objStreamWriter.Close();
        }
        #endregion
        #region Read Text File
        internal string ReadTextFile()
        {
            //Pass the file path and file name to the StreamReader constructor
            string strLine;
            string strText = "";
            try
            {
                // FileShare.None fails the open while another handle holds the file; the error
                // goes to the console and an empty string returns.
                FileStream streamFile = new FileStream(mReportPath + @"\" + mFileName, FileMode.Open, FileAccess.Read, FileShare.None);

                StreamReader sr = new StreamReader(streamFile);

                //Read the text line by line
                while ((strLine = sr.ReadLine()) != null)
                {
                    // Lines are rejoined with the system newline and no trailing newline; a
                    // leading empty line is dropped because strText is still empty.
                    if (strText == "")
                        strText = strLine;
                    else
                        strText = strText + System.Environment.NewLine + strLine;
                }

                //close the file
                sr.Close();
            }
            catch (Exception e)
            {
                //Console.WriteLine to console
                System.Console.WriteLine(e.Message);
            }

            // strText starts as "" and is only given lines, so it is never null here.
            if (strText == null)
                return "";
            else
                return strText;
        }
        #endregion
    }
}
