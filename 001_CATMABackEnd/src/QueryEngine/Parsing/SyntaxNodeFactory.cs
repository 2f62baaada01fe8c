/*
 * Turns the parser's current position into syntax tree nodes. CreateTerminalNode reads the token
 * just read and wraps its text in a symbol node, returning null for tokens that need no node of
 * their own. CreateNonTerminalNode reads the rule just reduced, picks the children it needs from
 * the reduction, and tags the new node with the reduction number it is given. Both methods read
 * the shared parser's state at the moment of the call. Each must therefore be called while the
 * parser still holds that token or reduction.
 */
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
            // The parser itself is kept, not a snapshot of it, so every later call sees whatever
            // token or reduction the parser holds at that time, and one factory serves one parser.
            this.goldParser = goldParser;
        }

        /// <summary>
        /// Create the TerminalNode that corresponds to the last read terminal.
        /// </summary>
        internal SyntaxNode CreateTerminalNode()
        {
            // Symbol numbers of the compiled grammar table, named in Constants.cs.
            switch (goldParser.TokenSymbol.Index)
            {
                // Each recognised terminal receives the raw token text, and any quoting is left to
                // the symbol class: PhraseSymbol, for example, strips the surrounding quotes
                // itself when executed.
                case (int)SymbolConstants.SYMBOL_REGULAREXPRESSION:
                    return new RegularExpressionSymbol(goldParser, goldParser.TokenString);
                case (int)SymbolConstants.SYMBOL_RELATIONALOPERATOR:
                    return new RelationalOperatorSymbol(goldParser, goldParser.TokenString);
                case (int)SymbolConstants.SYMBOL_NUMBERORRANGE:
                    return new NumberOrRangeSymbol(goldParser, goldParser.TokenString);
                case (int)SymbolConstants.SYMBOL_SIMILARITYEXPRESSIONPARAMETERS:
                    return new SimilarityExpressionParametersSymbol(goldParser, goldParser.TokenString);
                case (int)SymbolConstants.SYMBOL_PHRASE:
                    return new PhraseSymbol(goldParser, goldParser.TokenString);
                case (int)SymbolConstants.SYMBOL_GROUP:
                    return new GroupSymbol(goldParser, goldParser.TokenString);
                case (int)SymbolConstants.SYMBOL_ESCAPEDEXPRESSION:
                    // An escaped expression becomes an ordinary RegularExpressionSymbol once its
                    // leading backslashes are cut. TrimStart removes every leading one, so both \x
                    // and \\x arrive as x.
                    return new RegularExpressionSymbol(goldParser, goldParser.TokenString.TrimStart('\\'));
                case (int)SymbolConstants.SYMBOL_TAGEXPRESSIONPARAMETERS:
                    return new TagExpressionParametersSymbol(goldParser, goldParser.TokenString);
                default:
                    // Any token not listed yields null. NonTerminalNode.AppendChildNode skips
                    // null, so a null is never added there as a child.
                    return null;
            }
        }

        /// <summary>
        /// Create the NonterminalNode that corresponds to the current reduction rule.
        /// </summary>
        internal SyntaxNode CreateNonTerminalNode(int reductionNumber)
        {
            // The cases are rule numbers of the compiled grammar table. The child indexes passed
            // on skip literal tokens, so each must match the position of its symbol on the rule's
            // right-hand side.
            switch (goldParser.ReductionRule.Index)
            {
                case (int)RuleConstants.RULE_QUERY2:
                    // Two consecutive nonterminals with no literal between them, so children 0 and
                    // 1 are both kept.
                    return new QueryTwoRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(0), (SyntaxNode)goldParser.GetReductionSyntaxNode(1)) { ReductionNumber = reductionNumber };
                case (int)RuleConstants.RULE_SELECTION_COMMA:
                    // In these binary rules child 1 is the separator literal, so the operands are
                    // children 0 and 2.
                    return new SelectionRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(0), (SyntaxNode)goldParser.GetReductionSyntaxNode(2)) { ReductionNumber = reductionNumber };
                case (int)RuleConstants.RULE_SELECTIONTERM_AMP:
                    return new SelectionTermAmpRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(0), (SyntaxNode)goldParser.GetReductionSyntaxNode(2)) { ReductionNumber = reductionNumber };
                case (int)RuleConstants.RULE_SELECTIONTERM_MINUS:
                    return new SelectionTermMinusRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(0), (SyntaxNode)goldParser.GetReductionSyntaxNode(2)) { ReductionNumber = reductionNumber };
                case (int)RuleConstants.RULE_BASICSELECTION_PHRASE:
                    // A bare phrase and the parenthesised selection below both yield
                    // BasicSelectionRule. The parenthesised form passes child 1, so the brackets
                    // leave no trace in the tree.
                    return new BasicSelectionRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(0)) { ReductionNumber = reductionNumber };
                case (int)RuleConstants.RULE_PHRASEGROUP_SEMI:
                    return new PhraseGroupRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(0), (SyntaxNode)goldParser.GetReductionSyntaxNode(2)) { ReductionNumber = reductionNumber };
                case (int)RuleConstants.RULE_BASESELECTION_LPARAN_RPARAN:
                    return new BasicSelectionRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(1)) { ReductionNumber = reductionNumber };
                case (int)RuleConstants.RULE_SELECTOR_REGULAREXPRESSION:
                    // The three selector alternatives share SelectorRule over their single child.
                    // The escaped form already arrives as a RegularExpressionSymbol, so
                    // SelectorRule sees the same symbol type for it as for a plain expression.
                    return new SelectorRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(0)) { ReductionNumber = reductionNumber };
                case (int)RuleConstants.RULE_SELECTOR_GROUP:
                    return new SelectorRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(0)) { ReductionNumber = reductionNumber };
                case (int)RuleConstants.RULE_SELECTOR_ESCAPEDEXPRESSION:
                    return new SelectorRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(0)) { ReductionNumber = reductionNumber };
                case (int)RuleConstants.RULE_REFINEMENT_WHERE:
                    // Child 0 is the leading keyword literal, so the refinement body is child 1.
                    return new RefinementRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(1)) { ReductionNumber = reductionNumber };
                case (int)RuleConstants.RULE_REFINEMENTEXPRESSION_PIPE:
                    return new RefinementExpressionRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(0), (SyntaxNode)goldParser.GetReductionSyntaxNode(2)) { ReductionNumber = reductionNumber };
                case (int)RuleConstants.RULE_COMPOUNDREFINEMENT_COMMA:
                    return new CompoundRefinementRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(0), (SyntaxNode)goldParser.GetReductionSyntaxNode(2)) { ReductionNumber = reductionNumber };
                case (int)RuleConstants.RULE_CONDITION_LPARAN_RPARAN:
                    // Child 1 is the condition inside the parentheses at children 0 and 2.
                    return new ConditionRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(1)) { ReductionNumber = reductionNumber };
                // Child 0 is the keyword freq, so the operator and the number are children 1 and 2.
                case (int)RuleConstants.RULE_FREQUENCYEXPRESSION_FREQ_RELATIONALOPERATOR_NUMBERORRANGE:
                    return new FrequencyExpressionRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(1), (SyntaxNode)goldParser.GetReductionSyntaxNode(2)) { ReductionNumber = reductionNumber };
                case (int)RuleConstants.RULE_SIMILARITYEXPRESSION_SIMIL_SIMILARITYEXPRESSIONPARAMETERS:
                    // As in the frequency rule, child 0 is the keyword literal and the parameters
                    // token is child 1.
                    return new SimilarityExpressionRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(1)) { ReductionNumber = reductionNumber };
                case (int)RuleConstants.RULE_TAGEXPRESSION_TAG_TAGEXPRESSIONPARAMETERS:
                    return new TagExpressionRule(goldParser, (SyntaxNode)goldParser.GetReductionSyntaxNode(1)) { ReductionNumber = reductionNumber };
                default:
                    // Every rule index without a case ends here. Adding a rule to the grammar
                    // table without a matching case therefore makes parsing fail with a
                    // ParserException that names that rule.
                    string message = string.Format("Missing CreateNonTerminalNode implementation for {0}! This could mean the CGT does not match the code revision.", goldParser.ReductionRule.Name);
                    throw new Exceptions.ParserException(message);
            }
        }
    }
}
