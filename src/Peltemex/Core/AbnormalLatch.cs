/*
 * Defines three value types for latching abnormal conditions: a key that pairs a fault kind with a
 * target, a four-case reset trigger, and a default policy that decides whether a new abnormal
 * record is reported. The key and the trigger both carry structural equality, hashing and
 * ordering, so equal values match as dictionary or set keys and sort in a fixed order. Ordering
 * and equality look only at their contents: kind then target for the key, and case then custom
 * text for the trigger. The policy compares a current record against the optional previous one by
 * timestamp. None of the three types calls another within this file.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Peltemex.Core
{
    /// <summary>
    /// An immutable pair of fault kind and target whose equality, hash and ordering all use both
    /// fields, so two keys built from equal parts behave as the same key.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class AbnormalLatchKey : IEquatable<AbnormalLatchKey>, IStructuralEquatable, IComparable<AbnormalLatchKey>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly AbnormalKind _kind;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly AbnormalTarget _target;
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public AbnormalKind Kind => _kind;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public AbnormalTarget Target => _target;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AbnormalLatchKey))]
        public AbnormalLatchKey(AbnormalKind kind, AbnormalTarget target)
        {
            _kind = kind;
            _target = target;
        }

        /// <summary>
        /// Renders the record through FSharp.Core's %+A structured printing, so the text shows both
        /// field values rather than the type name.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AbnormalLatchKey, string>>(new PrintfFormat<FSharpFunc<AbnormalLatchKey, string>, Unit, string, string, AbnormalLatchKey>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by kind first and uses target only to break ties, so keys with different kinds
        /// sort by kind whatever their targets are; a null argument makes this key compare greater.
        /// </summary>
        public int CompareTo(AbnormalLatchKey obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // FSharp.Core's generic comparer orders the enum by its underlying value, and
                    // any nonzero result is returned unchanged without looking at the target.
                    int num = LanguagePrimitives.GenericComparer.Compare(_kind, obj._kind);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    return LanguagePrimitives.GenericComparer.Compare(_target, obj._target);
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
        /// A non-null argument of another type fails the cast with InvalidCastException; null casts
        /// cleanly and reaches the null branch, which returns 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((AbnormalLatchKey)obj);
        }

        /// <summary>
        /// Follows the same kind-then-target order, but passes the supplied comparer only to the
        /// target comparison.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            AbnormalLatchKey other = (AbnormalLatchKey)obj;
            if (this != null)
            {
                if ((AbnormalLatchKey)obj != null)
                {
                    // Reduces the kind comparison to exactly -1, 0 or 1 by subtracting the two
                    // boolean tests.
                    int num = (_kind > other._kind ? 1 : 0) - (_kind < other._kind ? 1 : 0);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    return _target.CompareTo(other._target, comp);
                }
                return 1;
            }
            if ((AbnormalLatchKey)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Folds the target's hash in first and the kind second, so the result depends on both
        /// fields in a fixed order and stays consistent with the equality methods.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                // Because num starts at 0, the shift terms add nothing here, and this step is just
                // the constant plus the target hash.
                num = -1640531527 + (_target.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                // Mixes the kind's underlying integer with shifted copies of the target stage, so
                // swapping kind values changes the hash even when the target stays the same.
                return -1640531527 + ((int)_kind + ((num << 6) + (num >> 2)));
            }
            return 0;
        }

        /// <summary>
        /// Routes through FSharp.Core's generic equality comparer, keeping the plain hash in step
        /// with the structural one.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Two keys are equal only when the kinds match and the targets are equal under the
        /// supplied comparer; the target is never examined when the kinds differ.
        /// </summary>
        public bool Equals(AbnormalLatchKey obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (_kind == obj._kind)
                    {
                        return _target.Equals(obj._target, comp);
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Any object that is not an AbnormalLatchKey, null included, gives false rather than
        /// throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            AbnormalLatchKey abnormalLatchKey = obj as AbnormalLatchKey;
            if (abnormalLatchKey != null)
            {
                return Equals(abnormalLatchKey, comp);
            }
            return false;
        }

        /// <summary>
        /// Same rule as the comparer overload, but the target's own Equals decides the second
        /// field.
        /// </summary>
        public bool Equals(AbnormalLatchKey obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (_kind == obj._kind)
                    {
                        return _target.Equals(obj._target);
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public sealed override bool Equals(object obj)
        {
            AbnormalLatchKey abnormalLatchKey = obj as AbnormalLatchKey;
            if (abnormalLatchKey != null)
            {
                return Equals(abnormalLatchKey);
            }
            return false;
        }
    }

    /// <summary>
    /// A closed set of four reset cases identified by an integer tag; three carry no data and the
    /// Custom case carries a string.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [Serializable]
    public class LatchResetTrigger : IEquatable<LatchResetTrigger>, IStructuralEquatable, IComparable<LatchResetTrigger>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Holds 0 to 3, matching the Tags constants; every Is* property, comparison, equality and
        /// hash branches on this value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Lets callers switch on Tag with named values; these numbers must stay equal to the
        /// values passed to the constructors below.
        /// </summary>
        public static class Tags
        {
            public const int CallTransition = 0;
            public const int TimeoutElapsed = 1;
            public const int ManualClear = 2;
            public const int Custom = 3;
        }

        /// <summary>
        /// The three data-less cases share one instance each, so their properties return the same
        /// object on every call, though equality compares tags and does not depend on identity.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly LatchResetTrigger _unique_CallTransition = new LatchResetTrigger(0);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly LatchResetTrigger _unique_TimeoutElapsed = new LatchResetTrigger(1);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly LatchResetTrigger _unique_ManualClear = new LatchResetTrigger(2);

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LatchResetTrigger))]
        [DebuggerNonUserCode]
        internal LatchResetTrigger(int _tag)
        {
            this._tag = _tag;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static LatchResetTrigger CallTransition => _unique_CallTransition;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCallTransition => _tag == 0;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static LatchResetTrigger TimeoutElapsed => _unique_TimeoutElapsed;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTimeoutElapsed => _tag == 1;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static LatchResetTrigger ManualClear => _unique_ManualClear;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsManualClear => _tag == 2;

        /// <summary>
        /// Allocates a new Custom on each call and stores the string as given, null included.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static LatchResetTrigger NewCustom(string item)
        {
            return new Custom(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCustom => _tag == 3;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => _tag;

        /// <summary>
        /// Supplies the debugger's value column through %+0.8A formatting, which is shorter than
        /// the ToString output.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LatchResetTrigger, string>>(new PrintfFormat<FSharpFunc<LatchResetTrigger, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LatchResetTrigger, string>>(new PrintfFormat<FSharpFunc<LatchResetTrigger, string>, Unit, string, string, LatchResetTrigger>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by case, so CallTransition &lt; TimeoutElapsed &lt; ManualClear &lt; Custom, and
        /// two Custom values by ordinal comparison of their strings.
        /// </summary>
        public int CompareTo(LatchResetTrigger obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = _tag;
                    int num2 = obj._tag;
                    if (num == num2)
                    {
                        if (_tag == 3)
                        {
                            Custom custom = (Custom)this;
                            Custom custom2 = (Custom)obj;
                            // CompareOrdinal accepts nulls and puts a null item before any
                            // non-null one, so Custom(null) sorts first among Custom values.
                            return string.CompareOrdinal(custom.item, custom2.item);
                        }
                        return 0;
                    }
                    // The raw tag difference is returned, so the magnitude can exceed 1; for
                    // example ManualClear against CallTransition gives 2 - 0 = 2.
                    return num - num2;
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        public int CompareTo(object obj)
        {
            return CompareTo((LatchResetTrigger)obj);
        }

        /// <summary>
        /// The comparer argument is never used; Custom strings are always compared ordinally.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            LatchResetTrigger latchResetTrigger = (LatchResetTrigger)obj;
            if (this != null)
            {
                if ((LatchResetTrigger)obj != null)
                {
                    int num = _tag;
                    int num2 = latchResetTrigger._tag;
                    if (num == num2)
                    {
                        if (_tag == 3)
                        {
                            Custom custom = (Custom)this;
                            Custom custom2 = (Custom)latchResetTrigger;
                            return string.CompareOrdinal(custom.item, custom2.item);
                        }
                        return 0;
                    }
                    return num - num2;
                }
                return 1;
            }
            if ((LatchResetTrigger)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Data-less cases hash to their tag; Custom mixes its string hash with its tag.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                if (_tag == 3)
                {
                    Custom custom = (Custom)this;
                    num = 3;
                    // With tag 3 the shift terms are 3 << 6 = 192 and 3 >> 2 = 0, so a null item
                    // hashes to -1640531527 + 192 = -1640531335.
                    return -1640531527 + (((custom.item == null) ? 0 : custom.item.GetHashCode()) + ((num << 6) + (num >> 2)));
                }
                // Gives CallTransition 0, TimeoutElapsed 1 and ManualClear 2, which are distinct
                // and stable across runs.
                return _tag;
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// The comparer argument is ignored; Custom items use string.Equals, which is ordinal and
        /// treats two null items as equal.
        /// </summary>
        public bool Equals(LatchResetTrigger obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = _tag;
                    int num2 = obj._tag;
                    if (num == num2)
                    {
                        if (_tag == 3)
                        {
                            Custom custom = (Custom)this;
                            Custom rhs = (Custom)obj;
                            return string.Equals(custom.item, rhs.item);
                        }
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Returns false for null and for any object that is not a LatchResetTrigger.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            LatchResetTrigger latchResetTrigger = this;
            LatchResetTrigger latchResetTrigger2 = obj as LatchResetTrigger;
            if (latchResetTrigger2 != null)
            {
                return latchResetTrigger.Equals(latchResetTrigger2, comp);
            }
            return false;
        }

        public bool Equals(LatchResetTrigger obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = _tag;
                    int num2 = obj._tag;
                    if (num == num2)
                    {
                        if (_tag == 3)
                        {
                            Custom custom = (Custom)this;
                            Custom custom2 = (Custom)obj;
                            return string.Equals(custom.item, custom2.item);
                        }
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public sealed override bool Equals(object obj)
        {
            LatchResetTrigger latchResetTrigger = obj as LatchResetTrigger;
            if (latchResetTrigger != null)
            {
                return Equals(latchResetTrigger);
            }
            return false;
        }

        /// <summary>
        /// The only subclass that carries data; it always passes tag 3 to the base, which is what
        /// the casts in the comparison methods depend on.
        /// </summary>
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(CustomDebugTypeProxy))]
        [Serializable]
        public class Custom : LatchResetTrigger
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LatchResetTrigger))]
            [DebuggerNonUserCode]
            internal Custom(string item) : base(3)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Used by the debugger in place of a Custom value so that the view exposes Item instead of
        /// the raw field.
        /// </summary>
        [SpecialName]
        internal class CustomDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Custom _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LatchResetTrigger))]
            [DebuggerNonUserCode]
            public CustomDebugTypeProxy(Custom obj)
            {
                _obj = obj;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }
    }

    /// <summary>
    /// Rate-limits abnormal-record reporting by comparing each record's timestamp with that of the
    /// previous record.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    [Serializable]
    public class DefaultLatchPolicy : ILatchPolicy
    {
        /// <summary>
        /// Implemented explicitly, so it can only be called through an ILatchPolicy reference.
        /// </summary>
        bool ILatchPolicy.ShouldEmit(FSharpOption<AbnormalRecord> previous, AbnormalRecord current)
        {
            // FSharp.Core represents None as null, so the first record seen for a latch is always
            // reported.
            if (previous == null)
            {
                return true;
            }
            double emitDiffMs;
            // The threshold depends only on the current record's kind; the previous record's kind
            // is never consulted.
            switch (current.Kind)
            {
                case AbnormalKind.SensorOpen:
                case AbnormalKind.SensorShort:
                    // A zero threshold reports open and shorted sensors on every record whose TimestampUtc
                    // is not earlier than the previous one.
                    emitDiffMs = 0.0;
                    break;
                default:
                    // Every other fault kind is reported at most once per 5000 ms, measured from
                    // the previous record's TimestampUtc.
                    emitDiffMs = 5000.0;
                    break;
            }
            // The gap is the current record's TimestampUtc minus the previous record's TimestampUtc. For example,
            // records at 10.000 s and 13.500 s give 3500 ms. That is below 5000, so it is
            // suppressed for a general fault but reported for an open or shorted sensor. A
            // negative gap never passes the 5000 ms threshold. With a zero threshold, it fails
            // only when the gap is negative.
            return (current.TimestampUtc - previous.Value.TimestampUtc).TotalMilliseconds >= emitDiffMs;
        }
    }
}
