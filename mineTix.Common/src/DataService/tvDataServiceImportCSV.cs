/*
 * Reads a text file line by line and splits each line on commas into a string array, collecting
 * the arrays in file order in an ArrayList. Instance supplies the one lazily created reader
 * object.
 */
using System;
using System.Collections;
using System.IO;

namespace mineTix.Common.DataService
{
    public class tvDataServiceImportCSV
    {
        private static tvDataServiceImportCSV _instance;
        private tvDataServiceImportCSV() { }

        public static tvDataServiceImportCSV Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new tvDataServiceImportCSV();
                }
                return _instance;
            }
        }

        /// <summary>
        /// An empty path returns an empty list without opening anything; otherwise each element of
        /// the result is the string[] for one line.
        /// </summary>
        public ArrayList LoadFromCSV(string filePathName)
        {
            string line = string.Empty;
            
            ArrayList lines = new ArrayList();
            
            if( filePathName.Length > 0)
            {                 
                StreamReader srFacility = new StreamReader(filePathName);
                while ((line = srFacility.ReadLine()) != null)
                {
                    string[] strampsFacility = ParseCSV(line);                   
                    lines.Add(strampsFacility);
                }

            }
            return lines;

        }



        /// <summary>
        /// Quoted fields lose their first and last characters, so "abc" becomes abc. Commas inside
        /// quotes still split the field, and a field that is a single quote character makes
        /// Substring throw.
        /// </summary>
        string[] ParseCSV(string textline)
        {
             string[] data = textline.Split(',');

             for (int i = 0; i < data.Length; i++)
                        {
                            if( data[i].StartsWith("\"")) data[i] = data[i].Substring(1, data[i].Length-2);
                        }
            return data;
        
        }
   }
}
