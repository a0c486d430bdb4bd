/*
 * Holds a 1-based inclusive page range that SetPair parses from text such as "4" or "2-5", and
 * tests zero-based page indexes against it.
 */
using System;

namespace ZalvoVel
{
    class RunnerPair
    {
        private int p1 = -1;
        private int p2 = -1;

        internal bool SetPair(string text)
        {
            String []text2 = text.Split('-');
            if (text2.Length <1 || text2.Length > 2) return false;

            if (!int.TryParse(text2[0], out this.p1)) return false;
            if (this.p1 < 1) return false;

            if (text2.Length == 1) this.p2 = this.p1;
            else
            {
                if (!int.TryParse(text2[1], out this.p2)) return false;
                if (this.p2 < this.p1) return false;
            }
            return true;
        }

        internal bool Check(int page)
        {
            // Page is zero-based, so the range 2-5 accepts indexes 1 to 4. Before any successful
            // SetPair, p2 is -1, so every non-negative index is rejected.
            if (page +1 < this.p1) return false;
            if (page +1 > this.p2) return false;

            return true;
        }
    }
}
