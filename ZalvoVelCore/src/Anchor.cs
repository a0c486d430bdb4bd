namespace ZalvoVel
{
    /// <summary>
    /// Contains properties/methods to manage an Anchor in Invoice capture templates.
    /// </summary>
    public class Anchor : System.IComparable
    {
        /// <summary>
        /// Public fields rather than properties, so they are not read or written by Anchorage Load
        /// or Save.
        /// </summary>
        public bool filled;
        public bool testFilled;

        /// <summary>
        /// Gets or sets the zone's name of the anchor.
        /// </summary>
        public string Area { get; set; }

        /// <summary>
        /// Gets or sets the text to be search for.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Gets an array of the area names that should be moved together with the anchor zone when it's repositioned.
        /// </summary>
        public string[] Anchored { get; set; }

        /// <summary>
        /// Gets or sets whether the search will allow a wildcard.
        /// </summary>
        public bool AnchorWild { get; set; }

        /// <summary>
        /// Gets or sets whether the search will zoom in or out.
        /// </summary>
        public bool AnchorZoom { get; set; }

        /// <summary>
        /// Gets or sets the percentage value used by the anchor search.
        /// </summary>
        public int AnchorPerc { get; set; }

        /// <summary>
        /// Gets or sets whether the search result will be filtered by distance.
        /// </summary>
        public bool AnchorToler { get; set; }

        /// <summary>
        /// Gets or sets the distance in points to be used as spacial filter for the search results.
        /// </summary>
        public int Distance { get; set; }

        /// <summary>
        /// Gets or sets the index of the wanted result if multiple matches were found.
        /// </summary>
        public int AnchorInst { get; set; }

        /// <summary>
        /// Gets or sets a comma separated text block that specifies the pages to be affected by this anchor.
        /// </summary>
        public string Pages { get; set; }

        /// <summary>
        /// Compares this anchor's zone with the zone of another specified anchor.
        /// </summary>
        /// <param name="obj">Another anchor to be used for comparison.</param>
        /// <returns>A value that indicate how 
        /// <see cref="Anchor.Area"/> relates to the 
        /// <see cref="Anchor.Area"/> of <paramref name="obj"/>.
        /// </returns>
        public int CompareTo(object obj)
        {
            // Sorting orders anchors by zone name using the culture-sensitive string comparison. A
            // null Area on this anchor throws, and obj must be an Anchor or the cast throws.
            return this.Area.CompareTo(((Anchor)obj).Area);
        }
    }
}
