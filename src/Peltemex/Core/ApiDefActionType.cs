/*
 * Models an action kind with four cases. Normal, Push and Pulse are shared singleton instances,
 * and Time carries an int. The tag field, fixed at construction (0 Normal, 1 Push, 2 Pulse, 3
 * Time), drives the case tests, ordering, hashing and equality. Only Time adds its stored value to
 * those checks. Outside the assembly, values come only from the static properties and NewTime,
 * because the constructors are internal. ToString and the debugger display use the FSharp.Core
 * printf "%A" formatting.
 */
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    [System.Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public partial class ApiDefActionType :
        System.IEquatable<ApiDefActionType>,
        System.Collections.IStructuralEquatable,
        System.IComparable<ApiDefActionType>,
        System.IComparable,
        System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Case number 0 to 3. The Time subclass passes 3 to the base constructor, and the casts to
        /// Time in the comparison, hash and equality methods rely on tag 3 meaning the object is a
        /// Time.
        /// </summary>
        internal readonly int _tag;
        /// <summary>
        /// Normal, Push and Pulse carry no data, so each has one shared instance returned by its
        /// property, and every value of such a case is the same reference.
        /// </summary>
        internal static readonly ApiDefActionType _unique_Normal = new ApiDefActionType(0);
        internal static readonly ApiDefActionType _unique_Push = new ApiDefActionType(1);
        internal static readonly ApiDefActionType _unique_Pulse = new ApiDefActionType(2);

        /// <summary>
        /// DynamicDependency stops trimming from removing this type's fields, properties and nested
        /// types, so members reached by reflection stay available.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
            | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
            | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes
            | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes
            | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
            | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(ApiDefActionType))]
        internal ApiDefActionType(int _tag)
        {
            this._tag = _tag;
        }

        public static ApiDefActionType Normal { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique_Normal; }

        public bool IsNormal => Tag == 0;

        public static ApiDefActionType Push { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get => _unique_Push; }

        public bool IsPush => Tag == 1;

        public static ApiDefActionType Pulse { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get => _unique_Pulse; }

        public bool IsPulse => Tag == 2;

        /// <summary>
        /// Each call allocates a new Time, yet two such values still compare equal when their items
        /// match, so NewTime(5).Equals(NewTime(5)) is true.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static ApiDefActionType NewTime(int item) => new Time(item);

        public bool IsTime => Tag == 3;

        public int Tag => _tag;

        [System.Runtime.CompilerServices.SpecialName]
        internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<ApiDefActionType, string>, Unit, string, string>("%+0.8A")).Invoke(this);

        override public string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ApiDefActionType, string>>(
            new PrintfFormat<FSharpFunc<ApiDefActionType, string>, Unit, string, string, ApiDefActionType>("%+A")).Invoke(this);

        /// <summary>
        /// Three-way comparison without subtraction, so extreme values cannot overflow; for
        /// example, CompareItems(int.MinValue, 1) gives -1.
        /// </summary>
        private static int CompareItems(int xi, int yi) => xi > yi ? 1 : (xi < yi ? -1 : 0);

        /// <summary>
        /// Orders by tag difference first, so Normal &lt; Push &lt; Pulse &lt; Time. Push against
        /// Pulse returns 1 - 2 = -1, and Time against Normal returns 3. Equal tags give 0, except
        /// for Time, which compares items.
        /// </summary>
        public int CompareTo(ApiDefActionType obj)
        {
            if (this is ApiDefActionType)
            {
                if (obj is ApiDefActionType)
                {
                    var x = _tag;
                    var y = obj._tag;
                    return (x == y) ? (Tag == 3
                        ? CompareItems(((Time)this).item, ((Time)obj).item)
                        : 0) : x - y;
                }
                // Reached when obj is null, so any value sorts after null.
                return 1;
            }
            return (obj is ApiDefActionType) ? -1 : 0;
        }

        /// <summary>
        /// A non-null argument of another type makes the cast throw InvalidCastException, while
        /// null passes through and yields 1.
        /// </summary>
        public int CompareTo(object obj) => this.CompareTo((ApiDefActionType)obj);

        /// <summary>
        /// Same ordering as the typed CompareTo; the comparer argument is not consulted.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            // The cast runs before any type test, so an argument of another type throws here,
            // while null passes and the method returns 1.
            var y = (ApiDefActionType)obj;
            if (this is ApiDefActionType)
            {
                if (obj is ApiDefActionType)
                {
                    var xtag = _tag;
                    var ytag = y._tag;
                    return (xtag == ytag) ? (Tag == 3
                            ? CompareItems(((Time)this).item, ((Time)y).item)
                            : 0) : xtag - ytag;
                }
                return 1;
            }
            return obj is ApiDefActionType ? -1 : 0;
        }

        /// <summary>
        /// Nullary cases hash to their tag (0, 1 or 2). For Time, the seed 3 mixes to (3 &lt;&lt;
        /// 6) + (3 &gt;&gt; 2) = 192, so Time(5) hashes to -1640531527 + 197 = -1640531330. The sum
        /// is unchecked, so large items wrap instead of throwing.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (this is ApiDefActionType)
            {
                var hash = 0;
                if (Tag == 3)
                { var tmp = (Time)this; hash = 3; return unchecked(-1640531527 + (tmp.item + ((hash << 6) + (hash >> 2)))); }
                return _tag;
            }
            return 0;
        }

        /// <summary>
        /// Delegates to the comparer overload, which ignores its comparer, so the result matches
        /// the equality rules below.
        /// </summary>
        public sealed override int GetHashCode() => this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Equal when the tags match and, for Time, the items match; a null obj gives false. The
        /// comparer is not used.
        /// </summary>
        public bool Equals(ApiDefActionType obj, System.Collections.IEqualityComparer comp)
        {
            if (this is ApiDefActionType)
            {
                if (obj is ApiDefActionType)
                {
                    var x = _tag;
                    var y = obj._tag;
                    return (x == y) ? (Tag == 3
                        ? ((Time)this).item == ((Time)obj).item
                        : true) : false;
                }
                return false;
            }
            return obj is null;
        }

        /// <summary>
        /// A null argument or one of another type returns false instead of throwing.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            var tmp = obj as ApiDefActionType;
            return (tmp is null) ? false : this.Equals(tmp, comp);
        }

        /// <summary>
        /// Same rule as the comparer overload: tags must match, and Time also needs equal items.
        /// </summary>
        public bool Equals(ApiDefActionType obj)
        {
            if (this is ApiDefActionType)
            {
                if (obj is ApiDefActionType)
                {
                    var x = _tag;
                    var y = obj._tag;
                    return (x == y) ? (Tag == 3
                        ? ((Time)this).item == ((Time)obj).item
                        : true) : false;
                }
                return false;
            }
            return obj is null;
        }

        /// <summary>
        /// Null and objects of other types are never equal to this value.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            var tmp = obj as ApiDefActionType;
            return (tmp is null) ? false : this.Equals(tmp);
        }

        /// <summary>
        /// Time case, whose constructor fixes tag 3 and stores the int payload.
        /// </summary>
        [System.Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerTypeProxy(typeof(ApiDefActionType.TimeDebugTypeProxy))]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Time : ApiDefActionType
        {
            /// <summary>
            /// Payload read directly by the base class's comparison, hashing and equality.
            /// </summary>
            internal readonly int item;
            [System.Diagnostics.CodeAnalysis.DynamicDependency(
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
                | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
                | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
                | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(ApiDefActionType))]
            internal Time(int item) : base(3)
            {
                this.item = item;
            }

            /// <summary>
            /// Read-only view of the payload, marked as field 0 of case 3.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public int Item { get { return this.item; } }
        }

        /// <summary>
        /// Debugger view for Time that shows its Item rather than raw fields.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal class TimeDebugTypeProxy
        {
            /// <summary>
            /// The Time value being displayed.
            /// </summary>
            internal ApiDefActionType.Time _obj;
            [System.Diagnostics.CodeAnalysis.DynamicDependency(
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
                | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
                | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
                | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(ApiDefActionType))]
            public TimeDebugTypeProxy(ApiDefActionType.Time obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public int Item { get { return _obj.item; } }
        }
    }
}
