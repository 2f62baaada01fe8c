using System;
using System.Linq;
using CATMA_BackEnd.QueryEngine.Parsing;
using CATMA_BackEnd.QueryEngine.SourceText.Rules;
using CATMA_BackEnd.QueryEngine.SourceText.Symbols;
using CATMA_BackEnd.QueryEngine.Markup.Rules;
using CATMA_BackEnd.QueryEngine.Markup.Symbols;

namespace CATMA_BackEnd.QueryEngine.Parsing
{
    /// <summary>
    /// Uses GoldParserEngine terminology. A factory class
    /// that produces SyntaxNodes as they are encountered
    /// by the parser.
    /// </summary>
    internal class SyntaxNodeFactory
    {
        /// <summary>
        /// Provides the parse context; ie where are we in the parse tree.
        /// </summary>
        private GoldParser.Parser goldParser;

        /// <summary>
        /// Construct a SyntaxNodeFactory that produces SyntaxNodes and places them
        /// in the correct position on the parse tree.
        /// </summary>
        /// <param name="goldParser">
        /// Provides context for the production of SyntaxNodes.
        /// </param>
        internal SyntaxNodeFactory(GoldParser.Parser goldParser)
        {
            this.goldParser = goldParser;
        }

        /// <summary>
        /// Create the TerminalNode that corresponds to the last read terminal.
        /// </summary>
        internal SyntaxNode CreateTerminalNode()
        {
            // These indexes are symbol numbers in the compiled grammar table; they change whenever
            // the CGT is regenerated and must be updated with it.
            switch (goldParser.TokenSymbol.Index)
            {
                case 15: //RegEx
                    return new RegularExpressionSymbol(goldParser, goldParser.TokenString);
                case 16: //RelationalOperator
                    return new RelationalOperatorSymbol(goldParser, goldParser.TokenString);
                case 13: //NumberOrRange
                    return new NumberOrRangeSymbol(goldParser, goldParser.TokenString);
                case 18: //SimilarityExpressionParameters
                    return new SimilarityExpressionParametersSymbol(goldParser, goldParser.TokenString);
                case 14: //PhraseLiteral
                    return new PhraseSymbol(goldParser, goldParser.TokenString);
                case 12: //UserMarkupGroupID
                    return new GroupSymbol(goldParser, goldParser.TokenString);
                case 10: //RegExLiteral
                    // Leading backslashes are trimmed before the value is kept as a regular
                    // expression; a token with no backslash passes through unchanged.
                    return new RegularExpressionSymbol(goldParser, goldParser.TokenString.TrimStart('\\'));
                case 20: //TagExpressionParameters 
                    return new TagExpressionParametersSymbol(goldParser, goldParser.TokenString);
                // Returning null leaves punctuation and keywords out of the tree, because
                // NonTerminalNode drops null children.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Create the NonterminalNode that corresponds to the current reduction rule.
        /// </summary>
        internal SyntaxNode CreateNonTerminalNode(int reductionNumber)
        {
            // The cases are rule numbers from the compiled grammar table. The child indexes passed
            // on skip literal tokens, so each must match the position of its symbol on the rule's
            // right-hand side.
            switch (goldParser.ReductionRule.Index)
            {
                case 1:
                    return new QueryTwoRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(0), (SyntaxNode)goldParser.GetReductionSyntaxNode(1)) { ReductionNumber = reductionNumber };
                case 3:
                    return new SelectionRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(0), (SyntaxNode)goldParser.GetReductionSyntaxNode(2)) { ReductionNumber = reductionNumber };
                case 5:
                    return new SelectionTermAmpRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(0), (SyntaxNode)goldParser.GetReductionSyntaxNode(2)) { ReductionNumber = reductionNumber };
                case 6:
                    return new SelectionTermMinusRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(0), (SyntaxNode)goldParser.GetReductionSyntaxNode(2)) { ReductionNumber = reductionNumber };
                case 7:
                    return new BasicSelectionRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(0)) { ReductionNumber = reductionNumber };
                case 10:
                    return new PhraseGroupRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(0), (SyntaxNode)goldParser.GetReductionSyntaxNode(2)) { ReductionNumber = reductionNumber };
                case 12:
                    return new BasicSelectionRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(1)) { ReductionNumber = reductionNumber };
                case 13:
                    return new SelectorRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(0)) { ReductionNumber = reductionNumber };
                case 14:
                    return new SelectorRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(0)) { ReductionNumber = reductionNumber };
                case 18:
                    return new SelectorRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(0)) { ReductionNumber = reductionNumber };
                case 19:
                    return new RefinementRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(1)) { ReductionNumber = reductionNumber };
                case 21:
                    return new RefinementExpressionRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(0), (SyntaxNode)goldParser.GetReductionSyntaxNode(2)) { ReductionNumber = reductionNumber };
                case 23:
                    return new CompoundRefinementRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(0), (SyntaxNode)goldParser.GetReductionSyntaxNode(2)) { ReductionNumber = reductionNumber };
                case 25: //<Condition> ::= '(' <Refinement Expression> ')'
                    return new ConditionRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(1)) { ReductionNumber = reductionNumber };
                // Child 0 is the keyword freq, so the operator and the number are children 1 and 2.
                case 29://<Frequency Expression> ::= freq RelationalOperator NumberOrRange
                    return new FrequencyExpressionRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(1), (SyntaxNode)goldParser.GetReductionSyntaxNode(2)) { ReductionNumber = reductionNumber };
                case 30://<Similarity Expression> ::= simil SimilarityExpressionParameters
                    return new SimilarityExpressionRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(1)) { ReductionNumber = reductionNumber };
                case 31://<Tag Expression> ::= tag TagExpressionParameters
                    return new TagExpressionRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(1)) { ReductionNumber = reductionNumber };
                // Any rule number without a case ends up here, so a regenerated grammar fails with
                // this message instead of building a wrong tree.
                default:
                    string message = string.Format("Missing CreateNonTerminalNode implementation for {0}! This could mean the CGT does not match the code revision.", goldParser.ReductionRule.Name);
                    throw new Exceptions.ParserException(message);
            }
        }
    }
}
