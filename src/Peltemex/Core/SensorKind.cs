/*
 * Represents a sensor category as one of twelve cases with no data, each held as a single shared
 * instance that carries only an integer tag. Callers get cases through the static properties, test
 * them with the Is properties or Tag, and compare or hash them by that tag. Equality, ordering and
 * hashing all use only the tag, so two instances with the same tag behave as the same case. Text
 * output for ToString and the debugger is produced by FSharp.Core's structured printf formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    /// <summary>
    /// A sealed reference type whose cases are told apart by the integer in _tag. Ordering follows
    /// case order, so Vibration sorts first and UserDefined last.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class SensorKind : IEquatable<SensorKind>, IStructuralEquatable, IComparable<SensorKind>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Case number from 0 to 11. It is set once by the constructor and is the only state that
        /// equality, hashing and ordering read.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Named tag values for use in switches over Tag. Each value must match the number passed
        /// to the constructor for the shared instance of the same case, and the literal tested by
        /// the matching Is property.
        /// </summary>
        public static class Tags
        {
            public const int Vibration = 0;
            public const int Temperature = 1;
            public const int Current = 2;
            public const int Voltage = 3;
            public const int Pressure = 4;
            public const int FlowRate = 5;
            public const int Speed = 6;
            public const int Torque = 7;
            public const int Counter = 8;
            public const int RunTime = 9;
            public const int ErrorTagRef = 10;
            public const int UserDefined = 11;
        }

        /// <summary>
        /// Returns the one shared instance made at type initialisation, so repeated reads give the
        /// same reference.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static SensorKind Vibration => _unique_Vibration;

        /// <summary>
        /// Tests the numeric tag, not the reference, so it holds for any instance whose tag is 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsVibration => Tag == 0;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static SensorKind Temperature => _unique_Temperature;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTemperature => Tag == 1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static SensorKind Current => _unique_Current;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsCurrent => Tag == 2;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static SensorKind Voltage => _unique_Voltage;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsVoltage => Tag == 3;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static SensorKind Pressure => _unique_Pressure;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsPressure => Tag == 4;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        public static SensorKind FlowRate => _unique_FlowRate;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsFlowRate => Tag == 5;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
        public static SensorKind Speed => _unique_Speed;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsSpeed => Tag == 6;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
        public static SensorKind Torque => _unique_Torque;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTorque => Tag == 7;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
        public static SensorKind Counter => _unique_Counter;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsCounter => Tag == 8;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
        public static SensorKind RunTime => _unique_RunTime;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsRunTime => Tag == 9;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
        public static SensorKind ErrorTagRef => _unique_ErrorTagRef;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsErrorTagRef => Tag == 10;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
        public static SensorKind UserDefined => _unique_UserDefined;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsUserDefined => Tag == 11;

        /// <summary>
        /// Public read-only view of _tag that the Is properties use.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag => _tag;

        /// <summary>
        /// Backs the DebuggerDisplay attribute on the class, so the debugger shows the formatted
        /// case instead of the type name.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SensorKind, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        /// <summary>
        /// Formats through FSharp.Core's "%+A" structured printing, which prints the case name,
        /// such as "Temperature" for tag 1.
        /// </summary>
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SensorKind, string>, Unit, string, string, SensorKind>("%+A")).Invoke(this);

        /// <summary>
        /// Orders by subtracting tags, so only the sign counts. For example, Vibration (0) against
        /// Torque (7) gives -7, and any non-null case against null gives 1.
        /// </summary>
        public int CompareTo(SensorKind obj)
        {
            return !ReferenceEquals(this, null) ? !ReferenceEquals(obj, null) ? this._tag - obj._tag : 1 : ReferenceEquals(obj, null) ? 0 : -1;
        }

        /// <summary>
        /// The cast throws InvalidCastException when obj is not a SensorKind or derived from it,
        /// and a null obj reaches the null branch of the typed overload.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((SensorKind)obj);

        /// <summary>
        /// Structural comparison used by FSharp.Core and IStructuralComparable. The comparer
        /// argument is never consulted, because a tag has nothing nested to compare.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            SensorKind obj1 = (SensorKind)obj;
            // Because SensorKind does not overload !=, these checks compare references. The result
            // matches the typed CompareTo: the tag difference, or 1 when obj1 is null.
            return !ReferenceEquals(this, null) ? obj1 != null ? this._tag - obj1._tag : 1 : obj1 == null ? 0 : -1;
        }

        /// <summary>
        /// The hash is the tag itself, so Current hashes to 2. Equal tags give equal hashes, as
        /// Equals requires.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) => !ReferenceEquals(this, null) ? this._tag : 0;

        /// <summary>
        /// Sealed so a derived type cannot break agreement with the sealed Equals override.
        /// </summary>
        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Structural equality. The comparer is unused because only the tag is compared.
        /// </summary>
        public bool Equals(SensorKind obj, IEqualityComparer comp)
        {
            // A reference match answers at once, which covers the usual case of comparing the
            // shared instances.
            if (ReferenceEquals(this, obj))
                return true;
            // Otherwise equal only when both are non-null and have the same tag. A null argument
            // gives false.
            return !ReferenceEquals(this, null) ? !ReferenceEquals(obj, null) && this._tag == obj._tag : ReferenceEquals(obj, null);
        }

        /// <summary>
        /// The as cast turns any object that is not a SensorKind into null, which then yields false
        /// instead of throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) => this.Equals(obj as SensorKind, comp);

        /// <summary>
        /// Typed equality behind IEquatable&lt;SensorKind&gt;, with the same rules as the
        /// structural overload.
        /// </summary>
        public bool Equals(SensorKind obj)
        {
            if (ReferenceEquals(this, obj))
                return true;
            return !ReferenceEquals(this, null) ? !ReferenceEquals(obj, null) && this._tag == obj._tag : ReferenceEquals(obj, null);
        }

        /// <summary>
        /// Routes object equality to the typed overload, so collections and boxed values use tag
        /// equality.
        /// </summary>
        public sealed override bool Equals(object obj) => this.Equals(obj as SensorKind);

        /// <summary>
        /// The DynamicDependency attribute keeps this type's fields, properties and nested types
        /// when trimming. Reflection-based printing such as %A reads them at run time.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SensorKind))]
        [DebuggerNonUserCode]
        internal SensorKind(int tag) => this._tag = tag;

        /// <summary>
        /// Shared instances are created in declaration order during type initialisation. Each tag
        /// passed here must equal the matching Tags constant.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SensorKind _unique_Vibration = new SensorKind(0);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SensorKind _unique_Temperature = new SensorKind(1);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SensorKind _unique_Current = new SensorKind(2);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SensorKind _unique_Voltage = new SensorKind(3);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SensorKind _unique_Pressure = new SensorKind(4);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SensorKind _unique_FlowRate = new SensorKind(5);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SensorKind _unique_Speed = new SensorKind(6);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SensorKind _unique_Torque = new SensorKind(7);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SensorKind _unique_Counter = new SensorKind(8);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SensorKind _unique_RunTime = new SensorKind(9);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SensorKind _unique_ErrorTagRef = new SensorKind(10);

        /// <summary>
        /// The last case, tag 11. A new case would need a new tag, a new Tags constant, a property,
        /// an Is test and a shared instance, all kept in the same numbering.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SensorKind _unique_UserDefined = new SensorKind(11);
    }
}
