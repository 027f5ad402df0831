using System;
using System.Collections;
using System.Linq;
using System.Drawing;
using System.IO;


namespace CsharpApplication

{
    // Wraps a file to save/restore values based on name and type
    class Project
    {
        /// <summary>
        /// The file holds one line per entry as key:type:value.
        /// </summary>
        private string filename;
        private Hashtable list;
        /// <summary>
        /// Both separators are ':'. load cuts at the first colon and the getters cut again at the
        /// next one, so only the value may contain colons.
        /// </summary>
        private string kdel = ":";
        private string vdel = ":";
        private char ldel = '#';
        private string sint32 = "int32";
        private string sint64 = "int64";
        private string sstring = "string";
        private string scolor = "color";
        private string sarray = "array";
        private string shash = "hash";

        public Project(string fileName)
        {
            filename = fileName;
            list = new Hashtable();
        }

        public void clear()
        {
            list.Clear();
        }

        // Save all values to file
        public void save()
        {
            ArrayList keys = new ArrayList();
            foreach (DictionaryEntry key in list)
            {
                // The lines are sorted, not the keys. Each line starts with its key, so the file
                // ends up ordered by key.
                keys.Add(key.Key + kdel + key.Value);
            }
            keys.Sort();
            string saveit = "";
            foreach (string k in keys)
            {
              saveit += k + "\n";
            }
            // The file is replaced, not appended to.
            File.WriteAllText(filename, saveit);
        }

        // Load from file
        public void load()
        {
            string reading = File.ReadAllText(filename);
            string[] sets = reading.Split('\n');
            string key, val;
            list.Clear();
            foreach (string kv in sets)
            {
              // Blank lines, including the one after the final "\n", are skipped.
              if (kv.Length == 0) continue;
              // A line with no ':' makes IndexOf return -1 and Substring throw. The list has
              // already been cleared, so it is left partly filled.
              key = kv.Substring(0, kv.IndexOf(kdel));
              val = kv.Substring(kv.IndexOf(kdel) + 1);

              // The stored value is "type:value". A repeated key in the file makes Hashtable.Add
              // throw.
              list.Add(key, val);
            }
        }

        /// <summary>
        /// Get string value
        /// </summary>
        /// <param name="key">Key name</param>
        /// <returns>value else "" or value that was set</returns>
        public string get(string key)
        {

            // The Hashtable indexer gives null for a missing key.
            if (list[key] != null)
            {
                string tmp = list[key].ToString();
                // For "string:a:b" the type is "string" and the value is "a:b".
                string value = tmp.Substring(tmp.IndexOf(vdel) + 1);
                string type = tmp.Substring(0, tmp.IndexOf(vdel));
                // Entries of any other type read as "".
                if (type.Equals(sstring))
                {
                    return value;
                }
            }
            return "";
        }

        /// <summary>
        /// Get integer value
        /// </summary>
        /// <param name="key">Key name</param>
        /// <param name="error">set true if error</param>
        /// <returns>value else 0</returns>
        public int getInt(string key, ref bool error)
        {
            error = false;
            if (list[key] != null)
            {
                try
                {
                   
                    string tmp = list[key].ToString();
                    string type = tmp.Substring(0, tmp.IndexOf(vdel));
                    tmp = tmp.Substring(tmp.IndexOf(vdel) + 1);
                    // Only int32 entries pass. An int64 entry sets error even if its value would
                    // fit.
                    if (type.Equals(sint32))
                    {

                        return Convert.ToInt32(tmp);
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
            error = true;
            return 0;
        }

        /// <summary>
        /// Get long value
        /// </summary>
        /// <param name="key">Key name</param>
        /// <param name="error">set true if error</param>
        /// <returns>value else 0</returns>
        public long getLong(string key, ref bool error)
        {
            error = false;
            if (list[key] != null)
            {
                try
                {
                    
                    string tmp = list[key].ToString();
                    string type = tmp.Substring(0, tmp.IndexOf(vdel));
                    tmp = tmp.Substring(tmp.IndexOf(vdel) + 1);
                    // Both integer tags are accepted here.
                    if (type.Equals(sint32) || type.Equals(sint64))
                    {
                        return Convert.ToInt64(tmp);
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
            error = true;
            return 0;
        }

        /// <summary>
        /// Return color
        /// </summary>
        /// <param name="key">Key name</param>
        /// <param name="error">set true if error</param>
        /// <returns>value else Color.White</returns>
        public Color getColor(string key, ref bool error)
        {
            error = false;
            if (list[key] != null)
            {
                try
                {
                    string tmp = list[key].ToString();
                    string type = tmp.Substring(0, tmp.IndexOf(vdel));
                    tmp = tmp.Substring(tmp.IndexOf(vdel) + 1);
                    if (type.Equals(scolor))
                    {
                        // Colors are stored as signed ARGB ints. Opaque white is -1.
                        return Color.FromArgb(Convert.ToInt32(tmp));
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
            error = true;
            return Color.White;
        }

        /// <summary>
        /// Get array list
        /// </summary>
        /// <param name="key">Key name</param>
        /// <param name="error">set true if error</param>
        /// <returns>list value else null</returns>
        public ArrayList getArray(string key, ref bool error)
        {
            ArrayList recs = new ArrayList();
            error = false;
            if (list[key] != null)
            {
                try
                {
                    string tmp = list[key].ToString();
                    string type = tmp.Substring(0, tmp.IndexOf(vdel));
                    tmp = tmp.Substring(tmp.IndexOf(vdel) + 1);
                    if (type.Equals(sarray))
                    {
                        string[] atmp;
                        // Elements are separated by '#' and each one ends with it, so only the
                        // empty piece after the last '#' is dropped; empty strings in the list
                        // come back. An element containing '#' comes back as several.
                        atmp = tmp.Split(ldel);
                        for (int i = 0; i < atmp.Length; i++)
                        {
                            if (atmp[i].Length > 0 || i < atmp.Length - 1)
                            {
                                recs.Add(atmp[i]);
                            }
                        }
                        return recs;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
            error = true;
            return null;
        }



	    public Hashtable getHash(string key, ref bool error)
        {
            Hashtable recs = new Hashtable();
            error = false;
            if (list[key] != null)
            {
                try
                {
                    string tmp = list[key].ToString();
                    string type = tmp.Substring(0, tmp.IndexOf(vdel));
                    tmp = tmp.Substring(tmp.IndexOf(vdel) + 1);
                    if (type.Equals(shash))
                    {
                        string[] atmp;
                        atmp = tmp.Split(ldel);
                        foreach (string a in atmp)
                        {
                          // Each entry is "key,value", split at the first comma. Pieces without a
                          // comma are skipped. A repeated key throws, which ends in error and
                          // null.
                          if (a == null || a.Length <= 0 || a.IndexOf(",") < 0)
                            continue;
                          type = a.Substring(0, a.IndexOf(","));
                          tmp = a.Substring(a.IndexOf(",") + 1);
                          // Values come back as strings, including colors saved as ARGB numbers.
                          recs.Add(type, tmp);
                        }
                        return recs;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
            error = true;
            return null;
        }       

        // Set value methods ---------------------


        public string set(string key, string value)
        {
            string kv = key + kdel + sstring + vdel + value;
            // The list holds "type:value", as load leaves it. Hashtable.Add throws
            // ArgumentException if the key is already set. Call clear before setting all values
            // again.
            list.Add(key, kv.Substring(key.Length + 1));
            return kv;
        }


        /// <summary>
        /// Add an integer to project
        /// </summary>
        /// <param name="key">Key name</param>
        /// <param name="value">value to set</param>
        /// <returns>string value stored</returns>
        public string set(string key, int value)
        {
            string kv = key + kdel + sint32 + vdel + value;
            list.Add(key, kv.Substring(key.Length + 1));
            return kv;
        }

        public string set(string key, uint value)
        {
            // The uint is written under the int32 tag. 3000000000 then fails getInt with an
            // overflow but reads back through getLong.
            string kv = key + kdel + sint32 + vdel + value;
            list.Add(key, kv.Substring(key.Length + 1));
            return kv;
        }
        /// <summary>
        /// Add an long to project
        /// </summary>
        /// <param name="key">Key name</param>
        /// <param name="value">value to set</param>
        /// <returns>string value stored</returns>
        public string set(string key, long value)
        {
            string kv = key + kdel + sint64 + vdel + value;
            list.Add(key, kv.Substring(key.Length + 1));
            return kv;
        }
        /// <summary>
        /// Add color to project
        /// </summary>
        /// <param name="key">Key name</param>
        /// <param name="color">value to set</param>
        /// <returns>string value stored</returns>
        public string set(string key, Color color)
        {
            string kv = key + kdel + scolor + vdel + color.ToArgb();
            list.Add(key, kv.Substring(key.Length + 1));
            return kv;
        }

        /// <summary>
        /// Set array list
        /// </summary>
        /// <param name="key">Key name</param>
        /// <param name="al">list array to set</param>
        /// <returns>string list stored</returns>
        public string set(string key, ArrayList al)
        {
            string kv;
            kv = key + kdel + sarray + vdel;
            for (int i = 0; i < al.Count; i++)
            {
                // Each element is followed by '#', so the list a,b gives "k:array:a#b#".
                kv = kv + al[i].ToString() + ldel;
            }
            list.Add(key, kv.Substring(key.Length + 1));
            return kv;
        }



        public string set(string key, Hashtable hash)
        {
            string kv = key + kdel + shash + vdel;
            foreach (DictionaryEntry h in hash)
            {
                string val = h.Value.ToString();
               if (h.Value is Color)
               {
                   val = ((Color)h.Value).ToArgb().ToString();
               }

                // The same '#' separator as arrays, with a comma between the entry's key and its
                // value.
                kv = kv + h.Key.ToString() + "," + val + ldel;
            }
            list.Add(key, kv.Substring(key.Length + 1));
            return kv;
        }
    }
}
