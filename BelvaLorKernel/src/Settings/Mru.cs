/*
 * Keeps up to four recently used strings in fixed public fields so the XML serializer stores them
 * as plain elements. Empty slots are filled from File1 upward; once all four are full, each new
 * entry shifts the others toward File1, dropping the oldest, and lands in File4.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BelvaLor.Kernel.Settings
{
public class Mru
    {
        public string File1;
        public string File2;
        public string File3;
        public string File4;

        public Mru()
        {
            File1 = string.Empty;
            File2 = string.Empty;
            File3 = string.Empty;
            File4 = string.Empty;
        }

        /// <summary>
        /// Empty or null values and exact duplicates are ignored, so an existing entry keeps its
        /// slot and is not promoted.
        /// </summary>
        public void Add(string val)
        {
            if (val == null || val.Length == 0) return;
            if (val == File1 || val == File2 || val == File3 || val == File4) return;

            // Checks run from File4 down to File1 and each overwrites i, so i ends as the lowest
            // empty slot; for example, with only File1 set, i becomes 2. If none is empty, i stays
            // 0 and the default branch shifts.
            int i = 0;
            if (File4.Length == 0) i = 4;
            if (File3.Length == 0) i = 3;
            if (File2.Length == 0) i = 2;
            if (File1.Length == 0) i = 1;

            switch (i)
            {
                case 1: File1 = val; break;
                case 2: File2 = val; break;
                case 3: File3 = val; break;
                case 4: File4 = val; break;
                default:
                    // With a, b, c, d stored, adding e leaves b, c, d, e; a is dropped.
                    File1 = File2; File2 = File3; File3 = File4; File4 = val;
                    break;
            }
        }
        //get Mru as list of string.
        public List<string> GetMruAsList()
        {           
            // Reads the slots from File4 back to File1 and skips empty ones, so with File1 a and
            // File2 b the list is b, a.
            List<string> list = new List<string>();
            if (!String.IsNullOrEmpty(File4))
                list.Add(File4);
            if (!String.IsNullOrEmpty(File3))
                list.Add(File3);
            if (!String.IsNullOrEmpty(File2))
                list.Add(File2);
            if (!String.IsNullOrEmpty(File1))
                list.Add(File1);                    
            return list;
        }      
}
}
