/*
 * Accumulates test data for a document against a named template and layout: per-page field
 * triades, two deletion lists selected by a before flag, blank pages, a page translation table and
 * merge groups. GetOrigPage uses one deletion list to map a page index back to its number before
 * those deletions. TestPage objects are created on demand by AddPageData and GetPage.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalvoVel
{
    public class TestResult
    {
        private bool match = false;
        private bool deleteOnly = false;
        private Dictionary<int, TestPage> pages = new Dictionary<int, TestPage>();
        private List<int> translation = new List<int>();
        private List<int> deleted = new List<int>();
        private List<int> deletedB = new List<int>();
        private List<int> blankPages = new List<int>();
        private List<TestMerge> merges = new List<TestMerge>();

        public bool Match
        {
            get { return match; }
            set { match = value; }
        }
        public string Template
        {
            get;
            set;
        }
        public string Layout
        {
            get;
            set;
        }
        public bool DeleteOnly
        {
            get { return deleteOnly; }
        }

        public TestResult(bool deleteOnly)
        {
            this.deleteOnly = deleteOnly;
            this.Template = "";
            this.Layout = "";
        }

        /// <summary>
        /// Walks the sorted deletions and moves page past each one at or below it. Example: deleted
        /// [2, 4], page 3: 2&lt;=3 gives 4, then 4&lt;=4 gives 5, so 5 is returned. Ascending order
        /// matters, since one step can push page past a later entry.
        /// </summary>
        public int GetOrigPage(int page, bool before)
        {
            int[] delPages = this.GetDeletedPages(before);
            foreach (int delPage in delPages)
            {
                if (delPage <= page)
                    page++;
            }
            return page;
        }

        public void DeletePage(int page, bool before)
        {
            // No duplicate check here, unlike GetDeletedPages() and AddBlankPage.
            if (before)
                deletedB.Add(page);
            else
                deleted.Add(page);
        }

        /// <summary>
        /// Sorts the stored list in place, then returns a copy of it.
        /// </summary>
        public int[] GetDeletedPages(bool before)
        {
            if (before)
            {
                deletedB.Sort();
                return deletedB.ToArray();
            }
            else
            {
                deleted.Sort();
                return deleted.ToArray();
            }
        }

        /// <summary>
        /// Union of both lists with duplicates removed, sorted ascending; for example deleted [5,
        /// 2] and deletedB [2, 7] give [2, 5, 7].
        /// </summary>
        public int[] GetDeletedPages()
        {
            List<int> tmp = new List<int>();
            foreach (int i in deleted)
            {
                bool found = false;
                foreach (int j in tmp)
                {
                    if (i == j) found = true;
                }
                if (!found)
                    tmp.Add(i);
            }
            foreach (int i in deletedB)
            {
                bool found = false;
                foreach (int j in tmp)
                {
                    if (i == j) found = true;
                }
                if (!found)
                    tmp.Add(i);
            }

            tmp.Sort();
            return tmp.ToArray();
        }

        /// <summary>
        /// Pages already recorded are ignored, so each blank page appears once.
        /// </summary>
        public void AddBlankPage(int page)
        {
            bool found = false;
            foreach (int i in blankPages)
            {
                if (i == page)
                {
                    found = true;
                    break;
                }
            }
            if (!found) blankPages.Add(page);
        }

        public bool IsBlank(int page)
        {
            foreach (int i in blankPages)
            {
                if (i == page)
                    return true;
            }
            return false;
        }

        public void ClearTranslation()
        {
            this.translation.Clear();
        }
        public void AddTranslation(int page)
        {
            this.translation.Add(page);
        }
        /// <summary>
        /// Indices inside the table map through it; anything else, negatives included, falls back
        /// to page + 1, so with an empty table 0 becomes 1 and -1 becomes 0.
        /// </summary>
        public int TranslatePage(int page)
        {
            if (page < this.translation.Count && page >= 0)
                return this.translation[page];
            return page + 1;
        }

        /// <summary>
        /// Creates the TestPage on first use of a page number, then appends the triade to it.
        /// </summary>
        public void AddPageData(int page, string field, string text, string value)
        {
            TestPage testPage = null;
            if (this.pages.ContainsKey(page))
                testPage = this.pages[page];
            else
            {
                testPage = new TestPage(page);
                this.pages.Add(page, testPage);
            }
            testPage.AddTriade(new TestTriade(field, text, value));
        }

        public void AddMerge(TestMerge merge)
        {
            this.merges.Add(merge);
        }
        public void ClearMerges()
        {
            this.merges.Clear();
        }

        /// <summary>
        /// Never returns null: a missing page is created and stored, so merely asking for a page
        /// adds it to GetPages.
        /// </summary>
        public TestPage GetPage(int page)
        {
            if (this.pages.ContainsKey(page))
                return pages[page];
            TestPage testPage = new TestPage(page);
            this.pages.Add(page, testPage);
            return testPage;
        }

        /// <summary>
        /// Order follows dictionary enumeration, not page number.
        /// </summary>
        public int[] GetPages()
        {
            List<int> tmp = new List<int>();
            foreach (int page in this.pages.Keys)
                tmp.Add(page);
            return tmp.ToArray();
        }

        public TestMerge[] GetMerges()
        {
            return this.merges.ToArray();
        }
    }
}
