/*
 * Records whether a merge is primary and the TestSplit entries added to it, in insertion order;
 * GetSplits returns a fresh array copy on each call.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZalvoVel
{
    public class TestMerge
    {
        private bool primary = false;
        private List<TestSplit> splits = new List<TestSplit>();

        public TestMerge(bool primary)
        {
            this.primary = primary;
        }

        public void AddSplit(TestSplit split)
        {
            splits.Add(split);
        }
        public TestSplit[] GetSplits()
        {
            return splits.ToArray();
        }

        public bool IsPrimary()
        {
            return primary;
        }
    }
}
