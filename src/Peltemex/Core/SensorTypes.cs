/*
 * Defines two closed sets of named cases, SensorDataType with four and MaintenanceActionKind with
 * seven, each as a sealed class whose cases are preallocated static instances told apart by an
 * integer tag. Callers get a case through its static property and test it through the matching Is
 * property or through Tag. Equality, hashing and ordering read only the tag, so two instances with
 * the same tag are equal and cases sort in the order their tags are assigned. ToString and the
 * debugger display both go through F# Core's %A structured printf formatting. The
 * CompilationMapping attributes record the sum-type shape and each getter's case index for F#
 * reflection.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Peltemex.Core
{
    /// <summary>
    /// Sensor data type discriminator.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [Serializable]
    public sealed class SensorDataType : IEquatable<SensorDataType>, IComparable<SensorDataType>, IComparable, IStructuralEquatable, IStructuralComparable
    {
        /// <summary>
        /// Case index set once by the constructor, 0 to 3 for the cases defined here; every Is
        /// property, comparison, hash and equality test reads only this value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Represents boolean value (true/false).
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SensorDataType _unique_BoolType = new SensorDataType(0);

        /// <summary>
        /// DynamicDependency keeps this type's fields, properties and nested types alive under
        /// trimming whenever the constructor is kept, so reflection over the type, which %A
        /// printing relies on, still finds them.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(SensorDataType))]
        [DebuggerNonUserCode]
        internal SensorDataType(int _tag)
        {
            // The constructor does no range check, so any int becomes the tag; the instances
            // exposed by the static properties use only 0 to 3.
            this._tag = _tag;
        }

        /// <summary>
        /// Represents boolean value (true/false).
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static SensorDataType BoolType
        {
            // The UnionCase index 0 must match the tag of the static instance this getter returns;
            // a mismatch would make F# reflection report the wrong case.
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
            [DebuggerNonUserCode]
            get { return SensorDataType._unique_BoolType; }
        }

        /// <summary>
        /// Returns true if this is a <c>BoolType</c> value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsBoolType => _tag == 0;

        /// <summary>
        /// Represents integer value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SensorDataType _unique_IntType = new SensorDataType(1);

        /// <summary>
        /// Represents integer value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static SensorDataType IntType
        {
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
            [DebuggerNonUserCode]
            get { return SensorDataType._unique_IntType; }
        }

        /// <summary>
        /// Returns true if this is a <c>IntType</c> value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsIntType => _tag == 1;

        /// <summary>
        /// Represents floating-point value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SensorDataType _unique_FloatType = new SensorDataType(2);

        /// <summary>
        /// Represents floating-point value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static SensorDataType FloatType
        {
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
            [DebuggerNonUserCode]
            get { return SensorDataType._unique_FloatType; }
        }

        /// <summary>
        /// Returns true if this is a <c>FloatType</c> value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsFloatType => _tag == 2;

        /// <summary>
        /// Represents string value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SensorDataType _unique_StringType = new SensorDataType(3);

        /// <summary>
        /// Represents string value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static SensorDataType StringType
        {
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
            [DebuggerNonUserCode]
            get { return SensorDataType._unique_StringType; }
        }

        /// <summary>
        /// Returns true if this is a <c>StringType</c> value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsStringType => _tag == 3;

        /// <summary>
        /// Raw case index, for example 2 for FloatType, handy for switching on a case; it is the
        /// same number that ordering and hashing use.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag => _tag;

        /// <summary>
        /// Target of the class's DebuggerDisplay attribute; the nq specifier there makes the
        /// debugger show the returned text without surrounding quotes.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Builds an F# format object for "%+0.8A", turns it into a function over
            // SensorDataType and applies it to this instance, so the debugger shows the same
            // structured form that %A printing gives.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<
                global::Peltemex.Core.SensorDataType,
                string>>(
                new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<
                    global::Peltemex.Core.SensorDataType,
                    string>,
                    global::Microsoft.FSharp.Core.Unit,
                    string,
                    string,
                    string>("%+0.8A")).Invoke(this);
        }

        /// <summary>Prints a string representation of this value using <b><c>sprintf "%+A"</c></b> format.</summary>
        public override string ToString()
        {
            // Same route as the debugger display but with "%+A"; for a case without fields this
            // yields its case name, such as IntType for tag 1.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<
                global::Peltemex.Core.SensorDataType,
                string>>(
                new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<
                    global::Peltemex.Core.SensorDataType,
                    string>,
                    global::Microsoft.FSharp.Core.Unit,
                    string,
                    string,
                    global::Peltemex.Core.SensorDataType>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by tag, with null below any instance. Example: IntType against StringType
        /// compares 1 with 3 and returns -1.
        /// </summary>
        public int CompareTo(global::Peltemex.Core.SensorDataType? obj)
        {
            if (this == null) { return obj == null ? 0 : -1; }
            if (obj == null) { return 1; }
            int tag1S = this._tag;
            int tag2S = obj._tag;
            if (tag1S == tag2S)
            {
                return 0;
            }
            // Only -1, 0 or 1 comes back, never the tag difference, so callers should test the
            // sign rather than a magnitude.
            return tag1S < tag2S ? -1 : 1;
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for an object of any other type; a null
            // argument passes the cast and reaches the null check, which returns 1.
            return CompareTo((global::Peltemex.Core.SensorDataType)obj);
        }

        /// <summary>
        /// Structural ordering as used by IStructuralComparable; comp is never consulted because
        /// the tags are plain ints compared directly.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            // The cast runs before the null checks, so an object of another type throws here
            // before any comparison is made.
            global::Peltemex.Core.SensorDataType y = (global::Peltemex.Core.SensorDataType)obj;
            if (this == null) { return obj == null ? 0 : -1; }
            if (obj == null) { return 1; }
            int tag1S = this._tag;
            int tag2S = y._tag;
            if (tag1S == tag2S)
            {
                return 0;
            }
            return tag1S < tag2S ? -1 : 1;
        }

        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            // The hash is the tag itself, so the four cases hash to 0, 1, 2 and 3 and never
            // collide with each other; comp is not used.
            return this == null ? 0 : this._tag;
        }

        public sealed override int GetHashCode()
        {
            // Routes through the structural overload with F# GenericEqualityComparer, so both hash
            // overloads always agree.
            return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Structural equality: two instances are equal exactly when their tags match, whatever
        /// comparer is passed.
        /// </summary>
        public bool Equals(global::Peltemex.Core.SensorDataType obj, global::System.Collections.IEqualityComparer comp)
        {
            if (this == null) { return obj == null; }
            if (obj == null) { return false; }
            int tag1 = this._tag;
            int tag2 = obj._tag;
            return tag1 == tag2;
        }

        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
            global::Peltemex.Core.SensorDataType y = obj as global::Peltemex.Core.SensorDataType;
            // The as cast yields null for null or an object of another type, so this returns false
            // instead of throwing, unlike CompareTo(object).
            return (!(y is null)) && this.Equals(y, comp);
        }

        /// <summary>
        /// Compares tags rather than references, so an instance built through the internal
        /// constructor with tag 1 still equals IntType.
        /// </summary>
        public bool Equals(global::Peltemex.Core.SensorDataType obj)
        {
            if (this == null) { return obj == null; }
            if (obj == null) { return false; }
            int tag1 = this._tag;
            int tag2 = obj._tag;
            return tag1 == tag2;
        }

        public sealed override bool Equals(object obj)
        {
            global::Peltemex.Core.SensorDataType y = obj as global::Peltemex.Core.SensorDataType;
            // Depends only on the tag, as GetHashCode does, which keeps equal values hashing alike
            // in dictionaries and sets.
            return (!(y is null)) && this.Equals(y);
        }
    }
    
    /// <summary>
    /// Represents maintenance action kind.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [Serializable]
    public sealed class MaintenanceActionKind : IEquatable<MaintenanceActionKind>, IComparable<MaintenanceActionKind>, IComparable, IStructuralEquatable, IStructuralComparable
    {
        /// <summary>
        /// Case index for this type, 0 to 6 for the seven actions defined here; it alone decides
        /// equality, hashing and sort position.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Represents raise alarm action.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly MaintenanceActionKind _unique_RaiseAlarm = new MaintenanceActionKind(0);

        /// <summary>
        /// Same trimming guard as on SensorDataType, keeping the members that reflection and %A
        /// printing inspect.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(MaintenanceActionKind))]
        [DebuggerNonUserCode]
        internal MaintenanceActionKind(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Represents raise alarm action.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static MaintenanceActionKind RaiseAlarm
        {
            // UnionCase index 0 must stay equal to the tag given to the RaiseAlarm instance, just
            // as each later getter's index matches its own instance.
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
            [DebuggerNonUserCode]
            get { return MaintenanceActionKind._unique_RaiseAlarm; }
        }

        /// <summary>
        /// Returns true if this is a <c>RaiseAlarm</c> value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsRaiseAlarm => _tag == 0;

        /// <summary>
        /// Represents create work order action.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly MaintenanceActionKind _unique_CreateWorkOrder = new MaintenanceActionKind(1);

        /// <summary>
        /// Represents create work order action.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static MaintenanceActionKind CreateWorkOrder
        {
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
            [DebuggerNonUserCode]
            get { return MaintenanceActionKind._unique_CreateWorkOrder; }
        }

        /// <summary>
        /// Returns true if this is a <c>CreateWorkOrder</c> value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsCreateWorkOrder => _tag == 1;

        /// <summary>
        /// Represents notify operator action.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly MaintenanceActionKind _unique_NotifyOperator = new MaintenanceActionKind(2);

        /// <summary>
        /// Represents notify operator action.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static MaintenanceActionKind NotifyOperator
        {
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
            [DebuggerNonUserCode]
            get { return MaintenanceActionKind._unique_NotifyOperator; }
        }

        /// <summary>
        /// Returns true if this is a <c>NotifyOperator</c> value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsNotifyOperator => _tag == 2;

        /// <summary>
        /// Represents request spare part action.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly MaintenanceActionKind _unique_RequestSparePart = new MaintenanceActionKind(3);

        /// <summary>
        /// Represents request spare part action.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static MaintenanceActionKind RequestSparePart
        {
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
            [DebuggerNonUserCode]
            get { return MaintenanceActionKind._unique_RequestSparePart; }
        }

        /// <summary>
        /// Returns true if this is a <c>RequestSparePart</c> value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsRequestSparePart => _tag == 3;

        /// <summary>
        /// Represents schedule replacement action.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly MaintenanceActionKind _unique_ScheduleReplacement = new MaintenanceActionKind(4);

        /// <summary>
        /// Represents schedule replacement action.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static MaintenanceActionKind ScheduleReplacement
        {
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
            [DebuggerNonUserCode]
            get { return MaintenanceActionKind._unique_ScheduleReplacement; }
        }

        /// <summary>
        /// Returns true if this is a <c>ScheduleReplacement</c> value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsScheduleReplacement => _tag == 4;

        /// <summary>
        /// Represents trigger diagnostics action.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly MaintenanceActionKind _unique_TriggerDiagnostics = new MaintenanceActionKind(5);

        /// <summary>
        /// Represents trigger diagnostics action.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static MaintenanceActionKind TriggerDiagnostics
        {
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
            [DebuggerNonUserCode]
            get { return MaintenanceActionKind._unique_TriggerDiagnostics; }
        }

        /// <summary>
        /// Returns true if this is a <c>TriggerDiagnostics</c> value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTriggerDiagnostics => _tag == 5;

        /// <summary>
        /// Represents escalate to AI action.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly MaintenanceActionKind _unique_EscalateToAi = new MaintenanceActionKind(6);

        /// <summary>
        /// Represents escalate to AI action.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static MaintenanceActionKind EscalateToAi
        {
            // EscalateToAi carries the highest tag, 6, so it sorts after every other action in an
            // ordered collection.
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
            [DebuggerNonUserCode]
            get { return MaintenanceActionKind._unique_EscalateToAi; }
        }

        /// <summary>
        /// Returns true if this is a <c>EscalateToAi</c> value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsEscalateToAi => _tag == 6;

        /// <summary>
        /// Raw case index, for example 4 for ScheduleReplacement; values run 0 to 6 in the order
        /// the static fields assign them.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag => _tag;

        /// <summary>
        /// Supplies the text for this class's DebuggerDisplay attribute, shown unquoted because of
        /// the nq specifier.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Formats this instance with "%+0.8A" through an F# format object invoked on this
            // value.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<
                global::Peltemex.Core.MaintenanceActionKind,
                string>>(
                new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<
                    global::Peltemex.Core.MaintenanceActionKind,
                    string>,
                    global::Microsoft.FSharp.Core.Unit,
                    string,
                    string,
                    string>("%+0.8A")).Invoke(this);
        }

        /// <summary>Prints a string representation of this value using <b><c>sprintf "%+A"</c></b> format.</summary>
        public override string ToString()
        {
            // Prints with "%+A", which for these field-free cases gives the case name, for example
            // NotifyOperator for tag 2.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<
                global::Peltemex.Core.MaintenanceActionKind,
                string>>(
                new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<
                    global::Peltemex.Core.MaintenanceActionKind,
                    string>,
                    global::Microsoft.FSharp.Core.Unit,
                    string,
                    string,
                    global::Peltemex.Core.MaintenanceActionKind>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Ordering follows the tag: RaiseAlarm against EscalateToAi compares 0 with 6 and returns
        /// -1, and comparing an action with itself returns 0.
        /// </summary>
        public int CompareTo(global::Peltemex.Core.MaintenanceActionKind? obj)
        {
            if (this == null) { return obj == null ? 0 : -1; }
            if (obj == null) { return 1; }
            int tag1S = this._tag;
            int tag2S = obj._tag;
            if (tag1S == tag2S)
            {
                return 0;
            }
            // Yields -1 or 1 only; equal tags have already returned 0 above.
            return tag1S < tag2S ? -1 : 1;
        }

        public int CompareTo(object obj)
        {
            // Any object that is not a MaintenanceActionKind throws InvalidCastException here;
            // null becomes a typed null and the call returns 1.
            return CompareTo((global::Peltemex.Core.MaintenanceActionKind)obj);
        }

        /// <summary>
        /// Structural ordering for IStructuralComparable; comp is ignored and the result matches
        /// the typed CompareTo.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            // Casting before the null checks means a wrong-typed argument throws before the tags
            // are read.
            global::Peltemex.Core.MaintenanceActionKind y = (global::Peltemex.Core.MaintenanceActionKind)obj;
            if (this == null) { return obj == null ? 0 : -1; }
            if (obj == null) { return 1; }
            int tag1S = this._tag;
            int tag2S = y._tag;
            if (tag1S == tag2S)
            {
                return 0;
            }
            return tag1S < tag2S ? -1 : 1;
        }

        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            // Hash equals the tag, so the seven actions hash to 0 through 6, for example 4 for
            // ScheduleReplacement.
            return this == null ? 0 : this._tag;
        }

        public sealed override int GetHashCode()
        {
            // Delegates to the structural overload so that both ways of hashing give the same
            // number.
            return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equal exactly when tags match; the comparer argument plays no part.
        /// </summary>
        public bool Equals(global::Peltemex.Core.MaintenanceActionKind obj, global::System.Collections.IEqualityComparer comp)
        {
            if (this == null) { return obj == null; }
            if (obj == null) { return false; }
            int tag1 = this._tag;
            int tag2 = obj._tag;
            return tag1 == tag2;
        }

        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
            global::Peltemex.Core.MaintenanceActionKind y = obj as global::Peltemex.Core.MaintenanceActionKind;
            // Returns false for null or for an object of another type, since the as cast gives
            // null and the and-test stops there.
            return (!(y is null)) && this.Equals(y, comp);
        }

        /// <summary>
        /// Tag equality, not reference identity, so a separately built instance with tag 3 equals
        /// RequestSparePart.
        /// </summary>
        public bool Equals(global::Peltemex.Core.MaintenanceActionKind obj)
        {
            if (this == null) { return obj == null; }
            if (obj == null) { return false; }
            int tag1 = this._tag;
            int tag2 = obj._tag;
            return tag1 == tag2;
        }

        public sealed override bool Equals(object obj)
        {
            global::Peltemex.Core.MaintenanceActionKind y = obj as global::Peltemex.Core.MaintenanceActionKind;
            // Kept consistent with GetHashCode because both read only the tag.
            return (!(y is null)) && this.Equals(y);
        }
    }
}
