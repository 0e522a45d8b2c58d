/*
 * Holds four maintenance data shapes: a mutable class timing one actuator run, an immutable sample
 * struct with field-by-field ordering, equality and hashing, and two mutable classes for failure
 * reports and part replacements that both derive from SpecBase of their own type. The sample
 * struct compares its fields in declaration order (record id, sensor, device, timestamp, value,
 * quality) and stops at the first difference, while its hash folds the same fields in reverse
 * order. The classes keep no shared state and do no checks: values go in through setters and come
 * back out unchanged. A replacement names the failure it resolves only by a string id.
 */
using System;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
  /// <summary>
  /// Mutable run timing with a plain getter and setter per field. DurationMs is stored on its own
  /// and is not computed from StartedAt and EndedAt, so whoever fills the record must keep the
  /// three values consistent.
  /// </summary>
  [global::System.Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class ActuatorRunRecord
  {
    /// <summary>
    /// The backing fields are internal, so other code in this assembly can read or write them
    /// without going through the properties. The properties add no validation either way.
    /// </summary>
    internal System.Guid _recordId;

    internal string _deviceId;

    internal string _sensorId;

    internal string _equipmentId;

    internal System.DateTime _startedAt;

    internal System.DateTime _endedAt;

    /// <summary>
    /// This is an independent value. For example, a run from 10:00:00.000 to 10:00:01.250 reads
    /// 1250 here only if the writer sets it so.
    /// </summary>
    internal double _durationMs;

    internal string _result;

    /// <summary>
    /// Nothing here enforces uniqueness or ordering of this number across records.
    /// </summary>
    internal long _sequenceNumber;

    public System.Guid RecordId
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _recordId;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _recordId = value;
      }
    }

    public string DeviceId
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _deviceId;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _deviceId = value;
      }
    }

    public string SensorId
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _sensorId;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _sensorId = value;
      }
    }

    public string EquipmentId
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _equipmentId;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _equipmentId = value;
      }
    }

    public System.DateTime StartedAt
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _startedAt;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _startedAt = value;
      }
    }

    public System.DateTime EndedAt
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _endedAt;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _endedAt = value;
      }
    }

    public double DurationMs
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _durationMs;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _durationMs = value;
      }
    }

    public string Result
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _result;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _result = value;
      }
    }

    public long SequenceNumber
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _sequenceNumber;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _sequenceNumber = value;
      }
    }
  }

  /// <summary>
  /// Immutable value type: the fields are written only by the constructor, and the properties are
  /// getter-only. default(AnalogSampleRecord) bypasses the constructor, so it has null strings and
  /// a zero value. Ordering and equality cover all six fields, so two samples that differ only in
  /// Quality are distinct.
  /// </summary>
  [global::System.Serializable]
  [global::Microsoft.FSharp.Core.StructAttribute]
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public struct AnalogSampleRecord : global::System.IEquatable<AnalogSampleRecord>, global::System.Collections.IStructuralEquatable, global::System.IComparable<AnalogSampleRecord>, global::System.IComparable, global::System.Collections.IStructuralComparable
  {
    /// <summary>
    /// These attributes hide the raw fields from the debugger display so that only the properties
    /// appear. They have no effect at run time.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.Guid _recordId;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string _sensorId;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string _deviceId;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.DateTime _timestamp;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal double _value;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string _quality;

    /// <summary>
    /// The FSharp.Core mapping attributes number the fields 0 to 5. This numbering matches the
    /// constructor's argument order, and FSharp.Core reflection uses it to list record fields.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public readonly global::System.Guid RecordId
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _recordId;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public readonly string SensorId
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _sensorId;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public readonly string DeviceId
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _deviceId;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
    public readonly global::System.DateTime Timestamp
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _timestamp;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
    public readonly double Value
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _value;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
    public readonly string Quality
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _quality;
      }
    }

    /// <summary>
    /// DynamicDependency keeps all fields and properties from being trimmed. ToString's structured
    /// printer reaches them by reflection.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Peltemex.Core.AnalogSampleRecord))]
    public AnalogSampleRecord(global::System.Guid recordId, string sensorId, string deviceId, global::System.DateTime timestamp, double value, string quality)
    {
      // The arguments are stored as given, with no null, NaN or range checks. Null strings and NaN
      // values are therefore possible and are handled by the comparison and equality code below.
      _recordId = recordId;
      _sensorId = sensorId;
      _deviceId = deviceId;
      _timestamp = timestamp;
      _value = value;
      _quality = quality;
    }

    /// <summary>
    /// FSharp.Core's structured %+A formatter renders every field by reflection. The output is
    /// meant for display and logging, not for parsing back.
    /// </summary>
    public override string ToString()
    {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.AnalogSampleRecord, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.AnalogSampleRecord, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Peltemex.Core.AnalogSampleRecord>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Lexicographic order: each field is compared only when all earlier fields tie. Strings use
    /// ordinal comparison, and a null string sorts before any non-null one. Example: two samples
    /// with the same ids and timestamp but values 1.5 and 2.0 return -1 at the value step, and
    /// Quality is never consulted.
    /// </summary>
    public int CompareTo(global::Peltemex.Core.AnalogSampleRecord obj)
    {
      // FSharp.Core's generic comparer handles the Guid step, and also the NaN case further down.
      global::System.Collections.IComparer genericComparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
      int order = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.Guid>(genericComparer, _recordId, obj._recordId);
      if (order != 0)
      {
        return order;
      }
      order = string.CompareOrdinal(_sensorId, obj._sensorId);
      if (order != 0)
      {
        return order;
      }
      order = string.CompareOrdinal(_deviceId, obj._deviceId);
      if (order != 0)
      {
        return order;
      }
      order = global::System.DateTime.Compare(_timestamp, obj._timestamp);
      if (order != 0)
      {
        return order;
      }
      // The three operator tests settle every pair of ordinary numbers, including 0.0 against
      // -0.0, which ties. The else branch is reached only when at least one value is NaN, because
      // then <, > and == are all false, so the comparer decides the order.
      double thisValue = _value;
      double otherValue = obj._value;
      if (thisValue < otherValue)
      {
        order = -1;
      }
      else if (thisValue > otherValue)
      {
        order = 1;
      }
      else if (thisValue == otherValue)
      {
        order = 0;
      }
      else
      {
        order = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, thisValue, otherValue);
      }
      if (order != 0)
      {
        return order;
      }
      return string.CompareOrdinal(_quality, obj._quality);
    }

    /// <summary>
    /// Unboxes without a type test. A null argument or a non-AnalogSampleRecord throws instead of
    /// returning a sign.
    /// </summary>
    public int CompareTo(object obj)
    {
      return CompareTo((global::Peltemex.Core.AnalogSampleRecord)obj);
    }

    /// <summary>
    /// Same field order as the typed CompareTo, but the caller's comparer replaces the generic one
    /// for the Guid step and the NaN branch. Strings are still compared ordinally and timestamps
    /// with DateTime.Compare, whatever comparer is passed.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp)
    {
      // Casting a null argument or another type throws here, before any field is compared.
      global::Peltemex.Core.AnalogSampleRecord other = (global::Peltemex.Core.AnalogSampleRecord)obj;
      int order = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.Guid>(comp, _recordId, other._recordId);
      if (order != 0)
      {
        return order;
      }
      order = string.CompareOrdinal(_sensorId, other._sensorId);
      if (order != 0)
      {
        return order;
      }
      order = string.CompareOrdinal(_deviceId, other._deviceId);
      if (order != 0)
      {
        return order;
      }
      order = global::System.DateTime.Compare(_timestamp, other._timestamp);
      if (order != 0)
      {
        return order;
      }
      double thisValue = _value;
      double otherValue = other._value;
      if (thisValue < otherValue)
      {
        order = -1;
      }
      else if (thisValue > otherValue)
      {
        order = 1;
      }
      else if (thisValue == otherValue)
      {
        order = 0;
      }
      else
      {
        order = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, thisValue, otherValue);
      }
      if (order != 0)
      {
        return order;
      }
      return string.CompareOrdinal(_quality, other._quality);
    }

    /// <summary>
    /// Starts at 0 and folds the fields from Quality back to RecordId. Each step adds the field's
    /// hash to a mix of the running value shifted left by 6 and right by 2, plus a constant. A null
    /// string contributes 0; for example, a null Quality leaves the first step at just the
    /// constant. Strings use string.GetHashCode and ignore comp. In .NET that hash is randomized
    /// per process, so these values must not be stored or compared across runs.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
      int hash = 0;
      hash = -1640531527 + ((_quality == null ? 0 : _quality.GetHashCode()) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _value) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.DateTime>(comp, _timestamp) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((_deviceId == null ? 0 : _deviceId.GetHashCode()) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((_sensorId == null ? 0 : _sensorId.GetHashCode()) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Guid>(comp, _recordId) + ((hash << 6) + (hash >> 2)));
      return hash;
    }

    /// <summary>
    /// The parameterless hash applies FSharp.Core's generic equality comparer to the value and the
    /// Guid.
    /// </summary>
    public override int GetHashCode()
    {
      return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Requires all six fields to match and stops at the first mismatch. The value test uses ==
    /// alone, so under this overload a NaN value never matches, not even the same NaN. The typed
    /// Equals without a comparer treats two NaNs as equal.
    /// </summary>
    public bool Equals(global::Peltemex.Core.AnalogSampleRecord obj, global::System.Collections.IEqualityComparer comp)
    {
      // Only the Guid and the (ignored) comparer go through FSharp.Core here. Strings and
      // timestamps are compared directly.
      if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.Guid>(comp, _recordId, obj._recordId))
      {
        if (global::System.String.Equals(_sensorId, obj._sensorId))
        {
          if (global::System.String.Equals(_deviceId, obj._deviceId))
          {
            if (global::System.DateTime.Equals(_timestamp, obj._timestamp))
            {
              if (_value == obj._value)
              {
                return global::System.String.Equals(_quality, obj._quality);
              }
              return false;
            }
            return false;
          }
          return false;
        }
        return false;
      }
      return false;
    }

    /// <summary>
    /// Unlike CompareTo(object), this returns false for null or another type instead of throwing.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
      if (obj is global::Peltemex.Core.AnalogSampleRecord)
      {
        global::Peltemex.Core.AnalogSampleRecord analogSampleRecord = (global::Peltemex.Core.AnalogSampleRecord)obj;
        return Equals(analogSampleRecord, comp);
      }
      return false;
    }

    /// <summary>
    /// Equality used by the overridden Equals and by IEquatable callers such as Dictionary and
    /// HashSet. It checks the same fields in the same order as the comparer overload, but treats
    /// NaN as equal to NaN.
    /// </summary>
    public bool Equals(global::Peltemex.Core.AnalogSampleRecord obj)
    {
      if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Guid>(_recordId, obj._recordId))
      {
        if (global::System.String.Equals(_sensorId, obj._sensorId))
        {
          if (global::System.String.Equals(_deviceId, obj._deviceId))
          {
            if (global::System.DateTime.Equals(_timestamp, obj._timestamp))
            {
              double thisValue = _value;
              double otherValue = obj._value;
              // Example: NaN against NaN passes on to the Quality test, 0.0 against -0.0 passes
              // through ==, and 1.0 against NaN returns false.
              if (thisValue == otherValue || (global::System.Double.IsNaN(thisValue) && global::System.Double.IsNaN(otherValue)))
              {
                return global::System.String.Equals(_quality, obj._quality);
              }
              return false;
            }
            return false;
          }
          return false;
        }
        return false;
      }
      return false;
    }

    /// <summary>
    /// Boxed callers get the NaN-tolerant typed Equals. A null argument or another type yields
    /// false.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (obj is global::Peltemex.Core.AnalogSampleRecord)
      {
        return Equals((global::Peltemex.Core.AnalogSampleRecord)obj);
      }
      return false;
    }
  }

  /// <summary>
  /// Mutable failure report that adds equipment, timing, severity, cause and repair details to its
  /// SpecBase base. Every property is a plain pass-through to its field.
  /// </summary>
  [global::System.Serializable]
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
  public class FailureRecord : global::Peltemex.Core.SpecBase<global::Peltemex.Core.FailureRecord>
  {
    internal string _equipmentId;

    internal global::System.DateTime _occurredAt;

    /// <summary>
    /// FSharpOption represents None as null, so C# code must test for null, or use
    /// FSharpOption&lt;DateTime&gt;.get_IsSome, before reading .Value. Reading .Value on a failure
    /// that has not recovered throws.
    /// </summary>
    internal FSharpOption<global::System.DateTime> _recoveredAt;

    /// <summary>
    /// Stored separately from OccurredAt and RecoveredAt. For example, a failure from 08:00 to
    /// 11:30 shows 3.5 only if the writer sets that value, and nothing updates it when RecoveredAt
    /// changes.
    /// </summary>
    internal double _downtimeHours;

    internal global::Peltemex.Core.FailureSeverity _severity;

    internal string _symptom;

    internal string _rootCause;

    /// <summary>
    /// The getter hands out the stored array itself, so a caller's edits to its elements change
    /// this record. The array may also be null.
    /// </summary>
    internal string[] _repairActions;

    internal string _reportedBy;

    /// <summary>
    /// Also shared by reference. These entries are plain text and are not tied to any
    /// ReplacementRecord object by this class.
    /// </summary>
    internal string[] _replacedPartNumbers;

    /// <summary>
    /// Sensor ids held as text only. They are not checked against sample or run records.
    /// </summary>
    internal string[] _linkedSensorIds;

    internal string _notes;

    public string EquipmentId
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _equipmentId;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _equipmentId = value;
      }
    }

    public global::System.DateTime OccurredAt
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _occurredAt;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _occurredAt = value;
      }
    }

    public FSharpOption<global::System.DateTime> RecoveredAt
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _recoveredAt;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _recoveredAt = value;
      }
    }

    public double DowntimeHours
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _downtimeHours;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _downtimeHours = value;
      }
    }

    public global::Peltemex.Core.FailureSeverity Severity
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _severity;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _severity = value;
      }
    }

    public string Symptom
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _symptom;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _symptom = value;
      }
    }

    public string RootCause
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _rootCause;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _rootCause = value;
      }
    }

    public string[] RepairActions
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _repairActions;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _repairActions = value;
      }
    }

    public string ReportedBy
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _reportedBy;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _reportedBy = value;
      }
    }

    public string[] ReplacedPartNumbers
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _replacedPartNumbers;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _replacedPartNumbers = value;
      }
    }

    public string[] LinkedSensorIds
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _linkedSensorIds;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _linkedSensorIds = value;
      }
    }

    public string Notes
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _notes;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _notes = value;
      }
    }
  }

  /// <summary>
  /// Mutable record of one part replacement on top of SpecBase. It captures what was replaced,
  /// when, at what accumulated usage and cost, and which failure prompted it.
  /// </summary>
  [global::System.Serializable]
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
  public class ReplacementRecord : global::Peltemex.Core.SpecBase<global::Peltemex.Core.ReplacementRecord>
  {
    internal string _equipmentId;

    internal string _partNumber;

    internal global::System.DateTime _replacedAt;

    internal string _reason;

    /// <summary>
    /// The number is meaningful only together with IndicatorUnit. The two are stored separately and
    /// no conversion between units happens here.
    /// </summary>
    internal double _cumulativeIndicatorAtReplacement;

    internal string _indicatorUnit;

    /// <summary>
    /// Held as plain text, not as a FailureRecord reference, so whoever reads it must look up the
    /// failure it names.
    /// </summary>
    internal string _linkedFailureRecordId;

    /// <summary>
    /// A bare number with no currency field in this record. Sums across records assume a single
    /// currency.
    /// </summary>
    internal double _cost;

    internal string _performedBy;

    internal string _notes;

    public string EquipmentId
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _equipmentId;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _equipmentId = value;
      }
    }

    public string PartNumber
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _partNumber;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _partNumber = value;
      }
    }

    public global::System.DateTime ReplacedAt
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _replacedAt;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _replacedAt = value;
      }
    }

    public string Reason
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _reason;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _reason = value;
      }
    }

    public double CumulativeIndicatorAtReplacement
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _cumulativeIndicatorAtReplacement;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _cumulativeIndicatorAtReplacement = value;
      }
    }

    public string IndicatorUnit
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _indicatorUnit;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _indicatorUnit = value;
      }
    }

    public string LinkedFailureRecordId
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _linkedFailureRecordId;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _linkedFailureRecordId = value;
      }
    }

    public double Cost
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _cost;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _cost = value;
      }
    }

    public string PerformedBy
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _performedBy;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _performedBy = value;
      }
    }

    public string Notes
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _notes;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _notes = value;
      }
    }
  }
}
