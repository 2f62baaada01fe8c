/*
 * Builds three strings for a term or phrase match: the text before it, the match itself, and the
 * text after it, each read by character offsets through sdm.GetText. The context width is a number
 * of term positions, taken from the KWIC or the variable setting and clamped to the first and last
 * position. Each position is looked up in TermsByPosition and uses that term's first offset.
 */
using CATMA_BackEnd.DocumentManagement;
using CATMA_BackEnd.Common;

namespace CATMA_BackEnd.SelectionManagement
{
    static class ContextController
    {
        /// <summary>
        /// position must be a key of TermsByPosition, or the lookup fails.
        /// </summary>
        internal static string[] GetTermContext(int position, ContextType context, SourceDocumentManager sdm)
        {
            string[] contextResult = new string[3];
           
            int offset;
            if(context  == ContextType.KWIC)
            {
                offset = Properties.Settings.Default.KwicContext;
            }
            else
            {
                offset = Properties.Settings.Default.VariableContext;
            }

            // Example: position 2 with offset 5 clamps to position 0, so the preceding context
            // starts at the first term.
            int precedingContextStartOffset = sdm.TermsByPosition[position  - offset >= 0 ? position - offset : 0].Offsets[0].StartOffset;

            int matchStartOffset = sdm.TermsByPosition[position].Offsets[0].StartOffset;
            int matchEndOffset = sdm.TermsByPosition[position].Offsets[0].EndOffset;
            
            // Count - 1 is treated as the last position. Example: with Count 100, position 97 and
            // offset 5, the context ends at position 99.
            int followingContextEndOffset = sdm.TermsByPosition[position + offset <= sdm.TermsByPosition.Count - 1 ? position + offset  : sdm.TermsByPosition.Count - 1].Offsets[0].EndOffset;

            // Each string spans from one term boundary to the next, so whitespace and punctuation
            // between terms fall inside the context strings.
            contextResult[0] = sdm.GetText(precedingContextStartOffset, matchStartOffset);
            contextResult[1] = sdm.GetText(matchStartOffset, matchEndOffset);
            contextResult[2] = sdm.GetText(matchEndOffset, followingContextEndOffset);
            return contextResult;
        }
        /// <summary>
        /// Works like GetTermContext, but counts the preceding context from startPosition and the
        /// following context from endPosition.
        /// </summary>
        internal static string[] GetPhraseContext(int startPosition, int endPosition, ContextType context, SourceDocumentManager sdm)
        {
            string[] contextResult = new string[3];
           
            int offset;
            
            if(context  == ContextType.KWIC)
            {
                offset = Properties.Settings.Default.KwicContext;
            }
            else
            {
                offset = Properties.Settings.Default.VariableContext;
            }

            int precedingContextStartOffset = sdm.TermsByPosition[startPosition - offset >= 0 ? startPosition - offset : 0].Offsets[0].StartOffset;
            int matchStartOffset = sdm.TermsByPosition[startPosition].Offsets[0].StartOffset;
            // The match runs from the start of the first term to the end of the last, covering all
            // text between them.
            int matchEndOffset = sdm.TermsByPosition[endPosition].Offsets[0].EndOffset;
            int followingContextEndOffset = sdm.TermsByPosition[endPosition + offset <= sdm.TermsByPosition.Count - 1 ?  endPosition + offset  : sdm.TermsByPosition.Count - 1].Offsets[0].EndOffset;

            contextResult[0] = sdm.GetText(precedingContextStartOffset, matchStartOffset);
            contextResult[1] = sdm.GetText(matchStartOffset, matchEndOffset);
            contextResult[2] = sdm.GetText(matchEndOffset, followingContextEndOffset);
            return contextResult;
        }
    }
}
