/*
 * Decides whether a string value meets a typed value specification, and builds one kind of such
 * specification. evaluate picks the case of ValueSpec, parses the string with invariant culture
 * into that case's type, and passes the parsed value to satisfies. satisfies handles the
 * Undefined, Single, Multiple and Ranges forms, using contains for lists and inRange for each
 * range segment. A string that fails to parse makes evaluate return false, while a case that
 * evaluate does not match yields true. rangesInt32Closed builds Int32 range specs whose present
 * bounds are inclusive, and isFalse tests for a bool spec fixed to false.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Globalization;

namespace Peltemex.Core;

public static class ValueSpecModule
{
    /// <summary>
    /// Gives an F# function that pairs any value with BoundType.Closed, the same pairing
    /// rangesInt32Closed builds inline for each bound it is given.
    /// </summary>
    internal static FSharpFunc<T, System.Tuple<T, BoundType>> closedBound<T>() =>
        FSharpFunc<T, System.Tuple<T, BoundType>>.FromConverter(value => System.Tuple.Create(value, BoundType.Closed));

    /// <summary>
    /// Each (lower, upper) option pair becomes one RangeSegment, and each present bound is made
    /// inclusive. For example, [(Some 1, None)] gives a segment meaning value &gt;= 1, so evaluate
    /// accepts "5" and rejects "0". An empty list gives Ranges with no segments, which satisfies
    /// rejects for every value because Exists over an empty list is false.
    /// </summary>
    public static ValueSpec rangesInt32Closed(FSharpList<System.Tuple<FSharpOption<int>, FSharpOption<int>>> segments)
    {
        FSharpList<RangeSegment<int>> fsList =
            ListModule.Map<System.Tuple<FSharpOption<int>, FSharpOption<int>>, RangeSegment<int>>(
                mapping: FSharpFunc<System.Tuple<FSharpOption<int>, FSharpOption<int>>, RangeSegment<int>>
                    .FromConverter(tupledArg =>
                    {
                        FSharpOption<int> lowerInput = tupledArg.Item1;
                        FSharpOption<int> upperInput = tupledArg.Item2;
                        FSharpOption<System.Tuple<int, BoundType>> lowerBound;
                        // F# represents None as null for FSharpOption, so this null test is the
                        // None test, and a missing bound stays None, which inRange treats as
                        // unbounded on that side.
                        if (lowerInput is null)
                        {
                            lowerBound = null;
                        }
                        else
                        {
                            FSharpOption<int> option = lowerInput;
                            int item = option.Value;
                            lowerBound = FSharpOption<System.Tuple<int, BoundType>>.Some(
                                System.Tuple.Create(item1: item, item2: BoundType.Closed));
                        }

                        // The upper bound follows the same rule as the lower one: None stays
                        // unbounded, and Some becomes an inclusive bound.
                        FSharpOption<System.Tuple<int, BoundType>> upperBound;
                        if (upperInput is null)
                        {
                            upperBound = null;
                        }
                        else
                        {
                            FSharpOption<int> option1 = upperInput;
                            int item2 = option1.Value;
                            upperBound = FSharpOption<System.Tuple<int, BoundType>>.Some(
                                System.Tuple.Create(item1: item2, item2: BoundType.Closed));
                        }

                        // The lower bound goes first and the upper bound second, matching the
                        // _lower and _upper fields that inRange reads.
                        return new RangeSegment<int>(lowerBound, upperBound);
                    }),
                list: segments);

        // The Int32Value wrapper makes evaluate parse the incoming string as int before checking
        // it against these segments.
        return ValueSpec.NewInt32Value(ValueSpec<int>.NewRanges(fsList));
    }


    /// <summary>
    /// Returns true only for a BoolValue whose inner spec is Single false. BoolValue Single true,
    /// Multiple, Ranges, Undefined and every non-bool case all return false.
    /// </summary>
    public static bool isFalse(ValueSpec spec)
    {
        if (spec.IsBoolValue &&
            spec is ValueSpec.BoolValue && spec is ValueSpec.BoolValue boolValue &&
            boolValue.item.IsSingle &&
            boolValue.item is ValueSpec<bool>.Single single && single.item == false)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Builds a predicate for one segment, and both sides must pass. A missing bound always passes,
    /// a Closed bound uses &gt;= or &lt;=, and any other bound type uses &gt; or &lt;. For example,
    /// with a lower bound of 3 Closed and an upper bound of 7 non-closed, 3 and 6 pass and 7 fails.
    /// Comparison uses F# generic comparison, so T needs an ordering that it supports.
    /// </summary>
    internal static FSharpFunc<RangeSegment<T>, bool> inRange<T>(T value) =>
        FSharpFunc<RangeSegment<T>, bool>.FromConverter(segment =>
            (segment._lower is not null
                ? segment._lower.Value.Item2.IsClosed
                    ? LanguagePrimitives.HashCompare.GenericGreaterOrEqualIntrinsic<T>(value, segment._lower.Value.Item1)
                    : LanguagePrimitives.HashCompare.GenericGreaterThanIntrinsic<T>(value, segment._lower.Value.Item1)
                : true) &&
            (segment._upper is not null
                ? segment._upper.Value.Item2.IsClosed
                    ? LanguagePrimitives.HashCompare.GenericLessOrEqualIntrinsic<T>(value, segment._upper.Value.Item1)
                    : LanguagePrimitives.HashCompare.GenericLessThanIntrinsic<T>(value, segment._upper.Value.Item1)
                : true));

    /// <summary>
    /// Walks the list in a loop rather than by recursion. The empty F# list node has a null tail,
    /// so reaching it ends the search with false. An empty list therefore never contains anything.
    /// </summary>
    internal static bool contains<T, TProbe>(T value, TProbe e, FSharpList<T> xs1)
    {
        while (true)
        {
            if (xs1.TailOrNull is not null)
            {
                FSharpList<T> fsList = xs1;
                FSharpList<T> tailOrNull = fsList.TailOrNull;
                T headOrDefault = fsList.HeadOrDefault;
                // Uses F# generic equality, so the first structurally equal element ends the loop
                // with true.
                if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<T>(value, headOrDefault))
                {
                    break;
                }

                xs1 = tailOrNull;
            }
            else
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// An Undefined spec accepts any value, Single needs equality with its one item, Multiple needs
    /// membership in its list, and Ranges needs at least one matching segment. A case not listed
    /// here also returns true.
    /// </summary>
    internal static bool satisfies<T>(T value, ValueSpec<T> spec) =>
        spec.IsUndefined ? true :
        spec.IsSingle && spec is ValueSpec<T>.Single single ? LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<T>(single.item, value) :
        spec.IsMultiple && spec is ValueSpec<T>.Multiple multiple ? contains<T, T>(value: value, e: value, xs1: multiple.item) :
        spec.IsRanges && spec is ValueSpec<T>.Ranges rangeBounds ? ListModule.Exists<RangeSegment<T>>(inRange<T>(value), rangeBounds.item) :
        true;

    /// <summary>
    /// Each tryParse helper returns a (success, value) pair. When parsing fails, the value is the
    /// type's default of 0, so callers must check Item1 first, as evaluate does.
    /// NumberStyles.Integer allows surrounding whitespace and a leading sign but not decimals or
    /// group separators, so " -5 " parses while "1.0" and "1,000" fail. Text outside the type's
    /// range, such as "128" for sbyte, also fails.
    /// </summary>
    internal static System.Tuple<bool, sbyte> tryParseInt8(string s) => System.Tuple.Create(
        sbyte.TryParse(s: s, style: NumberStyles.Integer, provider: CultureInfo.InvariantCulture,
            result: out sbyte sbyte0), sbyte0);

    internal static System.Tuple<bool, short> tryParseInt16(string s) => System.Tuple.Create(
        short.TryParse(s: s, style: NumberStyles.Integer, provider: CultureInfo.InvariantCulture,
            result: out short short0), short0);

    internal static System.Tuple<bool, int> tryParseInt32(string s) => System.Tuple.Create(
        int.TryParse(s: s, style: NumberStyles.Integer, provider: CultureInfo.InvariantCulture, result: out int int0),
        int0);

    internal static System.Tuple<bool, long> tryParseInt64(string s) => System.Tuple.Create(
        long.TryParse(s: s, style: NumberStyles.Integer, provider: CultureInfo.InvariantCulture,
            result: out long int640), int640);

    /// <summary>
    /// The unsigned parsers use the same Integer style, so a sign is accepted in the text, but a
    /// value such as "-1" is out of range and fails.
    /// </summary>
    internal static System.Tuple<bool, byte> tryParseUInt8(string s) => System.Tuple.Create(
        byte.TryParse(s: s, style: NumberStyles.Integer, provider: CultureInfo.InvariantCulture,
            result: out byte uint80), uint80);

    internal static System.Tuple<bool, ushort> tryParseUInt16(string s) => System.Tuple.Create(
        ushort.TryParse(s: s, style: NumberStyles.Integer, provider: CultureInfo.InvariantCulture,
            result: out ushort uint160), uint160);

    internal static System.Tuple<bool, uint> tryParseUInt32(string s) => System.Tuple.Create(
        uint.TryParse(s: s, style: NumberStyles.Integer, provider: CultureInfo.InvariantCulture,
            result: out uint uint320), uint320);

    internal static System.Tuple<bool, ulong> tryParseUInt64(string s) => System.Tuple.Create(
        ulong.TryParse(s: s, style: NumberStyles.Integer, provider: CultureInfo.InvariantCulture,
            result: out ulong uint640), uint640);

    /// <summary>
    /// NumberStyles.Float adds a decimal point and an exponent to what Integer allows, so "1.5e3"
    /// parses. Invariant culture fixes "." as the decimal separator whatever the machine culture
    /// is, so "1,5" fails.
    /// </summary>
    internal static System.Tuple<bool, float> tryParseFloat32(string s) => System.Tuple.Create(
        float.TryParse(s: s, style: NumberStyles.Float, provider: CultureInfo.InvariantCulture, result: out float single0),
        single0);

    internal static System.Tuple<bool, double> tryParseFloat64(string s) => System.Tuple.Create(
        double.TryParse(s: s, style: NumberStyles.Float, provider: CultureInfo.InvariantCulture,
            result: out double num), num);

    /// <summary>
    /// Tries the ValueSpec cases in order and uses the first match. For a number or bool, the
    /// string is parsed into that type, and a failed parse, including a null string, gives false
    /// before the spec is consulted. For example, with Int32Value Ranges [(Some 1, Some 10)], "5"
    /// gives true, "11" gives false and "abc" gives false. bool.TryParse ignores case, so "TRUE"
    /// parses. StringValue compares the raw string without parsing, using F# string equality, which
    /// is case-sensitive. If no case matches, the result is true.
    /// </summary>
    public static bool evaluate(ValueSpec valueSpec, string currentValue) =>
        valueSpec.IsBoolValue &&
        valueSpec is ValueSpec.BoolValue && valueSpec is ValueSpec.BoolValue boolValue &&
        boolValue.item is ValueSpec<bool> spec
            ? bool.TryParse(value: currentValue, result: out bool flag) ? satisfies<bool>(value: flag, spec: spec) : false
            : valueSpec.IsInt8Value &&
              valueSpec is ValueSpec.Int8Value && valueSpec is ValueSpec.Int8Value int8Value &&
              int8Value.item is ValueSpec<sbyte> spec1
                ? tryParseInt8(currentValue) is var tuple1 && tuple1.Item1
                    ? satisfies<sbyte>(value: tuple1.Item2, spec: spec1)
                    : false
                : valueSpec.IsInt16Value &&
                  valueSpec is ValueSpec.Int16Value && valueSpec is ValueSpec.Int16Value int16Value &&
                  int16Value.item is ValueSpec<short> spec2
                    ? tryParseInt16(currentValue) is var tuple2 && tuple2.Item1
                        ? satisfies<short>(value: tuple2.Item2, spec: spec2)
                        : false
                    : valueSpec.IsInt32Value &&
                      valueSpec is ValueSpec.Int32Value && valueSpec is ValueSpec.Int32Value int32Value &&
                      int32Value.item is ValueSpec<int> spec3
                        ? tryParseInt32(currentValue) is var tuple3 && tuple3.Item1
                            ? satisfies<int>(value: tuple3.Item2, spec: spec3)
                            : false
                        : valueSpec.IsInt64Value &&
                          valueSpec is ValueSpec.Int64Value && valueSpec is ValueSpec.Int64Value int64Value &&
                          int64Value.item is ValueSpec<long> spec4
                            ? tryParseInt64(currentValue) is var tuple4 && tuple4.Item1
                                ? satisfies<long>(value: tuple4.Item2, spec: spec4)
                                : false
                            : valueSpec.IsUInt8Value &&
                              valueSpec is ValueSpec.UInt8Value && valueSpec is ValueSpec.UInt8Value uint8Value &&
                              uint8Value.item is ValueSpec<byte> spec5
                                ? tryParseUInt8(currentValue) is var tuple5 && tuple5.Item1
                                    ? satisfies<byte>(value: tuple5.Item2, spec: spec5)
                                    : false
                                : valueSpec.IsUInt16Value &&
                                  valueSpec is ValueSpec.UInt16Value &&
                                  valueSpec is ValueSpec.UInt16Value uint16Value &&
                                  uint16Value.item is ValueSpec<ushort> spec6
                                    ? tryParseUInt16(currentValue) is var tuple6 && tuple6.Item1
                                        ? satisfies<ushort>(value: tuple6.Item2, spec: spec6)
                                        : false
                                    : valueSpec.IsUInt32Value &&
                                      valueSpec is ValueSpec.UInt32Value &&
                                      valueSpec is ValueSpec.UInt32Value uint32Value &&
                                      uint32Value.item is ValueSpec<uint> spec7
                                        ? tryParseUInt32(currentValue) is var tuple7 && tuple7.Item1
                                            ? satisfies<uint>(value: tuple7.Item2, spec: spec7)
                                            : false
                                        : valueSpec.IsUInt64Value &&
                                          valueSpec is ValueSpec.UInt64Value &&
                                          valueSpec is ValueSpec.UInt64Value uint64Value &&
                                          uint64Value.item is ValueSpec<ulong> spec8
                                            ? tryParseUInt64(currentValue) is var tuple8 && tuple8.Item1
                                                ? satisfies<ulong>(value: tuple8.Item2, spec: spec8)
                                                : false
                                            : valueSpec.IsFloat32Value &&
                                              valueSpec is ValueSpec.Float32Value &&
                                              valueSpec is ValueSpec.Float32Value float32Value &&
                                              float32Value.item is ValueSpec<float> spec9
                                                ? tryParseFloat32(currentValue) is var tuple9 && tuple9.Item1
                                                    ? satisfies<float>(value: tuple9.Item2, spec: spec9)
                                                    : false
                                                : valueSpec.IsFloat64Value &&
                                                  valueSpec is ValueSpec.Float64Value &&
                                                  valueSpec is ValueSpec.Float64Value float64Value &&
                                                  float64Value.item is ValueSpec<double> spec10
                                                    ? tryParseFloat64(currentValue) is var tuple10 && tuple10.Item1
                                                        ? satisfies<double>(value: tuple10.Item2, spec: spec10)
                                                        : false
                                                    : valueSpec.IsStringValue &&
                                                      valueSpec is ValueSpec.StringValue stringValue
                                                        ? satisfies<string>(value: currentValue, spec: stringValue.item)
                                                        : true;
}
