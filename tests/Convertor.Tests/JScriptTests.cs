/*
 * Pins down Microsoft.JScript runtime behaviour by calling its late-binding, prototype and
 * operator helpers directly, the entry points compiled JScript code goes through.
 * LateBinding(name, obj).Call invokes a member by name, GetNonMissingValue reads one, and
 * LateBinding.CallValue calls or indexes an object itself. The tests cover calls on XmlDocument
 * nodes, string and array members with regular expressions, and the conversion, equality,
 * relational and arithmetic rules, so a runtime that changes any of these fails here.
 */
using System;
using System.Collections;
using System.Xml;
using Microsoft.JScript;
using Xunit;

namespace Convertor.Tests
{
	/// <summary>
	/// The JScript semantics the convertor's compiled code relies on.
	/// </summary>
	public class JScriptTests
	{
		[Fact]
		public void LateBoundCallsOnXmlElementAndNodeList()
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml("<a><b id='1'/><b id='2'/></a>");
			// Call takes the arguments, then construct = false, brackets = false and no engine;
			// the result is the node list of the two b elements.
			object nodes = new LateBinding("SelectNodes", document.DocumentElement).Call(new object[] { "b" }, false, false, null);
			Assert.Equal(2, new LateBinding("Count", nodes).GetNonMissingValue());
			// A JScript number indexes the int indexer of the node list.
			object second = LateBinding.CallValue(null, nodes, new object[] { 1.0 }, false, true, null);
			Assert.Equal("2", new LateBinding("GetAttribute", second).Call(new object[] { "id" }, false, false, null));
			// A number passed as a string parameter becomes its JScript text.
			new LateBinding("SetAttribute", second).Call(new object[] { "v", 3018.0 }, false, false, null);
			Assert.Equal("3018", ((XmlElement)second).GetAttribute("v"));
			// A missing node is undefined, which equals JScript null.
			Assert.True(Equality.JScriptEquals(new LateBinding("SelectSingleNode", second).Call(new object[] { "c" }, false, false, null), DBNull.Value));
			// ToObject throws a JScriptException for JScript null, as any member access on null
			// would.
			Assert.Throws<JScriptException>(() => Microsoft.JScript.Convert.ToObject(DBNull.Value, null));
		}

		[Fact]
		public void StringMethodsAndReplace()
		{
			// The flags are ignoreCase, global and multiline; global makes replace rewrite both a1
			// and a2, each with its captured digit in brackets.
			RegExpObject global = (RegExpObject)new RegExpConstructor().Construct("a(\\d)", false, true, false);
			Assert.Equal("[1][2]", new LateBinding("replace", "a1a2").Call(new object[] { global, "[$1]" }, false, false, null));
			RegExpObject first = (RegExpObject)new RegExpConstructor().Construct("a(\\d)", false, false, false);
			// Without the global flag only the first match, a1, is replaced, leaving a2.
			Assert.Equal("x.a2", StringPrototype.replace("a1a2", first, "x."));
			// A string pattern is literal and replaces its first occurrence only.
			Assert.Equal("()(node)", new LateBinding("replace", "(node)(node)").Call(new object[] { "(node)", "()" }, false, false, null));
			Assert.Equal("cd", new LateBinding("slice", "abcd").Call(new object[] { 2 }, false, false, null));
			Assert.Equal("b", new LateBinding("substr", "abcd").Call(new object[] { 1, 1 }, false, false, null));
			// An index past the end gives an empty string rather than an exception.
			Assert.Equal("", new LateBinding("charAt", "abcd").Call(new object[] { 9 }, false, false, null));
			Assert.Equal(-1, new LateBinding("indexOf", "abcd").Call(new object[] { "x" }, false, false, null));
			// length comes back as a double, 4.0, as a JScript number.
			Assert.Equal(4.0, new LateBinding("length", "abcd").GetNonMissingValue());
		}

		[Fact]
		public void ArrayMembers()
		{
			ArrayObject array = Globals.ConstructArrayLiteral(new object[] { "a", "b" });
			new LateBinding("push", array).Call(new object[] { "c" }, false, false, null);
			// splice(0, 1, x, y) on [a, b, c] removes a and inserts x and y at the front; it
			// returns the removed elements, whose text is a.
			object removed = new LateBinding("splice", array).Call(new object[] { 0, 1, "x", "y" }, false, false, null);
			Assert.Equal("a", Microsoft.JScript.Convert.ToString(removed));
			Assert.Equal("x,y,b,c", array.ToString());
			// Setting length to 2 truncates the array to x, y.
			new LateBinding("length", array).SetValue(2);
			Assert.Equal("x|y", new LateBinding("join", array).Call(new object[] { "|" }, false, false, null));
			Assert.Null(array[5]);
			// for-in enumerates element indices as strings, starting with 0.
			IEnumerator keys = ForIn.JScriptGetEnumerator(array);
			Assert.True(keys.MoveNext());
			Assert.Equal("0", keys.Current);
			// Calling a collection indexes it, as JScript does for default indexed properties.
			SortedList list = new SortedList { { "MZ", array } };
			Assert.Same(array, LateBinding.CallValue(null, list, new object[] { "MZ" }, false, false, null));
		}

		[Fact]
		public void ConversionsAndOperators()
		{
			Assert.Equal("3018", Microsoft.JScript.Convert.ToString(3018.0));
			Assert.Equal("null", Microsoft.JScript.Convert.ToString(DBNull.Value));
			Assert.Equal(0, Microsoft.JScript.Convert.ToNumber(""));
			Assert.True(double.IsNaN(Microsoft.JScript.Convert.ToNumber("1,5")));
			Assert.False(Microsoft.JScript.Convert.ToBoolean("", true));
			Assert.False(Microsoft.JScript.Convert.ToBoolean(double.NaN, true));
			// ToInt32 wraps modulo 2^32: 4294967295 is the 32-bit pattern of all ones, which reads
			// as -1.
			Assert.Equal(-1, Microsoft.JScript.Convert.ToInt32(4294967295.0));
			Assert.True(Equality.JScriptEquals(1, "1"));
			Assert.True(Equality.JScriptEquals(null, DBNull.Value));
			Assert.False(Equality.JScriptEquals(0, DBNull.Value));
			// The != token does not change EvaluateEquality: compiled code negates it.
			Assert.True(new Equality((int)JSToken.NotEqual).EvaluateEquality("a", "a"));
			Assert.True(StrictEquality.JScriptStrictEquals(4.0, 4));
			Assert.False(StrictEquality.JScriptStrictEquals("4", 4));
			// A string against a number compares numerically, so 10 > 9; two strings compare by
			// characters, and 1 sorts before 9.
			Assert.True(new Relational((int)JSToken.LessThan).EvaluateRelational("10", 9) > 0);
			Assert.True(new Relational((int)JSToken.LessThan).EvaluateRelational("10", "9") < 0);
			// x becomes NaN, and a comparison involving NaN is not reported as less.
			Assert.False(new Relational((int)JSToken.LessThan).EvaluateRelational("x", 1) < 0);
			// With a string operand, + concatenates: 1 and 2 give 12.
			Assert.Equal("12", Plus.DoOp("1", 2));
			// Both operands become integers first: 2 | 4 = 6.
			Assert.Equal(6, new BitwiseBinary((int)JSToken.BitwiseOr).EvaluateBitwiseBinary(2.0, "4"));
		}
	}
}
