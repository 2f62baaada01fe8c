using System.Collections.Generic;

namespace CATMA_BackEnd.Common
{
    /// <summary>
    /// A tag defined in a markup document, with the text ranges tagged with it.
    /// </summary>
    internal class Tag
    {
        private List<Offset> offsets = new List<Offset>();

        internal string Id { get; set; }
        internal string ParentId { get; set; }
        internal string Type { get; set; }
        internal List<Offset> Offsets { get { return offsets; } }
    }
}
