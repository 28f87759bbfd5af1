/*
 * Holds one quote with its position Index, author, text, last-used time and use count.
 */
using System;

namespace ConsoleApp2
{
    class QuoteEntry
    {
        public int Index { get; set; }
        public string Author { get; set; }
        public string Quote { get; set; }
        public DateTime Last_Used { get; set; }
        public int Quote_Count { get; set; }

    }
}
