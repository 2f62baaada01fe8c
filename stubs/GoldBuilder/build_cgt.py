#!/usr/bin/env python3
"""Stand-in for the GOLD Parser Builder, which can't be had here.

Compiles a grammar written in GOLD's notation (only the parts that CATMA.grm uses: parameters,
character sets built from [...] and predefined {sets} with + and -, terminals as regular expressions
of sets and 'literals' with | * + ? and parentheses, and rules with literal terminals) into a
Compiled Grammar Table, version 1.0: the character sets and DFA of the tokenizer (longest match; a
literal terminal wins over a pattern terminal of the same length) and the LALR(1) tables.

Usage: build_cgt.py GRAMMAR.grm TABLE.cgt
"""
import re
import struct
import sys

PREDEFINED = {
    "Printable": set(range(0x20, 0x7F)) | {0xA0},
    "Printable Extended": set(range(0xA1, 0x100)),
    "Whitespace": set(range(0x09, 0x0E)) | {0x20, 0xA0},
    "Digit": set(range(0x30, 0x3A)),
    "Letter": set(range(0x41, 0x5B)) | set(range(0x61, 0x7B)),
    "Letter Extended": set(range(0xC0, 0x100)) - {0xD7, 0xF7},
}

KIND_NONTERMINAL, KIND_TERMINAL, KIND_WHITESPACE, KIND_EOF, KIND_ERROR = 0, 1, 2, 3, 7
SHIFT, REDUCE, GOTO, ACCEPT = 1, 2, 3, 4


def fail(message):
    sys.exit("build_cgt: " + message)


# ---------------------------------------------------------------- reading the grammar

def strip_comments(text):
    """Drops the comment lines, which begin with '!'."""
    return "\n".join(line for line in text.splitlines() if not line.lstrip().startswith("!"))


def tokens_of(text):
    """Splits a definition into set names, set literals, quoted literals, symbols and operators."""
    pattern = r"\{[^}]*\}|\[[^\]]*\]|'(?:[^']|'')*'|<[^>]*>|::=|[A-Za-z_][A-Za-z0-9_]*|[|*+?()\-=]"
    position, found = 0, []
    for match in re.finditer(r"\s*(" + pattern + r")", text):
        if match.start() != position:
            fail("cannot read: " + text[position:].strip())
        found.append(match.group(1))
        position = match.end()
    if text[position:].strip():
        fail("cannot read: " + text[position:].strip())
    return found


def unquote(literal):
    return literal[1:-1].replace("''", "'")


def read_grammar(path):
    with open(path, encoding="utf-8") as f:
        text = strip_comments(f.read())
    # A definition goes on while the next line begins with '|' or continues an expression.
    definitions = []
    for line in text.splitlines():
        if not line.strip():
            continue
        if line[0].isspace() and definitions:
            definitions[-1] += " " + line.strip()
        else:
            definitions.append(line.strip())
    params, sets, terminals, rules = {}, {}, [], []
    for definition in definitions:
        if definition.startswith('"'):
            name, value = re.match(r'"([^"]+)"\s*=\s*(.*)$', definition).groups()
            params[name] = unquote(value) if value.startswith("'") else value
        elif definition.startswith("{"):
            name, value = re.match(r"\{([^}]+)\}\s*=\s*(.*)$", definition).groups()
            sets[name] = set_value(tokens_of(value), sets)
        elif definition.startswith("<"):
            head, body = definition.split("::=", 1)
            alternative = []
            for token in tokens_of(body) + ["|"]:
                if token == "|":
                    rules.append((head.strip()[1:-1], alternative))
                    alternative = []
                else:
                    alternative.append(token)
        else:
            name, value = definition.split("=", 1)
            terminals.append((name.strip(), tokens_of(value)))
    return params, sets, terminals, rules


def set_value(tokens, sets):
    result, sign = set(), "+"
    for token in tokens:
        if token in "+-":
            sign = token
            continue
        if token.startswith("["):
            chars = {ord(c) for c in unquote("'" + token[1:-1] + "'")}
        elif token.startswith("{"):
            name = token[1:-1]
            chars = sets[name] if name in sets else PREDEFINED[name]
        else:
            fail("not a character set: " + token)
        result = result | chars if sign == "+" else result - chars
    return result


# ---------------------------------------------------------------- regular expressions to a DFA

class Nfa:
    def __init__(self):
        self.edges = []      # per state: list of (charset or None for epsilon, target)
        self.accepts = {}    # state -> terminal name

    def state(self):
        self.edges.append([])
        return len(self.edges) - 1


def parse_regex(tokens, sets, case_sensitive):
    """Returns a tree: ('chars', set) | ('seq', [..]) | ('alt', [..]) | ('star'|'plus'|'opt', t)."""
    position = 0

    def alternation():
        nonlocal position
        branches = [sequence()]
        while position < len(tokens) and tokens[position] == "|":
            position += 1
            branches.append(sequence())
        return ("alt", branches)

    def sequence():
        nonlocal position
        items = []
        while position < len(tokens) and tokens[position] not in "|)":
            token = tokens[position]
            position += 1
            if token == "(":
                item = alternation()
                position += 1
            elif token.startswith("'"):
                item = ("seq", [("chars", char_cases(c, case_sensitive)) for c in unquote(token)])
            elif token.startswith("{"):
                name = token[1:-1]
                item = ("chars", sets[name] if name in sets else PREDEFINED[name])
            elif token.startswith("["):
                item = ("chars", set_value([token], sets))
            else:
                fail("not part of a terminal definition: " + token)
            while position < len(tokens) and tokens[position] in ("*", "+", "?"):
                item = ({"*": "star", "+": "plus", "?": "opt"}[tokens[position]], item)
                position += 1
            items.append(item)
        return ("seq", items)

    return alternation()


def char_cases(c, case_sensitive):
    return {ord(c)} if case_sensitive else {ord(c.lower()), ord(c.upper())}


def build_nfa(nfa, tree, start):
    """Adds the tree from state start; returns its end state."""
    kind = tree[0]
    if kind == "chars":
        end = nfa.state()
        nfa.edges[start].append((frozenset(tree[1]), end))
        return end
    if kind == "seq":
        for item in tree[1]:
            start = build_nfa(nfa, item, start)
        return start
    if kind == "alt":
        end = nfa.state()
        for branch in tree[1]:
            branch_start = nfa.state()
            nfa.edges[start].append((None, branch_start))
            nfa.edges[build_nfa(nfa, branch, branch_start)].append((None, end))
        return end
    inner_start = nfa.state()
    nfa.edges[start].append((None, inner_start))
    inner_end = build_nfa(nfa, tree[1], inner_start)
    end = nfa.state()
    nfa.edges[inner_end].append((None, end))
    if kind in ("star", "opt"):
        nfa.edges[start].append((None, end))
    if kind in ("star", "plus"):
        nfa.edges[inner_end].append((None, inner_start))
    return end


def closure(nfa, states):
    stack, seen = list(states), set(states)
    while stack:
        for chars, target in nfa.edges[stack.pop()]:
            if chars is None and target not in seen:
                seen.add(target)
                stack.append(target)
    return frozenset(seen)


def build_dfa(terminal_trees, literal_names):
    nfa = Nfa()
    start = nfa.state()
    for name, tree in terminal_trees:
        terminal_start = nfa.state()
        nfa.edges[start].append((None, terminal_start))
        nfa.accepts[build_nfa(nfa, tree, terminal_start)] = name
    alphabet = sorted(set().union(*(chars for edges in nfa.edges for chars, _ in edges if chars)))
    initial = closure(nfa, [start])
    states, index, edges_of = [initial], {initial: 0}, []
    for current in states:
        targets = {}
        for c in alphabet:
            moved = {t for s in current for chars, t in nfa.edges[s] if chars and c in chars}
            if moved:
                targets.setdefault(closure(nfa, moved), []).append(c)
        edges = []
        for target, chars in targets.items():
            if target not in index:
                index[target] = len(states)
                states.append(target)
            edges.append((frozenset(chars), index[target]))
        edges_of.append(sorted(edges, key=lambda e: min(e[0])))
    accepted = []
    for current in states:
        names = sorted({nfa.accepts[s] for s in current if s in nfa.accepts})
        literals = [n for n in names if n in literal_names]
        if len(literals) > 1 or (not literals and len(names) > 1):
            fail("terminals match the same text: " + ", ".join(names))
        accepted.append(literals[0] if literals else (names[0] if names else None))
    return edges_of, accepted


# ---------------------------------------------------------------- LALR(1)

def build_lalr(rules, start, terminals, nonterminals):
    """Rules are (head, [symbols]); returns states as {symbol: (action, target)}."""
    augmented = rules + [("", [start])]
    goal = len(augmented) - 1
    first = {t: {t} for t in terminals}
    first.update({n: set() for n in nonterminals})
    nullable = set()
    changed = True
    while changed:
        changed = False
        for head, body in rules:
            before = (len(first[head]), head in nullable)
            for symbol in body:
                first[head] |= first[symbol]
                if symbol not in nullable:
                    break
            else:
                nullable.add(head)
            changed |= before != (len(first[head]), head in nullable)

    def first_of(symbols, lookahead):
        result = set()
        for symbol in symbols:
            result |= first[symbol]
            if symbol not in nullable:
                return result
        return result | {lookahead}

    def lr1_closure(items):
        items, stack = set(items), list(items)
        while stack:
            rule, dot, lookahead = stack.pop()
            body = augmented[rule][1]
            if dot < len(body) and body[dot] in nonterminals:
                for symbol_lookahead in first_of(body[dot + 1:], lookahead):
                    for r, (head, _) in enumerate(augmented):
                        if head == body[dot] and (r, 0, symbol_lookahead) not in items:
                            items.add((r, 0, symbol_lookahead))
                            stack.append((r, 0, symbol_lookahead))
        return frozenset(items)

    def core(items):
        return frozenset((r, d) for r, d, _ in items)

    # Canonical LR(1) states, merged by their cores in the order the cores are first reached.
    initial = lr1_closure({(goal, 0, "EOF")})
    lr1_states, seen, core_order, merged, transitions = [initial], {initial}, [], {}, {}
    for items in lr1_states:
        c = core(items)
        if c not in merged:
            merged[c] = set()
            core_order.append(c)
        merged[c] |= items
        moves = {}
        for rule, dot, lookahead in items:
            body = augmented[rule][1]
            if dot < len(body):
                moves.setdefault(body[dot], set()).add((rule, dot + 1, lookahead))
        for symbol, kernel in sorted(moves.items(), key=lambda move: sort_key(move[0])):
            target = lr1_closure(kernel)
            transitions[(c, symbol)] = core(target)
            if target not in seen:
                seen.add(target)
                lr1_states.append(target)
    number = {c: i for i, c in enumerate(core_order)}
    tables = []
    for c in core_order:
        actions = {}

        def put(symbol, action):
            if actions.get(symbol, action) != action:
                fail("the grammar is not LALR(1): conflict on " + symbol)
            actions[symbol] = action

        for (source, symbol), target in transitions.items():
            if source == c:
                put(symbol, (GOTO if symbol in nonterminals else SHIFT, number[target]))
        for rule, dot, lookahead in merged[c]:
            if dot == len(augmented[rule][1]):
                put(lookahead, (ACCEPT, 0) if rule == goal else (REDUCE, rule))
        tables.append(actions)
    return tables


# ---------------------------------------------------------------- writing the table

class Writer:
    def __init__(self):
        self.data = bytearray()

    def string(self, text):
        self.data += text.encode("utf-16-le") + b"\0\0"

    def record(self, kind, *entries):
        self.data += b"M" + struct.pack("<H", len(entries) + 1) + b"b" + kind.encode()
        for entry in entries:
            if entry is None:
                self.data += b"E"
            elif isinstance(entry, bool):
                self.data += b"B" + bytes([entry])
            elif isinstance(entry, int):
                self.data += b"I" + struct.pack("<h", entry)
            else:
                self.data += b"S"
                self.string(entry)


def sort_key(name):
    # A hyphen sorts first, then the other punctuation, then the names, case ignored.
    return (name != "-", name[0].isalnum(), name.lower())


def main(grammar_path, table_path):
    params, sets, terminal_definitions, rules = read_grammar(grammar_path)
    case_sensitive = params.get("Case Sensitive", "True").lower() == "true"
    nonterminals = sorted({head for head, _ in rules}, key=sort_key)
    defined = {name for name, _ in terminal_definitions}
    literal_names, body_rules = set(), []
    for head, body in rules:
        symbols = []
        for token in body:
            if token.startswith("<"):
                symbols.append(token[1:-1])
            else:
                name = unquote(token) if token.startswith("'") else token
                if name not in defined:
                    literal_names.add(name)
                symbols.append(name)
        body_rules.append((head, symbols))
    terminals = sorted(defined - {"Whitespace"} | literal_names, key=sort_key)
    symbols = [("EOF", KIND_EOF), ("Error", KIND_ERROR), ("Whitespace", KIND_WHITESPACE)]
    symbols += [(t, KIND_TERMINAL) for t in terminals] + [(n, KIND_NONTERMINAL) for n in nonterminals]
    index = {name: i for i, (name, _) in enumerate(symbols)}

    trees = [(name, parse_regex(tokens, sets, case_sensitive)) for name, tokens in terminal_definitions]
    trees += [(name, ("seq", [("chars", char_cases(c, case_sensitive)) for c in name]))
              for name in sorted(literal_names)]
    dfa_edges, dfa_accepts = build_dfa(trees, literal_names)
    lalr = build_lalr(body_rules, params["Start Symbol"][1:-1], set(terminals) | {"EOF"}, set(nonterminals))

    charsets = []
    for edges in dfa_edges:
        for chars, _ in edges:
            if chars not in charsets:
                charsets.append(chars)

    out = Writer()
    out.string("GOLD Parser Tables/v1.0")
    out.record("P", params.get("Name", ""), params.get("Version", ""), params.get("Author", ""),
               params.get("About", ""), case_sensitive, index[params["Start Symbol"][1:-1]])
    out.record("T", len(symbols), len(charsets), len(body_rules), len(dfa_edges), len(lalr))
    for i, chars in enumerate(charsets):
        out.record("C", i, "".join(chr(c) for c in sorted(chars)))
    for i, (name, kind) in enumerate(symbols):
        out.record("S", i, name, kind)
    for i, (head, body) in enumerate(body_rules):
        out.record("R", i, index[head], None, *[index[s] for s in body])
    out.record("I", 0, 0)
    for i, edges in enumerate(dfa_edges):
        entries = [i, dfa_accepts[i] is not None, index[dfa_accepts[i]] if dfa_accepts[i] else -1, None]
        for chars, target in edges:
            entries += [charsets.index(chars), target, None]
        out.record("D", *entries)
    for i, actions in enumerate(lalr):
        entries = [i, None]
        for symbol in sorted(actions, key=lambda s: index[s]):
            entries += [index[symbol], actions[symbol][0], actions[symbol][1], None]
        out.record("L", *entries)
    with open(table_path, "wb") as f:
        f.write(out.data)


if __name__ == "__main__":
    if len(sys.argv) != 3:
        sys.exit(__doc__)
    main(sys.argv[1], sys.argv[2])
