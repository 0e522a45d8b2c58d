/*
 * Defines five device states as a union-shaped class. Each state is one shared instance exposed
 * through a static property, and its integer tag (0 to 4) is the only data. Every Is* test,
 * equality check, ordering and hash reads only that tag. Because equality compares tags rather
 * than references, any two instances with the same tag are equal. Ordering follows declaration
 * order: Idle, Running, Error, Maintenance, Stopped.
 */
using System;
using Microsoft.FSharp.Core;

namespace Peltemex.Core {
  /// <summary>
  /// The SumType mapping marks the class as an F# union for FSharp.Core reflection. The %A printing
  /// in ToString and the debugger display relies on this to show case names.
  /// </summary>
  [Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
  public sealed class DeviceState : global::System.IEquatable<DeviceState>, global::System.Collections.IStructuralEquatable, global::System.IComparable<DeviceState>, global::System.IComparable, global::System.Collections.IStructuralComparable {
    /// <summary>
    /// DynamicDependency tells the .NET trimmer to keep the type's fields, properties and nested
    /// types along with this constructor. The constructor stores the tag without a range check, so
    /// only tags 0 to 4 match an Is* property.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Peltemex.Core.DeviceState))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal DeviceState(int _tag) {
      this._tag = _tag;
    }

    /// <summary>
    /// The case number is readonly, so an instance never changes state. Moving to another state
    /// means taking another shared instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// This is the shared instance for tag 0. Values taken from the static properties are these
    /// instances, so reference comparison also holds between them.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Peltemex.Core.DeviceState _unique_DeviceIdle = new global::Peltemex.Core.DeviceState(0);

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Peltemex.Core.DeviceState DeviceIdle {
      // The UnionCase index must match the tag of the instance returned, here 0, so that F#
      // reflection and Tag agree on the case.
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      get { return global::Peltemex.Core.DeviceState._unique_DeviceIdle; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsDeviceIdle {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get { return (_tag == 0); }
    }

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Peltemex.Core.DeviceState _unique_DeviceRunning = new global::Peltemex.Core.DeviceState(1);

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Peltemex.Core.DeviceState DeviceRunning {
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      get { return global::Peltemex.Core.DeviceState._unique_DeviceRunning; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsDeviceRunning {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get { return (_tag == 1); }
    }

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Peltemex.Core.DeviceState _unique_DeviceError = new global::Peltemex.Core.DeviceState(2);

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Peltemex.Core.DeviceState DeviceError {
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      get { return global::Peltemex.Core.DeviceState._unique_DeviceError; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsDeviceError {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get { return (_tag == 2); }
    }

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Peltemex.Core.DeviceState _unique_DeviceMaintenance = new global::Peltemex.Core.DeviceState(3);

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Peltemex.Core.DeviceState DeviceMaintenance {
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      get { return global::Peltemex.Core.DeviceState._unique_DeviceMaintenance; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsDeviceMaintenance {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get { return (_tag == 3); }
    }

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Peltemex.Core.DeviceState _unique_DeviceStopped = new global::Peltemex.Core.DeviceState(4);

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Peltemex.Core.DeviceState DeviceStopped {
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      get { return global::Peltemex.Core.DeviceState._unique_DeviceStopped; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsDeviceStopped {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get { return (_tag == 4); }
    }

    /// <summary>
    /// Tag is the case number in declaration order: Idle 0, Running 1, Error 2, Maintenance 3,
    /// Stopped 4. A switch on it covers every case.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public int Tag {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get { return _tag; }
    }

    /// <summary>
    /// Backs the DebuggerDisplay attribute using the same structured %A printer as ToString. The nq
    /// specifier shows the result without quotes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal object __DebugDisplay() {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.DeviceState,string>,global::Microsoft.FSharp.Core.Unit,string,string,string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// FSharp.Core's %A printer prints a field-less union case as its name, for example
    /// DeviceRunning. Renaming a case therefore changes this text.
    /// </summary>
    public override string ToString() {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.DeviceState,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::Peltemex.Core.DeviceState>("%+A")).Invoke(this);
    }

    /// <summary>
    /// The result is the tag difference, not just -1, 0 or 1. DeviceError (2) against DeviceIdle
    /// (0) gives 2, and DeviceIdle against DeviceStopped (4) gives -4, so test only the sign. A
    /// null argument yields 1.
    /// </summary>
    public int CompareTo(global::Peltemex.Core.DeviceState obj) {
      return (this == null) ? ((obj == null) ? 0 : (-1)) : ((obj == null) ? 1 : ((_tag == obj._tag) ? 0 : (_tag - obj._tag)));
    }

    /// <summary>
    /// The direct cast throws InvalidCastException for other types. Null passes the cast and yields
    /// 1 from the typed overload.
    /// </summary>
    public int CompareTo(object obj) {
      DeviceState obj2 = (DeviceState)obj;
      return CompareTo(obj2);
    }

    /// <summary>
    /// The comparer is not consulted, so the result is the same tag difference as the typed
    /// overload.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp) {
      DeviceState obj2 = (DeviceState)obj;
      return (this == null) ? ((obj == null) ? 0 : (-1)) : ((obj2 == null) ? 1 : ((_tag == obj2._tag) ? 0 : (_tag - obj2._tag)));
    }

    /// <summary>
    /// The hash is the tag itself, so equal states always hash alike. The comparer argument is
    /// ignored.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
      return (this == null) ? 0 : _tag;
    }

    public sealed override int GetHashCode() {
      return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(DeviceState obj, global::System.Collections.IEqualityComparer comp) {
      return this == null ? obj == null : obj != null && _tag == obj._tag;
    }

    /// <summary>
    /// A null or non-DeviceState argument yields false instead of throwing, unlike the object
    /// CompareTo overloads.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
      DeviceState obj2 = obj as DeviceState;
      return obj2 != null && Equals(obj2, comp);
    }

    public bool Equals(global::Peltemex.Core.DeviceState obj) {
      return (this == null) ? (obj == null) : (obj != null && _tag == obj._tag);
    }

    /// <summary>
    /// Agrees with the typed Equals and with the tag-based hash, so states work as dictionary keys
    /// and set members.
    /// </summary>
    public sealed override bool Equals(object obj) {
      DeviceState obj2 = obj as DeviceState;
      return obj2 != null && Equals(obj2);
    }
  }
}
