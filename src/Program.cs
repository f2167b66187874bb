using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace ConsoleApp1
{
    /// <summary>
    /// Helpers for reading comma-separated files and printing their contents to the console.
    /// </summary>
    public static class helperFunctions
    {
        /// <summary>
        /// Returns one list per line and one string per comma-separated field; fields are not
        /// trimmed or parsed, and an empty line yields a single empty string.
        /// </summary>
        public static List<List<string>> read2Dmatrix(string pathAndFileName)
        {
            var data2D = new List<List<string>>();

            // The reader is disposed even if ReadLine throws, so the file is never left open.
            using (var reader = new StreamReader(pathAndFileName))
            {               
                string line;
                int lineNumber = 0;
                while ((line = reader.ReadLine()) != null)
                {                   
                    //split each line into list of strings                    
                    List<string> lineData = line.Split(',').ToList<string>();
                    data2D.Add(lineData);
                    lineNumber++;
                }
            }
            return data2D;
        }

        public static void print2Dmatrix(List<List<string>> data2D)
        {
            for (int i=0; i < data2D.Count; i++)
            {
                List<string> lineData = data2D[i];
                for (int j=0; j<lineData.Count; j++)
                {
                    // Values are strings, so the numeric format has no effect and each field
                    // prints as read.
                    Console.Write("{0:#### } ", lineData[j]);
                }
                Console.WriteLine();
            }

            Console.WriteLine();
            // Blocks until the user presses return, so this call always pauses the program.
            Console.ReadLine(); //wait for return key
        }


        public static void printDictionary(Dictionary<string, double> DictName)
        {
            foreach (KeyValuePair<string, double> item in DictName)
            { 
                // The custom format groups digits, so 0.5 prints as 0,001 and fractions are lost
                // in the display.
                Console.WriteLine("{0,-5} {1:0,000}", item.Key, item.Value);
            }
            Console.WriteLine();
        }

    }
}
