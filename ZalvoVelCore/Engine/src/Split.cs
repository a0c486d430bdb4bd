/*
 * Holds a page number with its string values, plus a list of pages and a path. CompareTo orders
 * instances by ascending page, so sorting a list of them puts the lowest page first.
 */
using System;
using System.Collections.Generic;

namespace ZalvoVel
{
    internal class Split : IComparable
    {
        private int page;
        private string[] values;
        public List<int> Pages = new List<int>();
        private string path = "";

        internal string Path
        {
            get { return path; }
            set { path = value; }
        }
        internal int Page
        {
            get { return page; }
        }
        internal string[] Values
        {
            get { return values; }
        }

        internal Split(int page, string[] values)
        {
            this.page = page;
            this.values = values;
        }

        public int CompareTo(object obj)
        {
            // The subtraction gives the sign: page 3 against 7 returns -4. The argument must be a
            // Split or the cast throws.
            return page - ((Split)obj).Page;
        }
    }
}
