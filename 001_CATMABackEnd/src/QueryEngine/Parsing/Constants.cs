namespace CATMA_BackEnd.QueryEngine.Parsing
{

	/// <summary>
	/// Each value is the symbol index used by the GOLD Parser tables, so the numbers must stay in
	/// step with the compiled grammar. Renumbering or reordering them would make tokens be matched
	/// as the wrong symbol.
	/// </summary>
	enum SymbolConstants : int
	{
		SYMBOL_EOF             =  0 // (EOF)
		, SYMBOL_ERROR           =  1 // (Error)
		, SYMBOL_WHITESPACE      =  2 // Whitespace
		, SYMBOL_MINUS           =  3 // '-'
		, SYMBOL_AMP             =  4 // '&'
		, SYMBOL_LPARAN          =  5 // '('
		, SYMBOL_RPARAN          =  6 // ')'
		, SYMBOL_COMMA           =  7 // ','
		, SYMBOL_SEMI            =  8 // ';'
		, SYMBOL_PIPE            =  9 // '|'
		, SYMBOL_ESCAPEDEXPRESSION = 10 // EscapedExpression
		, SYMBOL_FREQ            = 11 // 'freq'
		, SYMBOL_GROUP           = 12 // Group
		, SYMBOL_NUMBERORRANGE   = 13 // NumberOrRange
		, SYMBOL_PHRASE          = 14 // Phrase
		, SYMBOL_REGULAREXPRESSION = 15 // RegularExpression
		, SYMBOL_RELATIONALOPERATOR = 16 // RelationalOperator
		, SYMBOL_SIMIL           = 17 // 'simil'
		, SYMBOL_SIMILARITYEXPRESSIONPARAMETERS = 18 // SimilarityExpressionParameters
		, SYMBOL_TAG             = 19 // 'tag'
		, SYMBOL_TAGEXPRESSIONPARAMETERS = 20 // TagExpressionParameters
		, SYMBOL_WHERE           = 21 // 'where'
		, SYMBOL_BASESELECTION   = 22 // <Base Selection>
		, SYMBOL_BASICSELECTION  = 23 // <Basic Selection>
		, SYMBOL_COMPOUNDREFINEMENT = 24 // <Compound Refinement>
		, SYMBOL_CONDITION       = 25 // <Condition>
		, SYMBOL_FREQUENCYEXPRESSION = 26 // <Frequency Expression>
		, SYMBOL_PHRASEGROUP     = 27 // <Phrase Group>
		, SYMBOL_QUERY           = 28 // <Query>
		, SYMBOL_REFINEMENT      = 29 // <Refinement>
		, SYMBOL_REFINEMENTEXPRESSION = 30 // <Refinement Expression>
		, SYMBOL_SELECTION       = 31 // <Selection>
		, SYMBOL_SELECTIONTERM   = 32 // <Selection Term>
		, SYMBOL_SELECTOR        = 33 // <Selector>
		, SYMBOL_SIMILARITYEXPRESSION = 34 // <Similarity Expression>
		, SYMBOL_SIMPLECONDITION = 35 // <Simple Condition>
		, SYMBOL_TAGEXPRESSION   = 36  // <Tag Expression>
	};

	/// <summary>
	/// Each value is a rule index from the grammar tables. Declaration order is not numeric order,
	/// for example 3 is declared before 2, so code must match on the value and never on position.
	/// </summary>
	enum RuleConstants : int
	{
		/// <summary>
		/// No production text is given for rules 0, 15 to 17 and 28. Their values still fill those
		/// table indices and must not be reused.
		/// </summary>
		RULE_QUERY                                        =  0,
		RULE_QUERY2                                       =  1, // <Query> ::= <Selection> <Refinement>
		RULE_SELECTION_COMMA                              =  3, // <Selection> ::= <Selection Term> ',' <Selection>
		RULE_SELECTION                                    =  2, // <Selection> ::= <Selection Term>
		/// <summary>
		/// Both binary selection operators are left-recursive, so a chain such as a &amp; b - c
		/// groups from the left.
		/// </summary>
		RULE_SELECTIONTERM_AMP                            =  5, // <Selection Term> ::= <Selection Term> '&' <Basic Selection>
		RULE_SELECTIONTERM_MINUS                          =  6, // <Selection Term> ::= <Selection Term> '-' <Basic Selection>
		RULE_SELECTIONTERM                                =  4, // <Selection Term> ::= <Basic Selection>
		RULE_BASICSELECTION_PHRASE                        =  7, // <Basic Selection> ::= Phrase
		RULE_BASICSELECTION                               =  8, // <Basic Selection> ::= <Phrase Group>
		/// <summary>
		/// Phrase groups are right-recursive lists separated by ';'. Each reduction adds one base
		/// selection in front of the rest.
		/// </summary>
		RULE_PHRASEGROUP_SEMI                             = 10, // <Phrase Group> ::= <Base Selection> ';' <Phrase Group>
		RULE_PHRASEGROUP                                  =  9, // <Phrase Group> ::= <Base Selection>
		/// <summary>
		/// Parentheses nest a whole &lt;Selection&gt;, so the comma list can appear inside a single
		/// basic selection.
		/// </summary>
		RULE_BASESELECTION_LPARAN_RPARAN                  = 12, // <Base Selection> ::= '(' <Selection> ')'
		RULE_BASESELECTION                                = 11, // <Base Selection> ::= <Selector>
		RULE_SELECTOR_REGULAREXPRESSION                   = 13, // <Selector> ::= RegularExpression
		RULE_SELECTOR_GROUP                               = 14, // <Selector> ::= Group
		RULE_SELECTOR                                     = 15,
		RULE_SELECTOR2                                    = 16,
		RULE_SELECTOR3                                    = 17,
		RULE_SELECTOR_ESCAPEDEXPRESSION                   = 18, // <Selector> ::= EscapedExpression
		RULE_REFINEMENT_WHERE                             = 19, // <Refinement> ::= where <Refinement Expression>
		/// <summary>
		/// '|' binds looser than ',' here, because each side of '|' is a full &lt;Compound
		/// Refinement&gt;.
		/// </summary>
		RULE_REFINEMENTEXPRESSION_PIPE                    = 21, // <Refinement Expression> ::= <Compound Refinement> '|' <Refinement Expression>
		RULE_REFINEMENTEXPRESSION                         = 20, // <Refinement Expression> ::= <Compound Refinement>
		RULE_COMPOUNDREFINEMENT_COMMA                     = 23, // <Compound Refinement> ::= <Condition> ',' <Compound Refinement>
		RULE_COMPOUNDREFINEMENT                           = 22, // <Compound Refinement> ::= <Condition>
		RULE_CONDITION_LPARAN_RPARAN                      = 25, // <Condition> ::= '(' <Refinement Expression> ')'
		RULE_CONDITION                                    = 24, // <Condition> ::= <Simple Condition>
		RULE_SIMPLECONDITION                              = 26, // <Simple Condition> ::= <Tag Expression>
		RULE_SIMPLECONDITION2                             = 27, // <Simple Condition> ::= <Frequency Expression>
		RULE_SIMPLECONDITION3                             = 28,
		RULE_FREQUENCYEXPRESSION_FREQ_RELATIONALOPERATOR_NUMBERORRANGE = 29, // <Frequency Expression> ::= freq RelationalOperator NumberOrRange
		RULE_SIMILARITYEXPRESSION_SIMIL_SIMILARITYEXPRESSIONPARAMETERS = 30, // <Similarity Expression> ::= simil SimilarityExpressionParameters
		RULE_TAGEXPRESSION_TAG_TAGEXPRESSIONPARAMETERS    = 31  // <Tag Expression> ::= tag TagExpressionParameters
	};

}
