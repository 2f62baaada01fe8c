// Stand-in for the GOLD Parser engine library, which can't be had here. It reads a GOLD Compiled
// Grammar Table (version 1.0) and runs its DFA tokenizer and LALR(1) driver, with only the members
// that the query parser calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GoldParser
{
    public enum ParseMessage
    {
        TokenRead,
        Reduction,
        Accept,
        NotLoadedError,
        LexicalError,
        SyntaxError,
        CommentError,
        InternalError
    }

    public class Symbol
    {
        internal Symbol(int index, string name, int kind)
        {
            Index = index;
            Name = name;
            Kind = kind;
        }

        public int Index { get; private set; }
        public string Name { get; private set; }

        /// <summary>
        /// 0 nonterminal, 1 terminal, 2 whitespace, 3 end of file, 7 error.
        /// </summary>
        internal int Kind { get; private set; }

        public override string ToString()
        {
            return Kind == 0 ? "<" + Name + ">" : Name;
        }
    }

    public class Rule
    {
        internal Rule(int index, Symbol head, Symbol[] rightSide)
        {
            Index = index;
            Head = head;
            RightSide = rightSide;
        }

        public int Index { get; private set; }
        internal Symbol Head { get; private set; }
        internal Symbol[] RightSide { get; private set; }

        public string Name
        {
            get { return Head + " ::= " + string.Join(" ", (object[])RightSide); }
        }
    }

    public class Grammar
    {
        internal class Edge
        {
            internal int CharSet;
            internal int Target;
        }

        internal class DfaState
        {
            internal int AcceptSymbol = -1;
            internal List<Edge> Edges = new List<Edge>();
        }

        internal class Action
        {
            internal int Type;
            internal int Target;
        }

        internal Symbol[] Symbols;
        internal string[] CharSets;
        internal Rule[] Rules;
        internal DfaState[] Dfa;
        internal Dictionary<int, Action>[] Lalr;
        internal int DfaInitial;
        internal int LalrInitial;

        public Grammar(BinaryReader reader)
        {
            if (ReadString(reader) != "GOLD Parser Tables/v1.0")
            {
                throw new InvalidDataException("Not a GOLD Compiled Grammar Table, version 1.0");
            }
            var symbols = new List<object[]>();
            var rules = new List<object[]>();
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                object[] record = ReadRecord(reader);
                switch ((char)(byte)record[0])
                {
                    case 'T':
                        Symbols = new Symbol[(short)record[1]];
                        CharSets = new string[(short)record[2]];
                        Rules = new Rule[(short)record[3]];
                        Dfa = new DfaState[(short)record[4]];
                        Lalr = new Dictionary<int, Action>[(short)record[5]];
                        break;
                    case 'C':
                        CharSets[(short)record[1]] = (string)record[2];
                        break;
                    case 'S':
                        symbols.Add(record);
                        break;
                    case 'R':
                        rules.Add(record);
                        break;
                    case 'I':
                        DfaInitial = (short)record[1];
                        LalrInitial = (short)record[2];
                        break;
                    case 'D':
                        var state = new DfaState();
                        if ((bool)record[2]) { state.AcceptSymbol = (short)record[3]; }
                        for (int i = 5; i + 1 < record.Length; i += 3)
                        {
                            state.Edges.Add(new Edge { CharSet = (short)record[i], Target = (short)record[i + 1] });
                        }
                        Dfa[(short)record[1]] = state;
                        break;
                    case 'L':
                        var actions = new Dictionary<int, Action>();
                        for (int i = 3; i + 2 < record.Length; i += 4)
                        {
                            actions[(short)record[i]] = new Action { Type = (short)record[i + 1], Target = (short)record[i + 2] };
                        }
                        Lalr[(short)record[1]] = actions;
                        break;
                }
            }
            // Rules name their symbols by index, so they are built once every symbol is known.
            foreach (object[] record in symbols)
            {
                Symbols[(short)record[1]] = new Symbol((short)record[1], (string)record[2], (short)record[3]);
            }
            foreach (object[] record in rules)
            {
                var rightSide = new Symbol[record.Length - 4];
                for (int i = 0; i < rightSide.Length; i++) { rightSide[i] = Symbols[(short)record[i + 4]]; }
                Rules[(short)record[1]] = new Rule((short)record[1], Symbols[(short)record[2]], rightSide);
            }
        }

        internal Symbol SymbolOfKind(int kind)
        {
            return Array.Find(Symbols, symbol => symbol.Kind == kind);
        }

        private static object[] ReadRecord(BinaryReader reader)
        {
            if (reader.ReadByte() != 'M')
            {
                throw new InvalidDataException("A record of the grammar table does not start with M");
            }
            var entries = new object[reader.ReadUInt16()];
            for (int i = 0; i < entries.Length; i++)
            {
                switch ((char)reader.ReadByte())
                {
                    case 'E': entries[i] = null; break;
                    case 'b': entries[i] = reader.ReadByte(); break;
                    case 'B': entries[i] = reader.ReadByte() == 1; break;
                    case 'I': entries[i] = reader.ReadInt16(); break;
                    case 'S': entries[i] = ReadString(reader); break;
                    default: throw new InvalidDataException("Unknown entry type in the grammar table");
                }
            }
            return entries;
        }

        private static string ReadString(BinaryReader reader)
        {
            var text = new StringBuilder();
            for (char c = (char)reader.ReadUInt16(); c != 0; c = (char)reader.ReadUInt16())
            {
                text.Append(c);
            }
            return text.ToString();
        }
    }

    public class Parser
    {
        private class Token
        {
            internal Symbol Symbol;
            internal string Text;
            internal object Node;
            internal int Line;
            internal int Position;
        }

        private readonly Grammar grammar;
        private readonly string input;
        private int inputIndex = 0;
        private int line = 1;
        private int position = 1;

        private readonly Stack<int> states = new Stack<int>();
        private readonly Stack<Token> tokens = new Stack<Token>();
        private Token lookahead;
        private Token current;
        private Token[] reduction;
        private Rule reductionRule;

        public Parser(TextReader reader, Grammar grammar)
        {
            this.grammar = grammar;
            input = reader.ReadToEnd();
            if (grammar != null) { states.Push(grammar.LalrInitial); }
        }

        public bool TrimReductions { get; set; }

        /// <summary>
        /// The node of the token just read, of the nonterminal just reduced, or of the root at
        /// Accept.
        /// </summary>
        public object TokenSyntaxNode
        {
            get { return current.Node; }
            set { current.Node = value; }
        }

        public Symbol TokenSymbol { get { return current.Symbol; } }
        public string TokenString { get { return current.Text; } }
        public int LineNumber { get { return current.Line; } }
        public int LinePosition { get { return current.Position; } }

        public Rule ReductionRule { get { return reductionRule; } }
        public int ReductionCount { get { return reduction.Length; } }

        public object GetReductionSyntaxNode(int index)
        {
            return reduction[index].Node;
        }

        /// <summary>
        /// The terminals that have an action in the current state.
        /// </summary>
        public Symbol[] GetExpectedTokens()
        {
            var expected = new List<Symbol>();
            foreach (int symbolIndex in grammar.Lalr[states.Peek()].Keys)
            {
                if (grammar.Symbols[symbolIndex].Kind != 0) { expected.Add(grammar.Symbols[symbolIndex]); }
            }
            return expected.ToArray();
        }

        public ParseMessage Parse()
        {
            if (grammar == null) { return ParseMessage.NotLoadedError; }
            while (true)
            {
                if (lookahead == null)
                {
                    current = lookahead = ReadToken();
                    return current.Symbol.Kind == 7 ? ParseMessage.LexicalError : ParseMessage.TokenRead;
                }
                Grammar.Action action;
                if (!grammar.Lalr[states.Peek()].TryGetValue(lookahead.Symbol.Index, out action))
                {
                    current = lookahead;
                    return ParseMessage.SyntaxError;
                }
                switch (action.Type)
                {
                    case 1:
                        tokens.Push(lookahead);
                        states.Push(action.Target);
                        lookahead = null;
                        break;
                    case 2:
                        Rule rule = grammar.Rules[action.Target];
                        var popped = new Token[rule.RightSide.Length];
                        for (int i = popped.Length - 1; i >= 0; i--)
                        {
                            popped[i] = tokens.Pop();
                            states.Pop();
                        }
                        var head = new Token { Symbol = rule.Head, Line = lookahead.Line, Position = lookahead.Position };
                        Grammar.Action jump;
                        if (!grammar.Lalr[states.Peek()].TryGetValue(rule.Head.Index, out jump)) { return ParseMessage.InternalError; }
                        tokens.Push(head);
                        states.Push(jump.Target);
                        // A trimmed reduction is not reported: the head keeps its only child's node.
                        if (TrimReductions && popped.Length == 1 && popped[0].Symbol.Kind == 0)
                        {
                            head.Node = popped[0].Node;
                            break;
                        }
                        reduction = popped;
                        reductionRule = rule;
                        current = head;
                        return ParseMessage.Reduction;
                    case 4:
                        current = tokens.Peek();
                        return ParseMessage.Accept;
                    default:
                        return ParseMessage.InternalError;
                }
            }
        }

        /// <summary>
        /// The longest match from the current place, whitespace skipped; an error token holding one
        /// character where no token can start.
        /// </summary>
        private Token ReadToken()
        {
            while (true)
            {
                var token = new Token { Line = line, Position = position, Text = string.Empty };
                if (inputIndex >= input.Length)
                {
                    token.Symbol = grammar.SymbolOfKind(3);
                    return token;
                }
                int state = grammar.DfaInitial;
                int accepted = -1;
                int end = inputIndex;
                for (int i = inputIndex; ; i++)
                {
                    if (grammar.Dfa[state].AcceptSymbol >= 0)
                    {
                        accepted = grammar.Dfa[state].AcceptSymbol;
                        end = i;
                    }
                    if (i >= input.Length) { break; }
                    Grammar.Edge edge = grammar.Dfa[state].Edges.Find(e => grammar.CharSets[e.CharSet].IndexOf(input[i]) >= 0);
                    if (edge == null) { break; }
                    state = edge.Target;
                }
                if (accepted < 0)
                {
                    token.Symbol = grammar.SymbolOfKind(7);
                    end = inputIndex + 1;
                }
                else
                {
                    token.Symbol = grammar.Symbols[accepted];
                }
                token.Text = input.Substring(inputIndex, end - inputIndex);
                foreach (char c in token.Text)
                {
                    if (c == '\n') { line++; position = 1; }
                    else { position++; }
                }
                inputIndex = end;
                // Only whitespace symbols are skipped here, so the grammar's comment symbols come
                // back as ordinary tokens and CommentError is never returned; the GOLD engine
                // instead skips line and block comments and reports an unterminated block comment.
                if (token.Symbol.Kind != 2) { return token; }
            }
        }
    }
}
