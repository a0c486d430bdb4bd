/*
 * Keeps page numbers in insertion order, duplicates allowed; GetPages returns a copy.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZalvoVel
{
    public class TestSplit
    {
        private List<int> pages = new List<int>();

        public int[] GetPages()
        {
            return pages.ToArray();
        }
        public void AddPage(int page)
        {
            pages.Add(page);
        }
    }
}
