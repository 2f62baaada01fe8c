/*
 * Base for leaf nodes; it copies the parser's current token symbol, matched text, and source line
 * and column when it is constructed.
 */
using CATMA_BackEnd.SelectionManagement;
using CATMA_BackEnd.DocumentManagement;
using CATMA_BackEnd.GroupManagement;

namespace CATMA_BackEnd.QueryEngine.Parsing
{
    /// <summary>
    /// Abstract class for terminal nodes. Should be extended for each terminal
    /// symbol in the grammar. 
    /// </summary>
    internal abstract class TerminalNode : SyntaxNode
    {
        private GoldParser.Symbol symbol;
        private string text;
        private string printText;
        private int lineNumber;
        private int linePosition;

        /// <summary>
        /// The parser is read at construction, so a subclass must be built while the parser still
        /// holds this token, and the values never change afterwards.
        /// </summary>
        internal TerminalNode(GoldParser.Parser goldParser)
        {
            symbol = goldParser.TokenSymbol;
            // Text keeps the symbol's string form, while ToString returns the matched input.
            text = symbol.ToString();
            printText = goldParser.TokenString;
            lineNumber = goldParser.LineNumber;
            linePosition = goldParser.LinePosition;
        }

        internal GoldParser.Symbol Symbol
        {
            get { return this.symbol; }
        }

        internal string Text
        {
            get { return this.text; }
        }

        public override string ToString()
        {
            return printText;
        }

        internal int LineNumber
        {
            get { return lineNumber; }
        }

        internal int LinePosition
        {
            get { return linePosition; }
        }

    }
}
