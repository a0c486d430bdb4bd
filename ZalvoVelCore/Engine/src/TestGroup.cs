/*
 * Collects TestTriade entries for one page number; GetTriades returns a fresh array copy, so
 * changing that array leaves the group unchanged.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZalvoVel
{
    public class TestGroup
    {
        private List<TestTriade> triades = new List<TestTriade>();
        private int page = 0;

        public TestGroup(int page)
        {
            this.page = page;
        }

        public TestTriade[] GetTriades()
        {
            return triades.ToArray();
        }

        public void AddTriade(TestTriade triade)
        {
            this.triades.Add(triade);
        }
    }
}
