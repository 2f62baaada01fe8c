/*
 * Turns a query string into a syntax tree with a GOLD parser engine. Parse repeatedly advances the
 * engine. Each token read and each reduction is wrapped in a node from SyntaxNodeFactory and
 * stored back on the engine, so later reductions can combine them, and the node current at Accept
 * is the tree's root. Lexical, syntax and engine errors become ParserException.
 */
using System;
using System.IO;
using System.Text;
using CATMA_BackEnd.Exceptions;
using CATMA_BackEnd.Logging;

namespace CATMA_BackEnd.QueryEngine.Parsing
{
    internal class Parser
    {        
        // The controlling constructor for the Parser class
        internal Parser()
        {
            // Initialise parser factory
            ParserFactory.Initialise();
        }

        // Parse a simple string
        internal SyntaxNode Parse(string text)
        {
            // Create a string reader
            return Parse(new StringReader(text));
        }

        // Parse the string
        private SyntaxNode Parse(StringReader reader)
        {
            // Get a new parser
            GoldParser.Parser parser = ParserFactory.CreateParser(reader);
            // With trimmed reductions the engine skips rules that only pass a single nonterminal
            // through, keeping the tree shallower.
            parser.TrimReductions = true;

            // Get a syntax node factory
            SyntaxNodeFactory sNodeFactory = new SyntaxNodeFactory(parser);

            // Counts reductions so far, passed to the factory as 1 for the first reduction, 2 for
            // the second, and so on.
            int nonTerminalCount = 0;
            
            // Start a new progress operation with a single step
            Status.BeginOperation("Parsing Query", 1);
            
            // For each parse action status...
            while (true)
            {
                // Each call advances the engine by one action; messages not handled below simply
                // lead to the next call.
                switch (parser.Parse())
                {
                    case GoldParser.ParseMessage.Reduction:                        
                        nonTerminalCount++;
                        parser.TokenSyntaxNode = sNodeFactory.CreateNonTerminalNode(nonTerminalCount);
                        break;
                    case GoldParser.ParseMessage.TokenRead:
                        parser.TokenSyntaxNode = sNodeFactory.CreateTerminalNode();
                        break;
                    case GoldParser.ParseMessage.Accept:                        
                        // The single progress step completes only on success; errors leave the
                        // operation unfinished.
                        Status.Step();
                        return (SyntaxNode)parser.TokenSyntaxNode;
                    case GoldParser.ParseMessage.LexicalError:
                        throw new ParserException("Lexical error: cannot recognise token!");
                    case GoldParser.ParseMessage.SyntaxError:
                        StringBuilder sb = new StringBuilder();

                        // Lists every token the grammar would have accepted at the failing point,
                        // one per line.
                        foreach (GoldParser.Symbol symbol in parser.GetExpectedTokens())
                        {
                            sb.Append(symbol.Name);
                            sb.Append("\r\n");
                        }

                        string msg = string.Format("Syntax error: line {0}, position {1}! Expecting one of:\r\n\r\n{2}",
                            parser.LineNumber, parser.LinePosition, sb.ToString().Trim());

                        throw new ParserException(msg);                        
                    case GoldParser.ParseMessage.InternalError:
                        throw new ParserException("Error in LR state engine!");                        
                    case GoldParser.ParseMessage.NotLoadedError:
                        throw new ParserException("Compiled Grammar Table not loaded!");                        
                    case GoldParser.ParseMessage.CommentError:
                        throw new ParserException("Comment error: Unexpected end of file!");                        
                }
            }
        }
    }
}
