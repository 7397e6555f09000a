/*
 * Stores and reads string settings in the local-machine registry, under Software, then ZenneNia,
 * then one key per application name. Writing creates any missing key on the way. Both methods
 * catch every exception, print its message to the console and return normally.
 */
using System;
using Microsoft.Win32;
using System.IO;

namespace RenleVex {
    public class cLocalXP {
        #region Private Member Variables
        public bool textFileOk;
        public String mActivePath = Directory.GetCurrentDirectory();
        #endregion

        #region Public Members
        /// <summary>
        /// Software is opened writable because CreateSubKey needs a writable parent; a value of the
        /// same name is overwritten.
        /// </summary>
        public void WriteRegistryInfo(String appName, String subKey, String keyValue) {
            try {
                RegistryKey me = Registry.LocalMachine.OpenSubKey("Software", true);
                RegistryKey create = me.CreateSubKey("ZenneNia");
                RegistryKey ourAppKey = create.CreateSubKey(appName);
                ourAppKey.SetValue(subKey, keyValue);
                ourAppKey.Close();
                create.Close();
                me.Close();


            } catch (Exception ee) {
                Console.WriteLine(ee.Message);
            }
        }
        //===============================
        public String GetRegistryInfo(String appName, String subKey) {
            // Stays empty when a key on the path is missing or the read throws; a missing value
            // under an existing key yields null instead.
            String regKeyValue = "";
            try {
                RegistryKey localKey = Registry.LocalMachine;
                RegistryKey softKey = localKey.OpenSubKey("Software");
                RegistryKey pinderKey = softKey.OpenSubKey("ZenneNia");
                RegistryKey appKey = pinderKey.OpenSubKey(appName);


                regKeyValue = (String)appKey.GetValue(subKey);
                appKey.Close();
                pinderKey.Close();
                softKey.Close();


            } catch (Exception ee) {
                Console.WriteLine(ee.Message);
            }
            return regKeyValue;
        }
        //==================
        #endregion

    }
}
