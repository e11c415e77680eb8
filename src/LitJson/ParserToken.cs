using System;

namespace LitJson
{
	/// <summary>
	/// Starts above Char.MaxValue so these tokens never clash with a single character code.
	/// </summary>
	internal enum ParserToken {
		// Lexer tokens (see section A.1.1. of the manual)
		None = System.Char.MaxValue + 1,
		Number,
		True,
		False,
		Null,
		CharSeq,
		Char,
		
		// Escape
		Text,
		
		// Parser Rules
		
		Object,
		ObjectPrime,
		Pair,
		PairRest,
		Array,
		ArrayPrime,
		Value,
		ValueRest,
		String,
		
		// End of input
		End,
		
		// The empty rule
		Epsilon,
	}
}
