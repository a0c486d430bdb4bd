/*
 * Holds, for one page number, the triades added directly and the TestGroups added to it;
 * TestResult creates one per page number and appends triades to it. Getters return array copies in
 * insertion order, so editing them leaves the page unchanged.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZalvoVel
{
    public class TestPage
    {
        private List<TestTriade> triades = new List<TestTriade>();
        private int page = 0;
        private List<TestGroup> groups = new List<TestGroup>();

        public TestPage(int page)
        {
            this.page = page;
        }

        public int GetPage()
        {
            return this.page;
        }

        public TestTriade[] GetTriades()
        {
            return triades.ToArray();
        }

        public void AddTriade(TestTriade triade)
        {
            this.triades.Add(triade);
        }
        public void AddGroup(TestGroup group)
        {
            this.groups.Add(group);
        }

        public TestGroup[] GetGroups()
        {
            return this.groups.ToArray();
        }
    }
}
