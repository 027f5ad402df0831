using System;
using Microsoft.Win32;

namespace CsharpApplication

{
    /// <summary>
    /// Registry wrapper
    /// </summary>
    class MyRegistry
    {
        /// <summary>
        /// All values live under this one key in HKEY_CURRENT_USER, so every user has separate
        /// settings.
        /// </summary>
        private string keystr = @"Software\Jazzed\Propalyzer";//base registry key program stores values
        public MyRegistry()
        {
        }


        public void dumpKeys()
        {
            string[] keys = getKeyNames();
            int i = 0;
            Console.WriteLine("Subkeys of " + keystr);
            Console.WriteLine("-----------------------------------------------");
            foreach (string k in keys)
            {
                Console.WriteLine(k + " " + getString(k)); i++;
                // Only the first ten values are listed.
                if (i >= 10) return;
            }
        }

        /// <summary>
        /// Get names of sub keys
        /// </summary>
        public string[] getKeyNames()
        {
            // OpenSubKey gives null until setString has created the key; there are no names then.
            RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keystr);
            if (key != null){
              return key.GetValueNames();
            }
            return new string[0];
        }

        /// <summary>
        /// Get value of a key (or default if it doesn't exist)
        /// </summary>
        /// <param name="key">value name</param>
        public string getString(string key)
        {
            string ret = "";
            RegistryKey rkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keystr);
            if (rkey != null)
            {
                // A missing value name gives null, which is turned into "" below.
                ret = (string)rkey.GetValue(key);
                if (ret == null)
                    ret = "";
            }
            return ret;
        }

        /// <summary>
        /// Set value of a key (custom or application)
        /// </summary>
        /// <param name="key">key to set</param>
        /// <param name="val">value</param>
        public void setString(string key, string val)
        {
          // CreateSubKey opens the key for writing and creates it on first use.
          RegistryKey rkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(keystr);
          if (rkey != null) rkey.SetValue(key, val);
        }
    }
}
