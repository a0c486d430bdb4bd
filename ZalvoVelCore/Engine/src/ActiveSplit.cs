/*
 * Holds a page and a count set once at construction and exposes them as read-only properties.
 */
namespace ZalvoVel
{
    public class ActiveSplit
    {
        int page = 0;
        int count = 0;
        /// <summary>
        /// Values are stored unchecked, so negative or zero inputs pass through unchanged.
        /// </summary>
        public ActiveSplit(int page, int count)
        {
            this.page = page;
            this.count = count;
        }
        public int Page { get { return page; } }
        public int Count { get { return count; } }
    }
}
