/*
 * Selects every indexed term whose occurrence count passes a relational test. The constructor
 * takes the operator and number nodes chosen by the syntax node factory. Execute reads the number
 * or range, filters the source document manager's terms by the chosen relation, and returns them
 * in a new Selection. Ranges are accepted only with equality, and every other relation rejects
 * them when the query is executed.
 */
using System.Collections.Generic;
using System.Linq;
using CATMA_BackEnd.QueryEngine.Parsing;
using CATMA_BackEnd.QueryEngine.SourceText.Symbols;
using CATMA_BackEnd.SelectionManagement;
using CATMA_BackEnd.Exceptions;
using CATMA_BackEnd.DocumentManagement;
using CATMA_BackEnd.GroupManagement;

namespace CATMA_BackEnd.QueryEngine.SourceText.Rules
{
    /// <summary>
    /// Handles a frequency expression.
    /// 
    /// <FrequencyExpression> ::= <RelationalOperator> <NumberOrRange> 
    /// </summary>
    internal class FrequencyExpressionRule : NonTerminalNode
    {
        /// <summary>
        /// The type of relational operator.
        /// </summary>
        private RelationalOperatorSymbol relation;

        /// <summary>
        /// The number for comparison or a range over which to compare.
        /// </summary>
        private NumberOrRangeSymbol number;

        /// <summary>
        /// Create a FrequencyExpressionRule.
        /// </summary>
        /// <param name="goldParser">
        /// The parser that instantiated this rule. Used to get the reduction number.
        /// </param>
        /// <param name="relationalOperator">
        /// The SyntaxNode for the relational operator.
        /// </param>
        /// <param name="numberOrRange">
        /// The SyntaxNode for the number or range.
        /// </param>
        internal FrequencyExpressionRule(GoldParser.Parser goldParser, SyntaxNode relationalOperator, SyntaxNode numberOrRange) : base(goldParser)
        {
            // These direct casts throw InvalidCastException if the factory ever passes another
            // node type for these children.
            relation = (RelationalOperatorSymbol)relationalOperator;
            number = (NumberOrRangeSymbol)numberOrRange;
        }

        /// <summary>
        /// Returns the terms that match the specified frequency criteria defined
        /// by this expression.
        /// </summary>
        internal override Selection Execute(SourceDocumentManager sourceMan, GroupManager groupMan, MarkupDocumentManager markupMan)
        {
            Selection selection = new Selection();

            IEnumerable<Common.Term> terms;

            int numberToMatch;
            // Null means a single number was given; a value here marks a range and changes the
            // behaviour of each case below.
            int? secondNumberToMatch = null;
            if (number.IsRange)
            {
                numberToMatch = number.From;
                secondNumberToMatch = number.To;
            }
            else
            {
                // A single number uses Number; From and To are read only for a range.
                numberToMatch = number.Number;
            }

            switch (relation.Relation)
            {
                case Relation.EQUALS:
                    // With a range, equality is inclusive at both ends: a range from 2 to 5 over
                    // frequencies 1, 2, 5 and 6 selects the terms with 2 and 5.
                    if (!secondNumberToMatch.HasValue) 
                    {
                        terms = from kvp in sourceMan.Terms
                                where kvp.Value.Frequency == numberToMatch
                                select kvp.Value;
                    }
                    else
                    {
                        terms = from kvp in sourceMan.Terms
                                where kvp.Value.Frequency >= numberToMatch &&
                                      kvp.Value.Frequency <= secondNumberToMatch.Value
                                select kvp.Value;
                    }
                    // The LINQ query is deferred, so sourceMan.Terms is read only here, and the
                    // results follow that collection's enumeration order.
                    selection.Terms.AddRange(terms);
                    break;
                case Relation.GREATER:
                    // The range check happens at execution, not while parsing, so a query using >
                    // with a range parses and fails only when it is run.
                    if (secondNumberToMatch.HasValue)
                    {
                        throw new ParserException("Ranges are invalid when using the > relation. Please enter a distinct value.");
                    }
                    // Strict comparison: > 3 over frequencies 3 and 4 selects only the term with
                    // 4.
                    terms = from kvp in sourceMan.Terms
                            where kvp.Value.Frequency > numberToMatch
                            select kvp.Value;
                    selection.Terms.AddRange(terms);
                    break;
                case Relation.GREATEREQUAL:
                    if (secondNumberToMatch.HasValue)
                    {
                        throw new ParserException("Ranges are invalid when using the >= relation. Please enter a distinct value.");
                    }
                    // >= 3 over frequencies 3 and 4 selects both terms.
                    terms = from kvp in sourceMan.Terms
                            where kvp.Value.Frequency >= numberToMatch
                            select kvp.Value;
                    selection.Terms.AddRange(terms);
                    break;
                case Relation.SMALLER:
                    if (secondNumberToMatch.HasValue)
                    {
                        throw new ParserException("Ranges are invalid when using the < relation. Please enter a distinct value.");
                    }
                    // < 3 over frequencies 2 and 3 selects only the term with 2.
                    terms = from kvp in sourceMan.Terms
                            where kvp.Value.Frequency < numberToMatch
                            select kvp.Value;
                    selection.Terms.AddRange(terms);
                    break;
                case Relation.SMALLEREQUAL:
                    if (secondNumberToMatch.HasValue)
                    {
                        throw new ParserException("Ranges are invalid when using the <= relation. Please enter a distinct value.");
                    }
                    // <= 3 over frequencies 3 and 4 selects only the term with 3.
                    terms = from kvp in sourceMan.Terms
                            where kvp.Value.Frequency <= numberToMatch
                            select kvp.Value;
                    selection.Terms.AddRange(terms);
                    break;
                // Reached only for a Relation value without a case above.
                default:
                    throw new ParserException("Invalid Operation!");
            }
            // When no term matches, the selection is returned empty rather than null.
            return selection;
        }
    }
}
