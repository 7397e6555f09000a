using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace RenleVex {
    public class cCryptoXP {
        #region Private Member Variables

        private int cryptKey = 116;

        #endregion

        #region Constructor

        public cCryptoXP() {

        }
        #endregion

        #region Public Properties

        public String prpEncrypt {
            set { inCrypt(value); }
        }

        private void inCrypt(String newValue) {
            // The password is a setting of its own; without one nothing is encrypted.
            String strPassword = new cPS().GetRegistrySettings("CryptPassword");
            FileStream fsEncrypt = null;
            FileStream fsIn = null;
            try {
                if (strPassword == null || strPassword == "")
                    throw new CryptographicException("No encryption password is set.");
                int L;
                int I;
                if (strPassword.Length > 8)
                    strPassword = strPassword.Substring(0,8);
                else if (strPassword.Length < 8) {
                    L = 8 - strPassword.Length;
                    for (I = 0; I < L; I++)
                        strPassword += I;
                }
                //===============================================

                //Convert the password into a byte array.
                UnicodeEncoding ue = new UnicodeEncoding();
                byte[] key = ue.GetBytes(strPassword);
                //Open the new, empty file that will hold the encrypted text
                fsEncrypt = new FileStream("NewText.cry", FileMode.Create);

                //Declare an instance of the cryptoclass
                RijndaelManaged RMCrypto = new RijndaelManaged();
                //A new random IV for each file, written ahead of the encrypted text
                fsEncrypt.Write(RMCrypto.IV, 0, RMCrypto.IV.Length);
                //Use the cryptostream to encrypt the file as it's being written out
                CryptoStream csEncrypt =
                    new CryptoStream(fsEncrypt,
                    RMCrypto.CreateEncryptor(key, RMCrypto.IV),
                    CryptoStreamMode.Write);
              
         
                fsIn = new FileStream(System.IO.Directory.GetCurrentDirectory() + "\\testfile.txt", FileMode.Open);
                int data;

                while ((data = fsIn.ReadByte()) != -1) {
                    csEncrypt.WriteByte((byte)data);
                    Console.WriteLine();
                 }

                //Close the input file.
                fsIn.Close();
                //Close the cryptostream
                csEncrypt.Close();
                //close the second filestream that actually wrote the data file
                fsEncrypt.Close();



            } catch {
                Console.WriteLine("Encryption faild!");
                if (fsIn != null) fsIn.Close();
                if (fsEncrypt != null) fsEncrypt.Close();
                throw;
            }
        }
        public void Decrypt(String cryptOut) {
            ASCIIEncoding textConverter = new ASCIIEncoding();
        }
        #endregion

    }
}
