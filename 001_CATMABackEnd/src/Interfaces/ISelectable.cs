using System.Collections.Generic;

using CATMA_BackEnd.Common;

namespace CATMA_BackEnd.Interfaces
{
    /// <summary>
    /// What the word list, query and group grids show of a term or a phrase.
    /// </summary>
    public interface ISelectable
    {
        SelectableType Type { get; }
        bool Selected { get; set; }
        string Key { get; set; }
        int Frequency { get; set; }
        List<Offset> Offsets { get; set; }
    }

    public enum SelectableType
    {
        TERM,
        PHRASE
    }
}
