/*
 * Loads a JSON list of quote entries from the configured path and, when the first argument is
 * "Add" in any case, appends one typed at the console. It then sorts by Index and renumbers all
 * entries 1..n if any Index repeats. The file is rewritten only when the shared updateQuoteFile
 * flag shows an add or a renumbering happened.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace ConsoleApp2
{
    class Program
    {
        static bool updateQuoteFile = false;
        static void Main(string[] args)
        {
            FileInfo fi = new FileInfo(Properties.Settings.Default.QfileLocaion);
            StreamReader sr = fi.OpenText();
            string json = sr.ReadToEnd();
            sr.Close();
            var quotes = JsonConvert.DeserializeObject<List<QuoteEntry>>(json);
            int newIndex = 1;
            if (args.Length > 0)
            {
                if (args[0].Equals("Add", StringComparison.OrdinalIgnoreCase))
                {
                    Console.WriteLine("Adding new Quote:");
                    Console.Write("Please enter the name of the Author:");
                    string author = Console.ReadLine();
                    // Null or empty input is stored as the word "next" rather than left blank.
                    author = string.IsNullOrEmpty(author) ? "next" : author;
                    Console.Write("Please enter the quote:");
                    string quoteText = Console.ReadLine();
                    quoteText = string.IsNullOrEmpty(quoteText) ? "next" : quoteText;
                    updateQuoteFile = true;
                    // The new Index is count plus one, so with 3 loaded entries it gets 4, which
                    // may collide with an existing Index until the duplicate pass below renumbers.
                    QuoteEntry q = new QuoteEntry
                    {
                        Author = author,
                        Quote = quoteText,
                        Index = quotes.Count + 1,
                        Last_Used = DateTime.MaxValue,
                        Quote_Count = 0
                    };
                    quotes.Add(q);
                }
            }
            // Sorting puts equal indices next to each other, which Check needs because it compares
            // each entry only with the last distinct Index seen.
            quotes.Sort((x, y) => x.Index.CompareTo(y.Index));
            // For indices 1,2,2,4, Check reports the second 2 and the entries become 1,2,3,4. The
            // next Check finds no repeat, so the loop ends. Gaps alone, such as 1,3, are not
            // renumbered.
            while (Check(quotes))
            {
                updateQuoteFile = true;
                foreach (var item in quotes)
                {
                    item.Index = newIndex++;
                }
            }

            if (updateQuoteFile)
            {
                FileInfo fiwrite = new FileInfo(Properties.Settings.Default.QfileLocaion);
                StreamWriter sw = fiwrite.CreateText();
                sw.Write(JsonConvert.SerializeObject(quotes));
                sw.Close();
            }

            Console.WriteLine("Done");
        }

        private static bool Check(List<QuoteEntry> quotes)
        {
            int lastIndex = -1;
            bool retVal = false;
            foreach (var item in quotes)
            {
                if (item.Index == lastIndex)
                {
                    Console.ForegroundColor = ConsoleColor.Yellow;
                    Console.WriteLine(string.Format("Index {0} has already been used for {1}.\nWhich has been used {2} times", item.Index, item.Quote, item.Quote_Count));
                    Console.ResetColor();
                    retVal = true;
                }
                else
                {
                    lastIndex = item.Index;
                }
            }
            return retVal;
        }
    }
}
