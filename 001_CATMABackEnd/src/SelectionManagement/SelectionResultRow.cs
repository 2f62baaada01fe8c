using CATMA_BackEnd.Interfaces;

namespace CATMA_BackEnd.SelectionManagement
{
    /// <summary>
    /// One hit with the text before and after it.
    /// </summary>
    public class SelectionResultRow
    {
        public SelectableType Type { get; set; }
        public int HitPosition { get; set; }
        public string TextBefore { get; set; }
        public string Hit { get; set; }
        public string TextAfter { get; set; }
    }
}
