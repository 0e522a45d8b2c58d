/*
 * Defines two mutable record types for I/O list data. CsIoBatchRow is keyed by two Guids plus
 * flow, device, API, address, symbol and data-type strings, and CsUnmatchedSignal carries similar
 * naming strings plus a failure reason. Both can be built with the full constructor, or with the
 * parameterless constructor followed by the property setters, and both print through F# %+A
 * formatting. Ordering, equality and hashing test the leading key fields inline and pass the
 * remaining work to SignalRowHelpers, except CsUnmatchedSignal equality, which checks all eight
 * strings itself. A change to which fields Equals reads needs a matching change on the hashing
 * side, so that equal rows keep equal hash codes.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Comparers;
using Microsoft.FSharp.Core;

namespace Peltemex.IOList;

/// <summary>
/// Record for one batch row. CLIMutable adds the parameterless constructor and the setters, so an
/// instance may hold null strings and Guid.Empty ids until every setter has run.
/// </summary>
[Serializable]
[CLIMutable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class CsIoBatchRow : IEquatable<CsIoBatchRow>, IStructuralEquatable, IComparable<CsIoBatchRow>, IComparable, IStructuralComparable
{
  /// <summary>
  /// The backing fields are internal and hidden from the debugger. The comparison and equality code
  /// reads them directly on both rows rather than going through the properties.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal Guid CallIdStore;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal Guid ApiCallIdStore;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal string FlowNameStore;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal string DeviceNameStore;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal string ApiNameStore;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal string InAddressStore;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal string InSymbolStore;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal string OutAddressStore;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal string OutSymbolStore;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal string OutDataTypeStore;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal string InDataTypeStore;

  /// <summary>
  /// The Field index fixes each property's position in the record, which F# reflection and %+A
  /// printing use as field order. Indices 0 to 10 follow the constructor's parameter order, so a
  /// new field belongs at the end of both.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Field, 0)]
  public Guid CallId
  {
    [DebuggerNonUserCode]
    get
    {
      return CallIdStore;
    }
    [DebuggerNonUserCode]
    set
    {
      CallIdStore = value;
    }
  }

  [CompilationMapping(SourceConstructFlags.Field, 1)]
  public Guid ApiCallId
  {
    [DebuggerNonUserCode]
    get
    {
      return ApiCallIdStore;
    }
    [DebuggerNonUserCode]
    set
    {
      ApiCallIdStore = value;
    }
  }

  [CompilationMapping(SourceConstructFlags.Field, 2)]
  public string FlowName
  {
    [DebuggerNonUserCode]
    get
    {
      return FlowNameStore;
    }
    [DebuggerNonUserCode]
    set
    {
      FlowNameStore = value;
    }
  }

  [CompilationMapping(SourceConstructFlags.Field, 3)]
  public string DeviceName
  {
    [DebuggerNonUserCode]
    get
    {
      return DeviceNameStore;
    }
    [DebuggerNonUserCode]
    set
    {
      DeviceNameStore = value;
    }
  }

  [CompilationMapping(SourceConstructFlags.Field, 4)]
  public string ApiName
  {
    [DebuggerNonUserCode]
    get
    {
      return ApiNameStore;
    }
    [DebuggerNonUserCode]
    set
    {
      ApiNameStore = value;
    }
  }

  [CompilationMapping(SourceConstructFlags.Field, 5)]
  public string InAddress
  {
    [DebuggerNonUserCode]
    get
    {
      return InAddressStore;
    }
    [DebuggerNonUserCode]
    set
    {
      InAddressStore = value;
    }
  }

  [CompilationMapping(SourceConstructFlags.Field, 6)]
  public string InSymbol
  {
    [DebuggerNonUserCode]
    get
    {
      return InSymbolStore;
    }
    [DebuggerNonUserCode]
    set
    {
      InSymbolStore = value;
    }
  }

  [CompilationMapping(SourceConstructFlags.Field, 7)]
  public string OutAddress
  {
    [DebuggerNonUserCode]
    get
    {
      return OutAddressStore;
    }
    [DebuggerNonUserCode]
    set
    {
      OutAddressStore = value;
    }
  }

  [CompilationMapping(SourceConstructFlags.Field, 8)]
  public string OutSymbol
  {
    [DebuggerNonUserCode]
    get
    {
      return OutSymbolStore;
    }
    [DebuggerNonUserCode]
    set
    {
      OutSymbolStore = value;
    }
  }

  [CompilationMapping(SourceConstructFlags.Field, 9)]
  public string OutDataType
  {
    [DebuggerNonUserCode]
    get
    {
      return OutDataTypeStore;
    }
    [DebuggerNonUserCode]
    set
    {
      OutDataTypeStore = value;
    }
  }

  [CompilationMapping(SourceConstructFlags.Field, 10)]
  public string InDataType
  {
    [DebuggerNonUserCode]
    get
    {
      return InDataTypeStore;
    }
    [DebuggerNonUserCode]
    set
    {
      InDataTypeStore = value;
    }
  }

  /// <summary>
  /// DynamicDependency keeps every field and property of this type when the assembly is trimmed,
  /// because reflection-based printing and serializers reach them only by reflection. No argument
  /// is checked, so nulls are stored as given.
  /// </summary>
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CsIoBatchRow))]
  public CsIoBatchRow(Guid callId, Guid apiCallId, string flowName, string deviceName, string apiName, string inAddress, string inSymbol, string outAddress, string outSymbol, string outDataType, string inDataType)
  {
    CallIdStore = callId;
    ApiCallIdStore = apiCallId;
    FlowNameStore = flowName;
    DeviceNameStore = deviceName;
    ApiNameStore = apiName;
    InAddressStore = inAddress;
    InSymbolStore = inSymbol;
    OutAddressStore = outAddress;
    OutSymbolStore = outSymbol;
    OutDataTypeStore = outDataType;
    InDataTypeStore = inDataType;
  }

  /// <summary>
  /// Leaves both ids as Guid.Empty and every string null until the setters fill them.
  /// </summary>
  public CsIoBatchRow()
  {
  }

  public override string ToString()
  {
    // %+A prints the record with one name = value pair per field, in Field index order.
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CsIoBatchRow, string>>(
          new PrintfFormat<FSharpFunc<CsIoBatchRow, string>, Unit, string, string, CsIoBatchRow>("%+A")).Invoke(this);
  }

  /// <summary>
  /// Orders by CallId first, then ApiCallId, using F#'s generic comparer, and leaves the rest of
  /// the order to CompareRowHeadKeys.
  /// </summary>
  public int CompareTo(CsIoBatchRow obj)
  {
    if (this == null)
    {
      if (obj != null)
      {
        return -1;
      }

      return 0;
    }
    else
    {
      // A null argument sorts before this row, so null entries come first in an ascending sort.
      if ((object?) obj == null)
      {
        return 1;
      }

      // Example: when the CallIds differ, that result alone decides the order, whatever the
      // strings hold.
      int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, CallIdStore, obj.CallIdStore);
      if (num < 0)
      {
        return num;
      }

      if (num > 0)
      {
        return num;
      }

      // Only a negative ApiCallId result returns here. A zero or positive result is passed to the
      // helper as num2 along with both rows, and the helper's value becomes the answer.
      int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, ApiCallIdStore, obj.ApiCallIdStore);
      if (num2 < 0)
      {
        return num2;
      }

      return SignalRowHelpers.CompareRowHeadKeys(this, obj, num2, null);
    }
  }

  /// <summary>
  /// The cast throws InvalidCastException for an object of another type. A null argument casts to
  /// null and yields 1.
  /// </summary>
  public int CompareTo(object obj)
  {
    return CompareTo((CsIoBatchRow) obj);
  }

  /// <summary>
  /// Follows the same order as CompareTo(CsIoBatchRow), but the Guid comparisons use the supplied
  /// comparer and the tail goes to CompareRowHeadKeysDirect.
  /// </summary>
  public int CompareTo(object obj, IComparer comp)
  {
    // The cast throws for a foreign type, just as the non-generic CompareTo does.
    CsIoBatchRow csIoBatchRow = (CsIoBatchRow) obj;
    if (this == null)
    {
      if (csIoBatchRow != null)
      {
        return -1;
      }

      return 0;
    }
    else
    {
      if (csIoBatchRow == null)
      {
        return 1;
      }

      int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, CallIdStore, csIoBatchRow.CallIdStore);
      if (num < 0)
      {
        return num;
      }

      if (num > 0)
      {
        return num;
      }

      int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ApiCallIdStore, csIoBatchRow.ApiCallIdStore);
      if (num2 < 0)
      {
        return num2;
      }

      return SignalRowHelpers.CompareRowHeadKeysDirect(this, csIoBatchRow, num2, null);
    }
  }

  /// <summary>
  /// Passes comp and this row to GetRowHashCode, which decides which fields feed the hash.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp)
  {
    if (this != null)
    {
      return SignalRowHelpers.GetRowHashCode(comp, this, null);
    }

    return 0;
  }

  /// <summary>
  /// Uses F#'s generic equality comparer, so the plain hash agrees with structural hashing under
  /// the default comparer.
  /// </summary>
  public sealed override int GetHashCode()
  {
    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
  }

  /// <summary>
  /// Two rows are equal only if CallId and ApiCallId match under comp and RowKeysEqual accepts the
  /// pair. The first Guid mismatch returns false without calling the helper.
  /// </summary>
  public bool Equals(CsIoBatchRow obj, IEqualityComparer comp)
  {
    if (this == null)
    {
      return (object?) obj == null;
    }

    if (obj == null)
    {
      return false;
    }

    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, CallIdStore, obj.CallIdStore))
    {
      if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ApiCallIdStore, obj.ApiCallIdStore))
      {
        return SignalRowHelpers.RowKeysEqual(this, obj, null);
      }

      return false;
    }

    return false;
  }

  /// <summary>
  /// Unlike CompareTo(object), an argument that is null or of another type gives false instead of
  /// throwing.
  /// </summary>
  public bool Equals(object obj, IEqualityComparer comp)
  {
    if (!(obj is CsIoBatchRow csIoBatchRow))
    {
      return false;
    }

    return Equals(csIoBatchRow, comp);
  }

  /// <summary>
  /// This overload checks only CallId inline, using F#'s ER equality, and leaves every other field
  /// to RowKeysEqualWithId.
  /// </summary>
  public bool Equals(CsIoBatchRow obj)
  {
    if (this == null)
    {
      return (object?) obj == null;
    }

    if (obj == null)
    {
      return false;
    }

    if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(CallIdStore, obj.CallIdStore))
    {
      return false;
    }

    return SignalRowHelpers.RowKeysEqualWithId(this, obj, null);
  }

  /// <summary>
  /// The as cast yields null for a foreign type or a null argument, and either case gives false.
  /// </summary>
  public sealed override bool Equals(object obj)
  {
    CsIoBatchRow csIoBatchRow = obj as CsIoBatchRow;
    if (csIoBatchRow != null)
    {
      return Equals(csIoBatchRow);
    }

    return false;
  }
}

/// <summary>
/// Record for a signal that could not be matched. It holds the flow, device and API names, the
/// output and input symbol and address strings, and a FailureReason text. Like CsIoBatchRow it is
/// CLIMutable, so any of its strings may be null.
/// </summary>
[Serializable]
[CLIMutable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class CsUnmatchedSignal : IEquatable<CsUnmatchedSignal>, IStructuralEquatable, IComparable<CsUnmatchedSignal>, IComparable, IStructuralComparable
{
  /// <summary>
  /// These internal backing fields are read directly by the comparison and equality code below.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal string FlowNameStore;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal string DeviceNameStore;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal string ApiNameStore;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal string OutSymbolStore;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal string OutAddressStore;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal string InSymbolStore;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal string InAddressStore;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal string FailureReasonStore;

  /// <summary>
  /// Field indices 0 to 7 follow the constructor's parameter order. Here the output symbol and
  /// address come before the input pair, the reverse of CsIoBatchRow.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Field, 0)]
  public string FlowName
  {
    [DebuggerNonUserCode]
    get
    {
      return FlowNameStore;
    }
    [DebuggerNonUserCode]
    set
    {
      FlowNameStore = value;
    }
  }

  [CompilationMapping(SourceConstructFlags.Field, 1)]
  public string DeviceName
  {
    [DebuggerNonUserCode]
    get
    {
      return DeviceNameStore;
    }
    [DebuggerNonUserCode]
    set
    {
      DeviceNameStore = value;
    }
  }

  [CompilationMapping(SourceConstructFlags.Field, 2)]
  public string ApiName
  {
    [DebuggerNonUserCode]
    get
    {
      return ApiNameStore;
    }
    [DebuggerNonUserCode]
    set
    {
      ApiNameStore = value;
    }
  }

  [CompilationMapping(SourceConstructFlags.Field, 3)]
  public string OutSymbol
  {
    [DebuggerNonUserCode]
    get
    {
      return OutSymbolStore;
    }
    [DebuggerNonUserCode]
    set
    {
      OutSymbolStore = value;
    }
  }

  [CompilationMapping(SourceConstructFlags.Field, 4)]
  public string OutAddress
  {
    [DebuggerNonUserCode]
    get
    {
      return OutAddressStore;
    }
    [DebuggerNonUserCode]
    set
    {
      OutAddressStore = value;
    }
  }

  [CompilationMapping(SourceConstructFlags.Field, 5)]
  public string InSymbol
  {
    [DebuggerNonUserCode]
    get
    {
      return InSymbolStore;
    }
    [DebuggerNonUserCode]
    set
    {
      InSymbolStore = value;
    }
  }

  [CompilationMapping(SourceConstructFlags.Field, 6)]
  public string InAddress
  {
    [DebuggerNonUserCode]
    get
    {
      return InAddressStore;
    }
    [DebuggerNonUserCode]
    set
    {
      InAddressStore = value;
    }
  }

  [CompilationMapping(SourceConstructFlags.Field, 7)]
  public string FailureReason
  {
    [DebuggerNonUserCode]
    get
    {
      return FailureReasonStore;
    }
    [DebuggerNonUserCode]
    set
    {
      FailureReasonStore = value;
    }
  }

  /// <summary>
  /// Stores each argument unchecked, in the same order as the Field indices.
  /// </summary>
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CsUnmatchedSignal))]
  public CsUnmatchedSignal(string flowName, string deviceName, string apiName, string outSymbol, string outAddress, string inSymbol, string inAddress, string failureReason)
  {
    FlowNameStore = flowName;
    DeviceNameStore = deviceName;
    ApiNameStore = apiName;
    OutSymbolStore = outSymbol;
    OutAddressStore = outAddress;
    InSymbolStore = inSymbol;
    InAddressStore = inAddress;
    FailureReasonStore = failureReason;
  }

  /// <summary>
  /// Leaves all eight strings null until the setters run.
  /// </summary>
  public CsUnmatchedSignal()
  {
  }

  public override string ToString()
  {
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CsUnmatchedSignal, string>>(
          new PrintfFormat<FSharpFunc<CsUnmatchedSignal, string>, Unit, string, string, CsUnmatchedSignal>("%+A")).Invoke(this);
  }

  /// <summary>
  /// Sorts by FlowName, then DeviceName, then ApiName using ordinal comparison. CompareSignalKeys
  /// orders the rest only once all three tie.
  /// </summary>
  public int CompareTo(CsUnmatchedSignal obj)
  {
    if (this == null)
    {
      if (obj != null)
      {
        return -1;
      }

      return 0;
    }
    else
    {
      // A null argument sorts before this signal.
      if ((object?) obj == null)
      {
        return 1;
      }

      // Ordinal comparison works on character codes, so "Pump" sorts before "pump" because 'P'
      // (0x50) is below 'p' (0x70), and a null string sorts before any non-null one. The result
      // can be any negative or positive number, not just -1 or 1.
      int num = string.CompareOrdinal(FlowNameStore, obj.FlowNameStore);
      if (num < 0)
      {
        return num;
      }

      if (num > 0)
      {
        return num;
      }

      int num2 = string.CompareOrdinal(DeviceNameStore, obj.DeviceNameStore);
      if (num2 < 0)
      {
        return num2;
      }

      if (num2 > 0)
      {
        return num2;
      }

      int num3 = string.CompareOrdinal(ApiNameStore, obj.ApiNameStore);
      if (num3 < 0)
      {
        return num3;
      }

      if (num3 > 0)
      {
        return num3;
      }

      return SignalRowHelpers.CompareSignalKeys(this, obj, null);
    }
  }

  public int CompareTo(object obj)
  {
    return CompareTo((CsUnmatchedSignal) obj);
  }

  /// <summary>
  /// Runs the same string chain as CompareTo(CsUnmatchedSignal). The supplied comp is not used for
  /// the three strings, and the tail goes to CompareSignalKeysDirect.
  /// </summary>
  public int CompareTo(object obj, IComparer comp)
  {
    // The cast throws for an object of another type; null yields 1 below.
    CsUnmatchedSignal csUnmatchedSignal = (CsUnmatchedSignal) obj;
    if (this == null)
    {
      if (csUnmatchedSignal != null)
      {
        return -1;
      }

      return 0;
    }
    else
    {
      if (csUnmatchedSignal == null)
      {
        return 1;
      }

      int num = string.CompareOrdinal(FlowNameStore, csUnmatchedSignal.FlowNameStore);
      if (num < 0)
      {
        return num;
      }

      if (num > 0)
      {
        return num;
      }

      int num2 = string.CompareOrdinal(DeviceNameStore, csUnmatchedSignal.DeviceNameStore);
      if (num2 < 0)
      {
        return num2;
      }

      if (num2 > 0)
      {
        return num2;
      }

      int num3 = string.CompareOrdinal(ApiNameStore, csUnmatchedSignal.ApiNameStore);
      if (num3 < 0)
      {
        return num3;
      }

      if (num3 > 0)
      {
        return num3;
      }

      return SignalRowHelpers.CompareSignalKeysDirect(this, csUnmatchedSignal, null);
    }
  }

  /// <summary>
  /// GetSignalHashCode receives only this row and not comp, so every comparer gets the same hash.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp)
  {
    if (this != null)
    {
      return SignalRowHelpers.GetSignalHashCode(this, null);
    }

    return 0;
  }

  public sealed override int GetHashCode()
  {
    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
  }

  /// <summary>
  /// Compares all eight strings ordinally in Field order and returns false at the first difference.
  /// Two null strings count as equal, and comp is not consulted.
  /// </summary>
  public bool Equals(CsUnmatchedSignal obj, IEqualityComparer comp)
  {
    if (this == null)
    {
      return (object?) obj == null;
    }

    if (obj == null)
    {
      return false;
    }

    if (!string.Equals(FlowNameStore, obj.FlowNameStore))
    {
      return false;
    }

    if (!string.Equals(DeviceNameStore, obj.DeviceNameStore))
    {
      return false;
    }

    if (!string.Equals(ApiNameStore, obj.ApiNameStore))
    {
      return false;
    }

    if (!string.Equals(OutSymbolStore, obj.OutSymbolStore))
    {
      return false;
    }

    if (!string.Equals(OutAddressStore, obj.OutAddressStore))
    {
      return false;
    }

    if (!string.Equals(InSymbolStore, obj.InSymbolStore))
    {
      return false;
    }

    if (!string.Equals(InAddressStore, obj.InAddressStore))
    {
      return false;
    }

    if (!string.Equals(FailureReasonStore, obj.FailureReasonStore))
    {
      return false;
    }

    return true;
  }

  /// <summary>
  /// An argument that is null or of another type returns false rather than throwing.
  /// </summary>
  public bool Equals(object obj, IEqualityComparer comp)
  {
    if (!(obj is CsUnmatchedSignal csUnmatchedSignal))
    {
      return false;
    }

    return Equals(csUnmatchedSignal, comp);
  }

  /// <summary>
  /// Makes the same eight checks as the comparer overload. For example, two signals that differ
  /// only in FailureReason are unequal, while the order CompareTo gives them depends on
  /// CompareSignalKeys.
  /// </summary>
  public bool Equals(CsUnmatchedSignal obj)
  {
    if (this == null)
    {
      return (object?) obj == null;
    }

    if (obj == null)
    {
      return false;
    }

    if (!string.Equals(FlowNameStore, obj.FlowNameStore))
    {
      return false;
    }

    if (!string.Equals(DeviceNameStore, obj.DeviceNameStore))
    {
      return false;
    }

    if (!string.Equals(ApiNameStore, obj.ApiNameStore))
    {
      return false;
    }

    if (!string.Equals(OutSymbolStore, obj.OutSymbolStore))
    {
      return false;
    }

    if (!string.Equals(OutAddressStore, obj.OutAddressStore))
    {
      return false;
    }

    if (!string.Equals(InSymbolStore, obj.InSymbolStore))
    {
      return false;
    }

    if (!string.Equals(InAddressStore, obj.InAddressStore))
    {
      return false;
    }

    if (!string.Equals(FailureReasonStore, obj.FailureReasonStore))
    {
      return false;
    }

    return true;
  }

  /// <summary>
  /// The as cast turns a foreign type or null into false before any field is read.
  /// </summary>
  public sealed override bool Equals(object obj)
  {
    CsUnmatchedSignal csUnmatchedSignal = obj as CsUnmatchedSignal;
    if (csUnmatchedSignal != null)
    {
      return Equals(csUnmatchedSignal);
    }

    return false;
  }
}
