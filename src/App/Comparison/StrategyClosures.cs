/*
 * Sets up the shared configuration of PdfControlSpecStrategy and supplies small FSharpFunc
 * subclasses that F# collection functions such as ListModule.Map can take as function values. The
 * static constructor writes the strategy's name, version, two score limits and three compiled
 * regular expressions, and updates initState after each write. The other nested types fall into
 * two groups. Stateless singletons, reached through Instance, test or project strings, regex
 * matches and tuples. Wrappers hold a curried function in Inner and feed it one argument per
 * Invoke. ZoneCodeExpander is the only type here that calls back into PdfControlSpecStrategy: it
 * pairs every zone code found in a page's text with that page's number.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Peltemex.LightHouse.PdfStrategies;

namespace App.Comparison;

/// <summary>
/// Nested types are initialized separately, so touching one of them, for example
/// NonBlankPredicate.Instance, does not by itself run the static constructor below and does not set
/// the PdfControlSpecStrategy fields.
/// </summary>
internal static class StrategyClosures
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int ReservedCounter;

    /// <summary>
    /// Runs once, before the first access to a static member of StrategyClosures. The writes go
    /// into static fields of PdfControlSpecStrategy, so they are shared by all code that reads
    /// those fields afterwards.
    /// </summary>
    static StrategyClosures()
    {
        // initState is set to 1 through 7, once after each write. If a later step throws, for
        // example while a Regex is being built, its value names the last step that finished. After
        // a full run it holds 7.
        PdfControlSpecStrategy.strategyName = "PdfControlSpecStrategy";
        PdfControlSpecStrategy.initState = 1;
        PdfControlSpecStrategy.strategyVersion = "1.0.0";
        PdfControlSpecStrategy.initState = 2;
        // With these two values the threshold is two thirds of the maximum score (6 of 9).
        PdfControlSpecStrategy.signatureThreshold = 6;
        PdfControlSpecStrategy.initState = 3;
        PdfControlSpecStrategy.signatureMaxScore = 9;
        PdfControlSpecStrategy.initState = 4;
        // Two alternatives. The first is a circled one marker, up to 30 characters, an underscore,
        // up to 30 more characters and a circled two marker, as in ①AB_CD②. The second is a
        // circled one marker, optional whitespace and one of the three listed words. Because
        // RegexOptions.Singleline is not set, the dots do not cross a newline, so the first
        // alternative must stay on one line.
        PdfControlSpecStrategy.namingRulePattern = new Regex("①.{0,30}_.{0,30}②|①\\s*(설비|라인|제어반)", RegexOptions.Compiled);
        PdfControlSpecStrategy.initState = 5;
        // Matches a capital S followed by exactly three digits as a whole word. S123 in "zone
        // S123," matches, while S1234 and XS123 do not, because \b needs a word boundary on both
        // sides. The match is case-sensitive, so s123 is not found.
        PdfControlSpecStrategy.zoneCodePattern = new Regex("\\bS\\d{3}\\b", RegexOptions.Compiled);
        PdfControlSpecStrategy.initState = 6;
        // Anchored at both ends, so the whole input must be "p=" plus digits. "p=12" matches with
        // group 1 holding "12", while "p=12a" and " p=12" do not. Without RegexOptions.Multiline,
        // $ also accepts one trailing newline.
        PdfControlSpecStrategy.pagePattern = new Regex("^p=(\\d+)$", RegexOptions.Compiled);
        PdfControlSpecStrategy.initState = 7;
    }

    /// <summary>
    /// Stateless line filter used through Instance. Null, empty and whitespace-only strings give
    /// false, so " a " passes and a string of only spaces and tabs does not.
    /// </summary>
    [Serializable]
    internal sealed class NonBlankPredicate : FSharpFunc<string, bool>
    {
        [DebuggerNonUserCode]
        internal NonBlankPredicate()
        {
        }

        public override bool Invoke(string line)
        {
            return !string.IsNullOrWhiteSpace(line);
        }

        internal static readonly NonBlankPredicate Instance = new NonBlankPredicate();
    }

    /// <summary>
    /// Turns a regex Match into the text it covered, so a sequence of matches can be mapped to
    /// plain strings.
    /// </summary>
    [Serializable]
    internal sealed class MatchToValue : FSharpFunc<Match, string>
    {
        [DebuggerNonUserCode]
        internal MatchToValue()
        {
        }

        public override string Invoke(Match match)
        {
            return match.Value;
        }

        internal static readonly MatchToValue Instance = new MatchToValue();
    }

    /// <summary>
    /// Innermost layer of the int/bool wrapper chain: it passes the last int to Inner and returns
    /// Inner's string unchanged.
    /// </summary>
    [Serializable]
    internal sealed class BoundIntToString : FSharpFunc<int, string>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<int, string> Inner;

        [DebuggerNonUserCode]
        internal BoundIntToString(FSharpFunc<int, string> inner)
        {
            Inner = inner;
        }

        public override string Invoke(int value)
        {
            return Inner.Invoke(value);
        }
    }

    /// <summary>
    /// Applies one int to Inner and wraps the returned one-argument function in BoundIntToString.
    /// Every layer of this family works the same way and allocates one new wrapper per call.
    /// </summary>
    [Serializable]
    internal sealed class BoundIntToCurriedString : FSharpFunc<int, FSharpFunc<int, string>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<int, FSharpFunc<int, string>> Inner;

        [DebuggerNonUserCode]
        internal BoundIntToCurriedString(FSharpFunc<int, FSharpFunc<int, string>> inner)
        {
            Inner = inner;
        }

        public override FSharpFunc<int, string> Invoke(int value)
        {
            FSharpFunc<int, string> next = Inner.Invoke(value);
            return new BoundIntToString(next);
        }
    }

    /// <summary>
    /// Takes the third-from-last argument, an int. Two more ints then reach BoundIntToString.
    /// </summary>
    [Serializable]
    internal sealed class BoundIntToCurriedString2 : FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>> Inner;

        [DebuggerNonUserCode]
        internal BoundIntToCurriedString2(FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>> inner)
        {
            Inner = inner;
        }

        public override FSharpFunc<int, FSharpFunc<int, string>> Invoke(int value)
        {
            FSharpFunc<int, FSharpFunc<int, string>> next = Inner.Invoke(value);
            return new BoundIntToCurriedString(next);
        }
    }

    /// <summary>
    /// Here the chain expects a bool; the function it returns takes the final three ints.
    /// </summary>
    [Serializable]
    internal sealed class BoundBoolToCurriedString3 : FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>> Inner;

        [DebuggerNonUserCode]
        internal BoundBoolToCurriedString3(FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>> inner)
        {
            Inner = inner;
        }

        public override FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>> Invoke(bool value)
        {
            FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>> next = Inner.Invoke(value);
            return new BoundIntToCurriedString2(next);
        }
    }

    /// <summary>
    /// Takes an int and returns BoundBoolToCurriedString3, so the next argument must be a bool.
    /// </summary>
    [Serializable]
    internal sealed class BoundIntToCurriedString4 : FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>> Inner;

        [DebuggerNonUserCode]
        internal BoundIntToCurriedString4(FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>> inner)
        {
            Inner = inner;
        }

        public override FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>> Invoke(int value)
        {
            FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>> next = Inner.Invoke(value);
            return new BoundBoolToCurriedString3(next);
        }
    }

    /// <summary>
    /// Accepts an int and steps down to BoundIntToCurriedString4; seven arguments remain after this
    /// one.
    /// </summary>
    [Serializable]
    internal sealed class BoundIntToCurriedString5 : FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>> Inner;

        [DebuggerNonUserCode]
        internal BoundIntToCurriedString5(FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>> inner)
        {
            Inner = inner;
        }

        public override FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>> Invoke(int value)
        {
            FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>> next = Inner.Invoke(value);
            return new BoundIntToCurriedString4(next);
        }
    }

    /// <summary>
    /// Accepts an int; eight arguments remain after it, the fourth of them a bool.
    /// </summary>
    [Serializable]
    internal sealed class BoundIntToCurriedString6 : FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>> Inner;

        [DebuggerNonUserCode]
        internal BoundIntToCurriedString6(FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>> inner)
        {
            Inner = inner;
        }

        public override FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>> Invoke(int value)
        {
            FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>> next = Inner.Invoke(value);
            return new BoundIntToCurriedString5(next);
        }
    }

    /// <summary>
    /// One int in, BoundIntToCurriedString6 out, with nine arguments still to come.
    /// </summary>
    [Serializable]
    internal sealed class BoundIntToCurriedString7 : FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>>> Inner;

        [DebuggerNonUserCode]
        internal BoundIntToCurriedString7(FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>>> inner)
        {
            Inner = inner;
        }

        public override FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>> Invoke(int value)
        {
            FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>> next = Inner.Invoke(value);
            return new BoundIntToCurriedString6(next);
        }
    }

    /// <summary>
    /// Accepts an int and steps down to BoundIntToCurriedString7.
    /// </summary>
    [Serializable]
    internal sealed class BoundIntToCurriedString8 : FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>>>> Inner;

        [DebuggerNonUserCode]
        internal BoundIntToCurriedString8(FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>>>> inner)
        {
            Inner = inner;
        }

        public override FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>>> Invoke(int value)
        {
            FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>>> next = Inner.Invoke(value);
            return new BoundIntToCurriedString7(next);
        }
    }

    /// <summary>
    /// Second bool position of the chain. After it come five ints, a bool and three ints.
    /// </summary>
    [Serializable]
    internal sealed class BoundBoolToCurriedString9 : FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>>>>> Inner;

        [DebuggerNonUserCode]
        internal BoundBoolToCurriedString9(FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>>>>> inner)
        {
            Inner = inner;
        }

        public override FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>>>> Invoke(bool value)
        {
            FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>>>> next = Inner.Invoke(value);
            return new BoundIntToCurriedString8(next);
        }
    }

    /// <summary>
    /// Takes an int; the function it returns must receive a bool next.
    /// </summary>
    [Serializable]
    internal sealed class BoundIntToCurriedString10 : FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>>>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>>>>>> Inner;

        [DebuggerNonUserCode]
        internal BoundIntToCurriedString10(FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>>>>>> inner)
        {
            Inner = inner;
        }

        public override FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>>>>> Invoke(int value)
        {
            FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>>>>> next = Inner.Invoke(value);
            return new BoundBoolToCurriedString9(next);
        }
    }

    /// <summary>
    /// Outermost layer of a twelve-argument chain. The order is bool, int, bool, int, int, int,
    /// int, int, bool, int, int, int, and the result is a string. Each layer strips the outermost
    /// argument type, so the number in a class name equals the arguments still expected after its
    /// own. Because every layer only forwards, giving all twelve arguments one by one yields the
    /// same string as giving them directly to the wrapped function.
    /// </summary>
    [Serializable]
    internal sealed class BoundBoolToCurriedString11 : FSharpFunc<bool, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>>>>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<bool, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>>>>>>> Inner;

        [DebuggerNonUserCode]
        internal BoundBoolToCurriedString11(FSharpFunc<bool, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>>>>>>> inner)
        {
            Inner = inner;
        }

        public override FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>>>>>> Invoke(bool value)
        {
            FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<bool, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, string>>>>>>>>>>> next = Inner.Invoke(value);
            return new BoundIntToCurriedString10(next);
        }
    }

    /// <summary>
    /// Projects the int of an (int, string) pair, so (4, "text") gives 4. A null pair throws
    /// NullReferenceException.
    /// </summary>
    [Serializable]
    internal sealed class TupleIntStringFirstItem : FSharpFunc<Tuple<int, string>, int>
    {
        [DebuggerNonUserCode]
        internal TupleIntStringFirstItem()
        {
        }

        public override int Invoke(Tuple<int, string> pair)
        {
            return pair.Item1;
        }

        internal static readonly TupleIntStringFirstItem Instance = new TupleIntStringFirstItem();
    }

    /// <summary>
    /// Keeps pairs whose count is strictly positive: (1, "a") gives true, while (0, "a") and (-2,
    /// "a") give false.
    /// </summary>
    [Serializable]
    internal sealed class TupleIntStringPositiveFirst : FSharpFunc<Tuple<int, string>, bool>
    {
        [DebuggerNonUserCode]
        internal TupleIntStringPositiveFirst()
        {
        }

        public override bool Invoke(Tuple<int, string> pair)
        {
            int count = pair.Item1;
            return count > 0;
        }

        internal static readonly TupleIntStringPositiveFirst Instance = new TupleIntStringPositiveFirst();
    }

    /// <summary>
    /// Last layer of the int, string, string chain: it applies the final string and returns Inner's
    /// result unchanged.
    /// </summary>
    [Serializable]
    internal sealed class StringInnerWrapper : FSharpFunc<string, string>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<string, string> Inner;

        [DebuggerNonUserCode]
        internal StringInnerWrapper(FSharpFunc<string, string> inner)
        {
            Inner = inner;
        }

        public override string Invoke(string value)
        {
            return Inner.Invoke(value);
        }
    }

    /// <summary>
    /// Applies the first string argument and wraps what remains in StringInnerWrapper.
    /// </summary>
    [Serializable]
    internal sealed class StringCurriedWrapper : FSharpFunc<string, FSharpFunc<string, string>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<string, FSharpFunc<string, string>> Inner;

        [DebuggerNonUserCode]
        internal StringCurriedWrapper(FSharpFunc<string, FSharpFunc<string, string>> inner)
        {
            Inner = inner;
        }

        public override FSharpFunc<string, string> Invoke(string value)
        {
            FSharpFunc<string, string> next = Inner.Invoke(value);
            return new StringInnerWrapper(next);
        }
    }

    /// <summary>
    /// Outermost layer of a three-argument chain taking an int, then two strings, and producing a
    /// string. Each Invoke forwards one argument and returns the next smaller wrapper.
    /// </summary>
    [Serializable]
    internal sealed class IntStringCurriedWrapper : FSharpFunc<int, FSharpFunc<string, FSharpFunc<string, string>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<int, FSharpFunc<string, FSharpFunc<string, string>>> Inner;

        [DebuggerNonUserCode]
        internal IntStringCurriedWrapper(FSharpFunc<int, FSharpFunc<string, FSharpFunc<string, string>>> inner)
        {
            Inner = inner;
        }

        public override FSharpFunc<string, FSharpFunc<string, string>> Invoke(int value)
        {
            FSharpFunc<string, FSharpFunc<string, string>> next = Inner.Invoke(value);
            return new StringCurriedWrapper(next);
        }
    }

    /// <summary>
    /// Projects the string from a (string, int, int) triple and discards both ints.
    /// </summary>
    [Serializable]
    internal sealed class TupleStringIntIntFirstItem : FSharpFunc<Tuple<string, int, int>, string>
    {
        [DebuggerNonUserCode]
        internal TupleStringIntIntFirstItem()
        {
        }

        public override string Invoke(Tuple<string, int, int> triple)
        {
            return triple.Item1;
        }

        internal static readonly TupleStringIntIntFirstItem Instance = new TupleStringIntIntFirstItem();
    }

    /// <summary>
    /// Projects the string from a (string, int) pair, such as the zone code in a pair produced by
    /// ZoneCodeExpander.
    /// </summary>
    [Serializable]
    internal sealed class TupleStringIntFirstItem : FSharpFunc<Tuple<string, int>, string>
    {
        [DebuggerNonUserCode]
        internal TupleStringIntFirstItem()
        {
        }

        public override string Invoke(Tuple<string, int> pair)
        {
            return pair.Item1;
        }

        internal static readonly TupleStringIntFirstItem Instance = new TupleStringIntFirstItem();
    }

    /// <summary>
    /// Pairs each zone code with the page number fixed at construction. One instance serves every
    /// code of a single page, so all pairs from one call share the same Index.
    /// </summary>
    [Serializable]
    internal sealed class ZoneCodeTagger : FSharpFunc<string, Tuple<string, int>>
    {
        public int Index;

        [DebuggerNonUserCode]
        internal ZoneCodeTagger(int index)
        {
            Index = index;
        }

        public override Tuple<string, int> Invoke(string zoneCode)
        {
            return new Tuple<string, int>(zoneCode, Index);
        }
    }

    /// <summary>
    /// Expands one (page, text) pair into one (zoneCode, page) pair per code that
    /// PdfControlSpecStrategy.extractZoneCodes returns. The element order flips, from
    /// int-then-string on input to string-then-int on output.
    /// </summary>
    [Serializable]
    internal sealed class ZoneCodeExpander : FSharpFunc<Tuple<int, string>, Tuple<string, int>[]>
    {
        [DebuggerNonUserCode]
        internal ZoneCodeExpander()
        {
        }

        public override Tuple<string, int>[] Invoke(Tuple<int, string> pageText)
        {
            int page = pageText.Item1;
            string text = pageText.Item2;
            // ListModule.Map keeps the list order, so the codes stay in the order extractZoneCodes
            // returned them. For page 3 and codes S101 and S205, the result is (S101, 3) then
            // (S205, 3).
            FSharpList<Tuple<string, int>> tagged = ListModule.Map<string, Tuple<string, int>>(new ZoneCodeTagger(page), PdfControlSpecStrategy.extractZoneCodes(text));
            // Converted to an array so the result fits array-based collection functions. When no
            // codes are found, the array is empty.
            return ListModule.ToArray(tagged);
        }

        internal static readonly ZoneCodeExpander Instance = new ZoneCodeExpander();
    }

    /// <summary>
    /// Last layer of the string, int, int chain: it passes the final int to Inner and returns its
    /// string.
    /// </summary>
    [Serializable]
    internal sealed class IntInnerWrapper : FSharpFunc<int, string>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<int, string> Inner;

        [DebuggerNonUserCode]
        internal IntInnerWrapper(FSharpFunc<int, string> inner)
        {
            Inner = inner;
        }

        public override string Invoke(int value)
        {
            return Inner.Invoke(value);
        }
    }

    /// <summary>
    /// Applies the first int and wraps the remaining one-argument function in IntInnerWrapper.
    /// </summary>
    [Serializable]
    internal sealed class IntCurriedWrapper : FSharpFunc<int, FSharpFunc<int, string>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<int, FSharpFunc<int, string>> Inner;

        [DebuggerNonUserCode]
        internal IntCurriedWrapper(FSharpFunc<int, FSharpFunc<int, string>> inner)
        {
            Inner = inner;
        }

        public override FSharpFunc<int, string> Invoke(int value)
        {
            FSharpFunc<int, string> next = Inner.Invoke(value);
            return new IntInnerWrapper(next);
        }
    }

    /// <summary>
    /// Outermost layer of a chain taking a string, then two ints, and producing a string. Each
    /// Invoke fixes one argument, so a partial result can be kept and reused with different
    /// trailing ints.
    /// </summary>
    [Serializable]
    internal sealed class StringCurriedIntWrapper : FSharpFunc<string, FSharpFunc<int, FSharpFunc<int, string>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<string, FSharpFunc<int, FSharpFunc<int, string>>> Inner;

        [DebuggerNonUserCode]
        internal StringCurriedIntWrapper(FSharpFunc<string, FSharpFunc<int, FSharpFunc<int, string>>> inner)
        {
            Inner = inner;
        }

        public override FSharpFunc<int, FSharpFunc<int, string>> Invoke(string value)
        {
            FSharpFunc<int, FSharpFunc<int, string>> next = Inner.Invoke(value);
            return new IntCurriedWrapper(next);
        }
    }
}
