using System.Collections.Generic;
using System.Linq;
using CATMA_BackEnd.SelectionManagement;

namespace CATMA_BackEnd.QueryEngine.Parsing
{
    /// <summary>
    /// A node that represents a nonterminal in the grammar. Used
    /// to build a syntax tree. Each NonTerminalNode is identifiable 
    /// by a reduction number.
    /// </summary>
    internal abstract class NonTerminalNode : SyntaxNode
    {
        /// <summary>
        /// Holds list of child nodes.
        /// </summary>
        private List<SyntaxNode> childNodes = new List<SyntaxNode>();
        private int reductionNumber;
        private GoldParser.Rule rule;

        /// <summary>
        /// Create a NonTerminalNode with the reductionNumber retrieved from the parser. 
        /// </summary>
        /// <param name="goldParser">
        /// The parser that contains the reduction number.
        /// </param>
        internal NonTerminalNode(GoldParser.Parser goldParser)
        {
            rule = goldParser.ReductionRule;
            // Children are taken in reduction order, so child index i matches symbol i of the
            // rule's right-hand side, except where a null entry is skipped and later children
            // shift down by one.
            for (int i = 0; i < goldParser.ReductionCount; i++)
            {
                // Tokens for which the factory returned no node come back null, or fail the cast
                // to null, and are then dropped by AppendChildNode.
                SyntaxNode node = goldParser.GetReductionSyntaxNode(i) as SyntaxNode;
                this.AppendChildNode(node);
            }
        }

        /// <summary>
        /// Included to allow rebuilding a query from the parse tree.
        /// </summary>
        internal int ReductionNumber
        {
            get { return reductionNumber; }
            set { reductionNumber = value; }
        }

        /// <summary>
        /// Returns the number of child nodes.
        /// </summary>
        internal int ChildNodeCount
        {
            get { return childNodes.Count; }
        }

        /// <summary>
        /// Retrieves the child node at the specified index.
        /// </summary>
        internal SyntaxNode this[int index]
        {
            get
            {
                return childNodes[index];
            }
        }
        
        /// <summary>
        /// Appends a node to the last index. If the node is null it will not be appended.
        /// </summary>
        internal void AppendChildNode(SyntaxNode node)
        {
            // Null nodes are skipped, so ChildNodeCount can be smaller than the rule's symbol
            // count and indexes do not always line up with grammar positions.
            if (node != null)
            {
                childNodes.Add(node);
            }
        }

        internal GoldParser.Rule Rule
        {
            get { return rule; }
        }
    }
}
