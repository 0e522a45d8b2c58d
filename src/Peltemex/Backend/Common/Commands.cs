/*
 * Defines three mutable record types that pair a shared RuntimeCommandEnvelope with a payload: a
 * single address and value, an array of TagWrite items, or a work id with an integer token. Each
 * can be built through its full constructor, or through the parameterless constructor and the
 * property setters, so serializers can fill it. Ordering and equality are structural: they check
 * the envelope first, then the payload fields in declaration order, and stop at the first
 * difference. Hashing folds the same fields in reverse order. ToString renders any instance with
 * F# "%+A" structured formatting, which shows field names and values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Peltemex.Backend.Common;

/// <summary>
/// Carries one address and one value under an envelope. The record attributes give it value-like
/// equality and ordering over all three fields, while CLIMutable adds the setters and the empty
/// constructor.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
[CLIMutable]
public sealed class RuntimeIOAddressCommand
    : IEquatable<RuntimeIOAddressCommand>,
      IStructuralEquatable,
      IComparable<RuntimeIOAddressCommand>,
      IComparable,
      IStructuralComparable
{
    /// <summary>
    /// Backing fields are hidden from the debugger, so a maintainer sees only the public properties
    /// while inspecting an instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal RuntimeCommandEnvelope _envelope;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string _address;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string _value;

    /// <summary>
    /// The field index in CompilationMapping fixes the record's field order, and that order is the
    /// one the comparison methods follow.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public RuntimeCommandEnvelope Envelope
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return _envelope;
        }
        [global::System.Diagnostics.DebuggerNonUserCode]
        set
        {
            _envelope = value;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Address
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return _address;
        }
        [global::System.Diagnostics.DebuggerNonUserCode]
        set
        {
            _address = value;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string Value
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return _value;
        }
        [global::System.Diagnostics.DebuggerNonUserCode]
        set
        {
            _value = value;
        }
    }

    /// <summary>
    /// DynamicDependency tells the trimmer to keep every field and property of this type, because
    /// serializers and "%+A" formatting reach them through reflection.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
            | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
            | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
            | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(RuntimeIOAddressCommand))]
    public RuntimeIOAddressCommand(RuntimeCommandEnvelope envelope, string address, string value)
    {
        _envelope = envelope;
        _address = address;
        _value = value;
    }

    /// <summary>
    /// The parameterless constructor lets serializers create the instance and then fill it through
    /// the setters. Until then the envelope and both strings stay null.
    /// </summary>
    public RuntimeIOAddressCommand()
    {
    }

    /// <summary>
    /// "%+A" builds a structured text form that includes field names, which makes it useful in
    /// logs. It does not round-trip back into an instance.
    /// </summary>
    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<RuntimeIOAddressCommand, string>, Unit, string, string, RuntimeIOAddressCommand>(
                "%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders by envelope, then Address, then Value. Each step returns its nonzero result at once,
    /// so a later field is looked at only when every earlier field is equal.
    /// </summary>
    public int CompareTo(RuntimeIOAddressCommand obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int num;
                // The envelope is compared with F#'s generic comparer, so this overload orders
                // envelopes the same way as the IStructuralComparable overload does when handed
                // that comparer.
                IComparer genericComparer = LanguagePrimitives.GenericComparer;
                RuntimeCommandEnvelope runtimeCommandEnvelope = _envelope;
                RuntimeCommandEnvelope envelope = obj._envelope;
                num = runtimeCommandEnvelope.CompareTo(envelope, genericComparer);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                genericComparer = LanguagePrimitives.GenericComparer;
                // Ordinal comparison works on UTF-16 code units and ignores culture. For example
                // "B" sorts before "a" because 66 is less than 97, and a null string sorts before
                // any non-null one.
                int num2 = string.CompareOrdinal(_address, obj._address);
                if (num2 < 0)
                {
                    return num2;
                }
                if (num2 > 0)
                {
                    return num2;
                }
                genericComparer = LanguagePrimitives.GenericComparer;
                return string.CompareOrdinal(_value, obj._value);
            }
            // A non-null instance compared with null returns 1, so null commands sort first.
            return 1;
        }
        if (obj != null)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// The cast throws InvalidCastException when the argument is of another type, while a null
    /// argument passes through and yields 1.
    /// </summary>
    public int CompareTo(object obj)
    {
        return CompareTo((RuntimeIOAddressCommand)obj);
    }

    /// <summary>
    /// The supplied comparer reaches only the envelope comparison. Address and Value are always
    /// compared ordinally, whatever comparer is passed.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // The cast runs before the null check, so null is accepted here and yields 1, while an
        // object of another type throws.
        RuntimeIOAddressCommand runtimeIOAddressCommand = (RuntimeIOAddressCommand)obj;
        if (this != null)
        {
            if (obj != null)
            {
                int num;
                RuntimeCommandEnvelope runtimeCommandEnvelope = _envelope;
                RuntimeCommandEnvelope envelope = runtimeIOAddressCommand._envelope;
                num = runtimeCommandEnvelope.CompareTo(envelope, comp);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                int num2 = string.CompareOrdinal(_address, runtimeIOAddressCommand._address);
                if (num2 < 0)
                {
                    return num2;
                }
                if (num2 > 0)
                {
                    return num2;
                }
                return string.CompareOrdinal(_value, runtimeIOAddressCommand._value);
            }
            return 1;
        }
        if (obj != null)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// Builds the hash by folding each field into an accumulator: num = constant + (fieldHash +
    /// (num &lt;&lt; 6) + (num &gt;&gt; 2)). The fold takes Value first, then Address, then
    /// Envelope, so swapping the two string values changes the result.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            int num = 0;
            // A null string adds 0 in place of a hash code. For example, with a null Value the
            // first fold gives -1640531527 + (0 + 0 + 0) = -1640531527, and the Address step then
            // shifts that value.
            int num2 = -1640531527;
            string text = _value;
            int num3;
            if (text != null)
            {
                num3 = text.GetHashCode();
            }
            else
            {
                num3 = 0;
            }
            num = num2 + (num3 + ((num << 6) + (num >> 2)));
            int num4 = -1640531527;
            text = _address;
            int num5;
            if (text != null)
            {
                num5 = text.GetHashCode();
            }
            else
            {
                num5 = 0;
            }
            num = num4 + (num5 + ((num << 6) + (num >> 2)));
            // Only the envelope's hash receives the comparer. The two strings always use their own
            // GetHashCode.
            num = -1640531527 + (_envelope.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            return num;
        }
        return 0;
    }

    /// <summary>
    /// String hash codes are randomized per process on modern .NET, so this value is fit for
    /// in-memory dictionaries and sets only, not for storage or for comparing across processes.
    /// </summary>
    public sealed override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// The comparer is used only for the envelope. The static string.Equals compares ordinally and
    /// treats two nulls as equal, so a record with Address null equals another with Address null.
    /// </summary>
    public bool Equals(RuntimeIOAddressCommand obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                RuntimeCommandEnvelope runtimeCommandEnvelope = _envelope;
                RuntimeCommandEnvelope envelope = obj._envelope;
                if (runtimeCommandEnvelope.Equals(envelope, comp))
                {
                    if (string.Equals(_address, obj._address))
                    {
                        return string.Equals(_value, obj._value);
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        return !(obj != null);
    }

    /// <summary>
    /// `as` yields null for a null argument or for an object of another type. In both cases the
    /// result is false rather than an exception.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        RuntimeIOAddressCommand runtimeIOAddressCommand = this;
        RuntimeIOAddressCommand obj2 = obj as RuntimeIOAddressCommand;
        if (obj2 != null)
        {
            return runtimeIOAddressCommand.Equals(obj2, comp);
        }
        return false;
    }

    /// <summary>
    /// Follows the same envelope, Address, Value chain as the comparer overload, but relies on the
    /// envelope's own Equals.
    /// </summary>
    public bool Equals(RuntimeIOAddressCommand obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (_envelope.Equals(obj._envelope))
                {
                    if (string.Equals(_address, obj._address))
                    {
                        return string.Equals(_value, obj._value);
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        return !(obj != null);
    }

    /// <summary>
    /// Delegates to the typed overload after a type test, so it never throws for a foreign or null
    /// argument.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        RuntimeIOAddressCommand obj2 = obj as RuntimeIOAddressCommand;
        if (obj2 != null)
        {
            return Equals(obj2);
        }
        return false;
    }
}

/// <summary>
/// Carries several TagWrite items under a single envelope. Its equality, ordering and hashing treat
/// the items array by content, not by reference.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
[CLIMutable]
public sealed class RuntimeIOAddressBatchCommand
    : IEquatable<RuntimeIOAddressBatchCommand>,
      IStructuralEquatable,
      IComparable<RuntimeIOAddressBatchCommand>,
      IComparable,
      IStructuralComparable
{
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal RuntimeCommandEnvelope _envelope;
    /// <summary>
    /// The setter and the constructor store the caller's array itself. If the caller changes that
    /// array's elements later, this command's equality, ordering and hash change with it, which can
    /// strand an instance inside a hashed collection.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal TagWrite[] _items;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public RuntimeCommandEnvelope Envelope
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return _envelope;
        }
        [global::System.Diagnostics.DebuggerNonUserCode]
        set
        {
            _envelope = value;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public TagWrite[] Items
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return _items;
        }
        [global::System.Diagnostics.DebuggerNonUserCode]
        set
        {
            _items = value;
        }
    }

    /// <summary>
    /// Keeps every field and property of this type through trimming, because reflection-based
    /// serializers and formatting reach them.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
            | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
            | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
            | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(RuntimeIOAddressBatchCommand))]
    public RuntimeIOAddressBatchCommand(RuntimeCommandEnvelope envelope, TagWrite[] items)
    {
        _envelope = envelope;
        _items = items;
    }

    /// <summary>
    /// Until the setters run, Items stays null as well as Envelope. Code that reads Items.Length
    /// right after this constructor needs a null check.
    /// </summary>
    public RuntimeIOAddressBatchCommand()
    {
    }

    /// <summary>
    /// "%+A" prints the array's elements along with the envelope, so a large batch gives a long
    /// string.
    /// </summary>
    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<RuntimeIOAddressBatchCommand, string>, Unit, string, string, RuntimeIOAddressBatchCommand>(
                "%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders by envelope first. Only when the envelopes tie are the item arrays compared.
    /// </summary>
    public int CompareTo(RuntimeIOAddressBatchCommand obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int num;
                IComparer genericComparer = LanguagePrimitives.GenericComparer;
                RuntimeCommandEnvelope runtimeCommandEnvelope = _envelope;
                RuntimeCommandEnvelope envelope = obj._envelope;
                num = runtimeCommandEnvelope.CompareTo(envelope, genericComparer);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                // The arrays are compared with F# generic comparison, element by element using the
                // generic comparer, so TagWrite's own ordering decides ties.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                    LanguagePrimitives.GenericComparer,
                    _items,
                    obj._items);
            }
            return 1;
        }
        if (obj != null)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// An argument of another type throws InvalidCastException, while null yields 1.
    /// </summary>
    public int CompareTo(object obj)
    {
        return CompareTo((RuntimeIOAddressBatchCommand)obj);
    }

    /// <summary>
    /// Unlike the address command, this overload passes the supplied comparer on to the item
    /// comparison as well as the envelope comparison.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        RuntimeIOAddressBatchCommand runtimeIOAddressBatchCommand = (RuntimeIOAddressBatchCommand)obj;
        if (this != null)
        {
            if (obj != null)
            {
                int num;
                RuntimeCommandEnvelope runtimeCommandEnvelope = _envelope;
                RuntimeCommandEnvelope envelope = runtimeIOAddressBatchCommand._envelope;
                num = runtimeCommandEnvelope.CompareTo(envelope, comp);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                // Both arrays go through F# structural comparison with the caller's comparer. Two
                // null arrays compare as equal.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                    comp,
                    _items,
                    runtimeIOAddressBatchCommand._items);
            }
            return 1;
        }
        if (obj != null)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// The fold starts with the structural hash of the whole items array and then mixes in the
    /// envelope, following the same formula as the other types.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            int num = 0;
            // Hashing the array structurally keeps equal contents giving equal hashes even when
            // they sit in different array instances.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(
                comp,
                _items) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (_envelope.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            return num;
        }
        return 0;
    }

    public sealed override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Both the envelope test and the item test use the supplied comparer, so a custom comparer
    /// governs the whole result.
    /// </summary>
    public bool Equals(RuntimeIOAddressBatchCommand obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                RuntimeCommandEnvelope runtimeCommandEnvelope = _envelope;
                RuntimeCommandEnvelope envelope = obj._envelope;
                if (runtimeCommandEnvelope.Equals(envelope, comp))
                {
                    // Items are equal when both arrays match element by element under the
                    // comparer.
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(
                        comp,
                        _items,
                        obj._items);
                }
                return false;
            }
            return false;
        }
        return !(obj != null);
    }

    /// <summary>
    /// A foreign type or null returns false instead of throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        RuntimeIOAddressBatchCommand obj2 = obj as RuntimeIOAddressBatchCommand;
        if (obj2 != null)
        {
            return Equals(obj2, comp);
        }
        return false;
    }

    /// <summary>
    /// Uses the envelope's own Equals, then F# structural equality over the items with
    /// equivalence-relation semantics.
    /// </summary>
    public bool Equals(RuntimeIOAddressBatchCommand obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (_envelope.Equals(obj._envelope))
                {
                    // Element-wise equality. Two distinct arrays holding equal TagWrite values
                    // count as equal.
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(
                        _items,
                        obj._items);
                }
                return false;
            }
            return false;
        }
        return !(obj != null);
    }

    /// <summary>
    /// The type test makes a null or foreign argument return false.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        RuntimeIOAddressBatchCommand obj2 = obj as RuntimeIOAddressBatchCommand;
        if (obj2 != null)
        {
            return Equals(obj2);
        }
        return false;
    }
}

/// <summary>
/// Carries a work id and an integer token under an envelope. It is ordered and compared by all
/// three fields in that order.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
[CLIMutable]
public sealed class RuntimeTokenCommand
    : IEquatable<RuntimeTokenCommand>,
      IStructuralEquatable,
      IComparable<RuntimeTokenCommand>,
      IComparable,
      IStructuralComparable
{
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal RuntimeCommandEnvelope _envelope;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string _workId;
    /// <summary>
    /// A plain int with no nullable state. After the parameterless constructor it reads 0 until it
    /// is set.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal int _tokenValue;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public RuntimeCommandEnvelope Envelope
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return _envelope;
        }
        [global::System.Diagnostics.DebuggerNonUserCode]
        set
        {
            _envelope = value;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string WorkId
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return _workId;
        }
        [global::System.Diagnostics.DebuggerNonUserCode]
        set
        {
            _workId = value;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public int TokenValue
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return _tokenValue;
        }
        [global::System.Diagnostics.DebuggerNonUserCode]
        set
        {
            _tokenValue = value;
        }
    }

    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
            | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
            | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
            | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(RuntimeTokenCommand))]
    public RuntimeTokenCommand(RuntimeCommandEnvelope envelope, string workId, int tokenValue)
    {
        _envelope = envelope;
        _workId = workId;
        _tokenValue = tokenValue;
    }

    /// <summary>
    /// After this constructor Envelope and WorkId are null and TokenValue is 0, until serializers
    /// or callers assign them.
    /// </summary>
    public RuntimeTokenCommand()
    {
    }

    /// <summary>
    /// "%+A" shows the token as a number alongside the work id and the envelope.
    /// </summary>
    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<RuntimeTokenCommand, string>, Unit, string, string, RuntimeTokenCommand>(
                "%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders by envelope, then WorkId ordinally, then TokenValue numerically. Each step returns as
    /// soon as it finds a difference.
    /// </summary>
    public int CompareTo(RuntimeTokenCommand obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int num;
                IComparer genericComparer = LanguagePrimitives.GenericComparer;
                RuntimeCommandEnvelope runtimeCommandEnvelope = _envelope;
                RuntimeCommandEnvelope envelope = obj._envelope;
                num = runtimeCommandEnvelope.CompareTo(envelope, genericComparer);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                genericComparer = LanguagePrimitives.GenericComparer;
                // Ordinal comparison puts "W10" before "W9", because '1' is less than '9' at the
                // second position. It makes no numeric reading of digits.
                int num2 = string.CompareOrdinal(_workId, obj._workId);
                if (num2 < 0)
                {
                    return num2;
                }
                if (num2 > 0)
                {
                    return num2;
                }
                genericComparer = LanguagePrimitives.GenericComparer;
                // Comparing with > and < instead of subtracting keeps extreme values ordered
                // correctly. For example, int.MinValue - 1 would wrap around to int.MaxValue and
                // sort the wrong way, while this code returns -1.
                int num3 = _tokenValue;
                int num4 = obj._tokenValue;
                if (num3 > num4)
                {
                    return 1;
                }
                if (num3 < num4)
                {
                    return -1;
                }
                return 0;
            }
            return 1;
        }
        if (obj != null)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// An argument of another type throws InvalidCastException, while null yields 1.
    /// </summary>
    public int CompareTo(object obj)
    {
        return CompareTo((RuntimeTokenCommand)obj);
    }

    /// <summary>
    /// The comparer is used only for the envelope. WorkId is ordinal and TokenValue numeric
    /// regardless of comp.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // The cast runs before the null check, so null reaches the branch that returns 1, while a
        // foreign type throws.
        RuntimeTokenCommand runtimeTokenCommand = (RuntimeTokenCommand)obj;
        if (this != null)
        {
            if (obj != null)
            {
                int num;
                RuntimeCommandEnvelope runtimeCommandEnvelope = _envelope;
                RuntimeCommandEnvelope envelope = runtimeTokenCommand._envelope;
                num = runtimeCommandEnvelope.CompareTo(envelope, comp);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                int num2 = string.CompareOrdinal(_workId, runtimeTokenCommand._workId);
                if (num2 < 0)
                {
                    return num2;
                }
                if (num2 > 0)
                {
                    return num2;
                }
                int num3 = _tokenValue;
                int num4 = runtimeTokenCommand._tokenValue;
                if (num3 > num4)
                {
                    return 1;
                }
                if (num3 < num4)
                {
                    return -1;
                }
                return 0;
            }
            return 1;
        }
        if (obj != null)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// The fold mixes in TokenValue, then WorkId, then Envelope, using the shared shift-and-add
    /// formula.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            int num = 0;
            // The token goes in as its raw int. For example, TokenValue 5 gives -1640531527 + (5 +
            // 0 + 0) = -1640531522 after the first step.
            num = -1640531527 + (_tokenValue + ((num << 6) + (num >> 2)));
            int num2 = -1640531527;
            string text = _workId;
            int num3;
            if (text != null)
            {
                num3 = text.GetHashCode();
            }
            else
            {
                num3 = 0;
            }
            num = num2 + (num3 + ((num << 6) + (num >> 2)));
            // Only the envelope hash receives the comparer. WorkId uses string.GetHashCode, which
            // varies between processes.
            num = -1640531527 + (_envelope.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            return num;
        }
        return 0;
    }

    public sealed override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Equality requires the envelope to match under comp, WorkId to match ordinally (two nulls
    /// count as equal) and TokenValue to be the same integer.
    /// </summary>
    public bool Equals(RuntimeTokenCommand obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                RuntimeCommandEnvelope runtimeCommandEnvelope = _envelope;
                RuntimeCommandEnvelope envelope = obj._envelope;
                if (runtimeCommandEnvelope.Equals(envelope, comp))
                {
                    if (string.Equals(_workId, obj._workId))
                    {
                        return _tokenValue == obj._tokenValue;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        return !(obj != null);
    }

    /// <summary>
    /// A null or foreign argument returns false through the `as` test.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        RuntimeTokenCommand runtimeTokenCommand = this;
        RuntimeTokenCommand obj2 = obj as RuntimeTokenCommand;
        if (obj2 != null)
        {
            return runtimeTokenCommand.Equals(obj2, comp);
        }
        return false;
    }

    /// <summary>
    /// Follows the same chain, with the envelope's own Equals in place of a supplied comparer.
    /// </summary>
    public bool Equals(RuntimeTokenCommand obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (_envelope.Equals(obj._envelope))
                {
                    if (string.Equals(_workId, obj._workId))
                    {
                        return _tokenValue == obj._tokenValue;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        return !(obj != null);
    }

    /// <summary>
    /// The type test turns a null or foreign argument into false instead of an exception.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        RuntimeTokenCommand obj2 = obj as RuntimeTokenCommand;
        if (obj2 != null)
        {
            return Equals(obj2);
        }
        return false;
    }
}
