/*
 * Represents a button action as a closed set of seven cases. Start, Stop, Pause, Resume, Reset and
 * Ack carry no data, and Custom carries one string. Each instance stores an integer tag from 0 to
 * 6. The six data-free cases are single shared instances handed out by static properties, while
 * NewCustom builds a new Custom subclass object on each call. The Is properties, equality, hashing
 * and ordering all branch on the tag first and read the string only when both sides are Custom.
 * FSharp.Core attributes mark the type as a union, and FSharp.Core formatting supplies ToString
 * and the debugger text.
 */
namespace Peltemex.Core
{
    /// <summary>
    /// Type of button action to perform.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    [global::System.Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class ButtonActionType : global::System.IEquatable<ButtonActionType>, global::System.Collections.IStructuralEquatable, global::System.IComparable<ButtonActionType>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Case number that every Is property, comparison, equality and hash branches on. It is 0
        /// to 5 for the named cases in declaration order and 6 for Custom, so case order here is
        /// also sort order.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _tag;
        /// <summary>
        /// Shared instance for tag 0; the Start property returns this same object on every call, so
        /// no new objects are made for data-free cases.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly ButtonActionType _unique_Start = new ButtonActionType(0);

        /// <summary>
        /// Internal so that outside code can only get instances through the static case properties
        /// or NewCustom, which keeps tags within 0 to 6.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ButtonActionType))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ButtonActionType(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// The CompilationMapping value 0 on the getter ties this property to union case 0,
        /// matching the tag stored in the shared instance it returns.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static ButtonActionType Start
        {
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return _unique_Start;
            }
        }

        /// <summary>
        /// Tests the tag rather than the reference, so any instance holding tag 0 counts as Start.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsStart
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return Tag == 0;
            }
        }

        /// <summary>
        /// Shared instance for tag 1, returned by the Stop property.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly ButtonActionType _unique_Stop = new ButtonActionType(1);

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static ButtonActionType Stop
        {
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return _unique_Stop;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsStop
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return Tag == 1;
            }
        }

        /// <summary>
        /// Shared instance for tag 2; each of these static fields is built once when the type is
        /// first used.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly ButtonActionType _unique_Pause = new ButtonActionType(2);

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static ButtonActionType Pause
        {
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return _unique_Pause;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsPause
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return Tag == 2;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly ButtonActionType _unique_Resume = new ButtonActionType(3);

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static ButtonActionType Resume
        {
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return _unique_Resume;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsResume
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return Tag == 3;
            }
        }

        /// <summary>
        /// Shared instance for tag 4, returned by the Reset property.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly ButtonActionType _unique_Reset = new ButtonActionType(4);

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static ButtonActionType Reset
        {
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return _unique_Reset;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsReset
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return Tag == 4;
            }
        }

        /// <summary>
        /// Shared instance for tag 5, the last data-free case; Custom follows as tag 6.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly ButtonActionType _unique_Ack = new ButtonActionType(5);

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static ButtonActionType Ack
        {
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return _unique_Ack;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsAck
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return Tag == 5;
            }
        }

        /// <summary>
        /// Unlike the named cases, each call allocates a new Custom object. Two calls with the same
        /// string give distinct references that still compare equal through Equals. A null string
        /// is accepted and stored as is.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static ButtonActionType NewCustom(string item)
        {
            return new Custom(item);
        }

        /// <summary>
        /// True only for Custom instances, because the Custom constructor is the only shown path
        /// that passes tag 6.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsCustom
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return Tag == 6;
            }
        }

        /// <summary>
        /// Public view of the tag, usable for switching on the case without a type test; Start
        /// gives 0 and Custom gives 6.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int Tag
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return _tag;
            }
        }

        /// <summary>
        /// Text shown by the debugger through the DebuggerDisplay attribute, built with F#
        /// structured formatting rather than ToString.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<ButtonActionType,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<ButtonActionType,string>,global::Microsoft.FSharp.Core.Unit,string,string,string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Formats with the F# %+A pattern, so the text comes from the case name and, for Custom,
        /// its string value, not from a hand-written switch.
        /// </summary>
        public override string ToString()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<ButtonActionType,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<ButtonActionType,string>,global::Microsoft.FSharp.Core.Unit,string,string,ButtonActionType>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders first by tag and only then by payload. For example, Stop (1) against Reset (4)
        /// returns 1 - 4 = -3. Tags stay within 0 to 6, so the subtraction cannot overflow. A null
        /// argument sorts below any instance, so the result is 1.
        /// </summary>
        public int CompareTo(ButtonActionType obj)
        {
            if (this is not null)
            {
                if (obj is not null)
                {
                    int thisTag = _tag;
                    int otherTag = obj._tag;
                    // Equal tags mean the same case; only Custom has data left to compare.
                    if (thisTag == otherTag)
                    {
                        // Both sides share tag 6 here, so both casts to Custom hold for instances
                        // made through NewCustom. String.CompareOrdinal compares character codes
                        // and treats a null string as less than any non-null string.
                        if (Tag == 6)
                        {
                            Custom custom = (Custom)this;
                            Custom custom2 = (Custom)obj;
                            return string.CompareOrdinal(custom.item, custom2.item);
                        }
                        return 0;
                    }
                    // The sign carries the order and the size is the tag distance, so callers
                    // should test only the sign.
                    return thisTag - otherTag;
                }
                return 1;
            }
            if (obj is not null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Casts the argument before comparing, so passing an object of another type throws
        /// InvalidCastException, while null goes through the null branch and gives 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((ButtonActionType)obj);
        }

        /// <summary>
        /// Same ordering as the typed CompareTo. The supplied comparer is not consulted, so Custom
        /// strings are still compared ordinally.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            // The cast throws InvalidCastException for a non-null argument of another type, before
            // any comparison runs.
            ButtonActionType obj2 = (ButtonActionType)obj;
            if (this is not null)
            {
                if (obj2 is not null)
                {
                    int thisTag = _tag;
                    int otherTag = obj2._tag;
                    if (thisTag == otherTag)
                    {
                        if (Tag == 6)
                        {
                            Custom custom = (Custom)this;
                            Custom custom2 = (Custom)obj2;
                            return string.CompareOrdinal(custom.item, custom2.item);
                        }
                        return 0;
                    }
                    return thisTag - otherTag;
                }
                return 1;
            }
            if (obj2 is not null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Data-free cases hash to their tag, so Pause hashes to 2. Only Custom mixes in its
        /// string. The comparer argument is not used; the string hash comes from
        /// String.GetHashCode.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            if (this is not null)
            {
                int num = 0;
                // Custom hashes are built from the tag and the string hash so that equal strings
                // give equal hashes, matching Equals.
                if (Tag == 6)
                {
                    Custom custom = (Custom)this;
                    num = 6;
                    // Fixed seed added into the Custom hash; its value is used as is.
                    int hashSeed = -1640531527;
                    string text = custom.item;
                    int itemHash;
                    // A null string contributes 0, so NewCustom(null) hashes to -1640531527 + 0 +
                    // ((6 << 6) + (6 >> 2)) = -1640531527 + 385 = -1640531142.
                    if (text == null)
                    {
                        itemHash = 0;
                    }
                    else
                    {
                        itemHash = text.GetHashCode();
                    }

                    // The shift-and-add mixes the tag into the result. Arithmetic is unchecked by
                    // default, so large string hashes wrap around instead of throwing.
                    num = hashSeed + (itemHash + ((num << 6) + (num >> 2)));
                    return num;
                }
                // Named cases need no mixing, since each tag from 0 to 5 is already distinct.
                return _tag;
            }
            return 0;
        }

        /// <summary>
        /// Sealed so that subclasses such as Custom keep this hash, which stays consistent with the
        /// sealed Equals below.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equal when tags match and, for Custom, when the strings are equal under the static
        /// String.Equals, which is ordinal and treats two null strings as equal. The comparer
        /// argument is not used.
        /// </summary>
        public bool Equals(ButtonActionType obj, global::System.Collections.IEqualityComparer comp)
        {
            if (this is not null)
            {
                if (obj is not null)
                {
                    int thisTag = _tag;
                    int otherTag = obj._tag;
                    if (thisTag == otherTag)
                    {
                        if (Tag == 6)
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
            // Reached only when this is null; kept so that null equals null, matching the same
            // branch in the typed Equals.
            return obj is null;
        }

        /// <summary>
        /// Any argument that is not a ButtonActionType, including null, gives false rather than
        /// throwing, unlike the CompareTo overloads.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
            if (!(obj is ButtonActionType obj2))
            {
                return false;
            }
            return Equals(obj2, comp);
        }

        /// <summary>
        /// Same rules as the comparer overload: compare tags, then Custom strings. For example, two
        /// separate NewCustom("x") objects are equal, and Custom never equals a named case.
        /// </summary>
        public bool Equals(ButtonActionType obj)
        {
            if (this is not null)
            {
                if (obj is not null)
                {
                    int thisTag = _tag;
                    int otherTag = obj._tag;
                    if (thisTag == otherTag)
                    {
                        // Only Custom has data; for matching named tags the two sides are the same
                        // case, so equality needs no further check.
                        if (Tag == 6)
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
            return obj is null;
        }

        /// <summary>
        /// Sealed and routed to the typed Equals, so collections and object-based callers see the
        /// same equality as direct callers.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (!(obj is ButtonActionType obj2))
            {
                return false;
            }
            return Equals(obj2);
        }

        /// <summary>
        /// Subclass used only for tag 6, holding the single string payload. Its debugger view is
        /// supplied by CustomDebugProxy.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(CustomDebugProxy))]
        public class Custom : ButtonActionType
        {
            /// <summary>
            /// Payload read directly by the base class for equality, ordering and hashing,
            /// bypassing the Item property.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// Always passes tag 6 to the base constructor; this is what makes IsCustom true and
            /// makes the base class's casts to Custom hold.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ButtonActionType))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal Custom(string item)
                : base(6)
            {
                this.item = item;
            }

            /// <summary>
            /// Read-only access to the payload; the field is readonly, so a Custom's string cannot
            /// change after construction and its hash stays stable.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public string Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Debugger-only view of a Custom that exposes the payload as an Item member, since the
        /// field itself is hidden from the debugger.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class CustomDebugProxy
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal Custom _obj;

            /// <summary>
            /// Holds the Custom being inspected; the proxy does not copy the string but reads it
            /// from this reference on each access.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ButtonActionType))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public CustomDebugProxy(Custom obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Mirrors Custom.Item so that the debugger lists the payload under the same name.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public string Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }
    }
}
