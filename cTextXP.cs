using System;
using System.IO;
using System.Text;

// Requirement : Create a Time stamped text file of important events
// If it already exists delete it, and start all over again
namespace RenleVex {
    /// <summary>
    /// Writes time stamped messages to a text file
    /// </summary>
    public class cTextXP {

        #region Constructor
        /// <summary>
        /// default constructor
        /// </summary>
        public cTextXP() {
        }
        #endregion

        #region Private Members
        private string CS_FILE_NAME = "MyTextFile.txt";
        private static bool killTextFile;
      private static bool hasWritten = false; // first write gets date time stamp
        public string myText;
        #endregion

        #region File Functions

        private bool KillExistingFile(string fileName) {
            if (killTextFile) {
                return true;
            } else {
                FileInfo fi = new FileInfo(fileName);
                try {
                    if (fi.Exists) { fi.Delete(); }
                    killTextFile = true; return true;
                } catch { return false; }
            }
        }
        //============================
        public String prpWriteToDisk {
            set { WriteTextFile(value); }
        }
        private void WriteTextFile(String msg) {
            String myDirectory = Directory.GetCurrentDirectory();
            KillExistingFile(myDirectory + "\\" + CS_FILE_NAME);
            // The first write of a run starts the file over, even where the old one couldn't be deleted.
            StreamWriter myTextFile = new StreamWriter(myDirectory + "\\" + CS_FILE_NAME, hasWritten, Encoding.ASCII);
            if (!hasWritten)
                myTextFile.WriteLine(DateTime.Now.ToString());
            myTextFile.WriteLine(msg);
            myTextFile.Flush();
            myTextFile.Close();
            hasWritten = true;
        }
#endregion

    }
}
