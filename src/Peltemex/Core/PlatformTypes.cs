/*
 * Defines two telemetry data shapes: ActuatorRunRecord, a mutable class whose properties read and
 * write their backing fields with no checks, and AnalogSampleRecord, a read-only struct filled by
 * one constructor and given full value semantics. The struct's equality, ordering and hashing all
 * walk its six fields. Ordering follows declaration order (record id, sensor, device, timestamp,
 * value, quality) and hashing runs in reverse, so records with identical fields compare as equal,
 * sort together and share a hash. The overloads that take a comparer pass it through for some
 * non-string fields, while strings always use ordinal or default string methods.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
#nullable enable
    /// <summary>
    /// Each property is a plain pass-through to its internal field with no validation, so code in
    /// this assembly that sets a field directly has the same effect as using the setter.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class ActuatorRunRecord
    {
        internal Guid recordId;

        public Guid RecordId
        {
            [DebuggerNonUserCode]
            get { return recordId; }
            [DebuggerNonUserCode]
            set { recordId = value; }
        }

        /// <summary>
        /// The field is nullable while the property is typed as a non-null string; a new instance
        /// returns null from DeviceId, SensorId, EquipmentId and Result until they are set.
        /// </summary>
        internal string? deviceId;

        public string DeviceId
        {
            [DebuggerNonUserCode]
            get { return deviceId; }
            [DebuggerNonUserCode]
            set { deviceId = value; }
        }

        internal string? sensorId;

        public string SensorId
        {
            [DebuggerNonUserCode]
            get { return sensorId; }
            [DebuggerNonUserCode]
            set { sensorId = value; }
        }

        internal string? equipmentId;

        public string EquipmentId
        {
            [DebuggerNonUserCode]
            get { return equipmentId; }
            [DebuggerNonUserCode]
            set { equipmentId = value; }
        }

        internal DateTime startedAt;

        public DateTime StartedAt
        {
            [DebuggerNonUserCode]
            get { return startedAt; }
            [DebuggerNonUserCode]
            set { startedAt = value; }
        }

        internal DateTime endedAt;

        public DateTime EndedAt
        {
            [DebuggerNonUserCode]
            get { return endedAt; }
            [DebuggerNonUserCode]
            set { endedAt = value; }
        }

        /// <summary>
        /// Stored as given: nothing here computes it from StartedAt and EndedAt, so callers must
        /// keep the three consistent themselves.
        /// </summary>
        internal double durationMs;

        public double DurationMs
        {
            [DebuggerNonUserCode]
            get { return durationMs; }
            [DebuggerNonUserCode]
            set { durationMs = value; }
        }

        internal string? result;

        public string Result
        {
            [DebuggerNonUserCode]
            get { return result; }
            [DebuggerNonUserCode]
            set { result = value; }
        }

        internal long sequenceNumber;

        public long SequenceNumber
        {
            [DebuggerNonUserCode]
            get { return sequenceNumber; }
            [DebuggerNonUserCode]
            set { sequenceNumber = value; }
        }
    }

    /// <summary>
    /// The getters are read-only and the constructor sets each field once; equality, hashing and
    /// ordering over all six fields let the struct serve as a dictionary key or be sorted.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public struct AnalogSampleRecord : IEquatable<AnalogSampleRecord>, IStructuralEquatable, IComparable<AnalogSampleRecord>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Guid recordId;

        /// <summary>
        /// The Field index attributes number the properties 0 to 5 in constructor-parameter order,
        /// which F# reflection uses to map them back to the record's fields.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public readonly Guid RecordId
        {
            [DebuggerNonUserCode]
            get { return recordId; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string sensorId;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public readonly string SensorId
        {
            [DebuggerNonUserCode]
            get { return sensorId; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string deviceId;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public readonly string DeviceId
        {
            [DebuggerNonUserCode]
            get { return deviceId; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DateTime timestamp;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public readonly DateTime Timestamp
        {
            [DebuggerNonUserCode]
            get { return timestamp; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double value;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public readonly double Value
        {
            [DebuggerNonUserCode]
            get { return value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string quality;

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public readonly string Quality
        {
            [DebuggerNonUserCode]
            get { return quality; }
        }

        /// <summary>
        /// DynamicDependency keeps every field and property of this type when trimming keeps the
        /// constructor, so reflection-based printing in ToString still finds them.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AnalogSampleRecord))]
        public AnalogSampleRecord(Guid recordId, string sensorId, string deviceId, DateTime timestamp, double value, string quality)
        {
            this.recordId = recordId;
            this.sensorId = sensorId;
            this.deviceId = deviceId;
            this.timestamp = timestamp;
            this.value = value;
            this.quality = quality;
        }

        /// <summary>
        /// Renders the record through the F# %+A structured printer, which lists each field by
        /// name.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<AnalogSampleRecord, string>, Unit, string, string, AnalogSampleRecord>("%+A"))
                .Invoke(this);
        }

        /// <summary>
        /// Compares lexicographically, returning the first non-zero field result; for example, two
        /// samples with different record ids never reach the timestamp comparison. Strings use
        /// ordinal, culture-independent comparison.
        /// </summary>
        public int CompareTo(AnalogSampleRecord obj)
        {
            int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Guid>(LanguagePrimitives.GenericComparer, recordId, obj.recordId);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            num = string.CompareOrdinal(sensorId, obj.sensorId);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            int num2 = string.CompareOrdinal(deviceId, obj.deviceId);
            if (num2 < 0)
            {
                return num2;
            }
            if (num2 > 0)
            {
                return num2;
            }
            int num3 = DateTime.Compare(timestamp, obj.timestamp);
            if (num3 < 0)
            {
                return num3;
            }
            if (num3 > 0)
            {
                return num3;
            }
            // The plain <, > and == tests settle every pair of ordinary doubles; all three fail
            // only when a NaN is involved, and that case falls through to the F# generic comparer.
            int num4;
            if (value < obj.value)
            {
                num4 = -1;
            }
            else if (value > obj.value)
            {
                num4 = 1;
            }
            else if (value == obj.value)
            {
                num4 = 0;
            }
            else
            {
                num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(LanguagePrimitives.GenericComparer, value, obj.value);
            }
            if (num4 < 0)
            {
                return num4;
            }
            if (num4 > 0)
            {
                return num4;
            }
            return string.CompareOrdinal(quality, obj.quality);
        }


        /// <summary>
        /// Unboxes without a type check, so an argument that is null or not an AnalogSampleRecord
        /// throws instead of returning a result.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((AnalogSampleRecord)obj);
        }

        /// <summary>
        /// Uses the same field order as CompareTo(AnalogSampleRecord), but the supplied comparer
        /// decides the Guid field and the NaN case of value; strings stay ordinal whatever comp is.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            AnalogSampleRecord analogSampleRecord = (AnalogSampleRecord)obj;
            int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Guid>(comp, recordId, analogSampleRecord.recordId);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            int num2 = string.CompareOrdinal(sensorId, analogSampleRecord.sensorId);
            if (num2 < 0)
            {
                return num2;
            }
            if (num2 > 0)
            {
                return num2;
            }
            int num3 = string.CompareOrdinal(deviceId, analogSampleRecord.deviceId);
            if (num3 < 0)
            {
                return num3;
            }
            if (num3 > 0)
            {
                return num3;
            }
            int num4 = DateTime.Compare(timestamp, analogSampleRecord.timestamp);
            if (num4 < 0)
            {
                return num4;
            }
            if (num4 > 0)
            {
                return num4;
            }
            int num5;
            if (value < analogSampleRecord.value)
            {
                num5 = -1;
            }
            else if (value > analogSampleRecord.value)
            {
                num5 = 1;
            }
            else if (value == analogSampleRecord.value)
            {
                num5 = 0;
            }
            else
            {
                num5 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, value, analogSampleRecord.value);
            }
            if (num5 < 0)
            {
                return num5;
            }
            if (num5 > 0)
            {
                return num5;
            }
            return string.CompareOrdinal(quality, analogSampleRecord.quality);
        }

        /// <summary>
        /// Folds the field hashes in reverse declaration order, starting from quality with an
        /// accumulator of 0. Each step computes C + (fieldHash + (prev &lt;&lt; 6) + (prev &gt;&gt;
        /// 2)) with the fixed constant C, so a null quality yields exactly C after the first step.
        /// Strings use their own GetHashCode, with null hashing as 0, while comp hashes value,
        /// timestamp and recordId.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            int num2 = -1640531527;
            string text = quality;
            int num3 = num2 + ((text?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, value) + ((num3 << 6) + (num3 >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTime>(comp, timestamp) + ((num << 6) + (num >> 2)));
            int num4 = -1640531527;
            text = deviceId;
            int num5 = num4 + ((text?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
            int num6 = -1640531527;
            text = sensorId;
            int num7 = num6 + ((text?.GetHashCode() ?? 0) + ((num5 << 6) + (num5 >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Guid>(comp, recordId) + ((num7 << 6) + (num7 >> 2)));
            return num;
        }

        /// <summary>
        /// Passes the F# generic equality comparer, so this hash equals the comparer-based
        /// overload's result for the same record.
        /// </summary>
        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Here value is compared with ==, so two records whose value is NaN are unequal under this
        /// overload but equal under Equals(AnalogSampleRecord); comp is used only for recordId.
        /// </summary>
        public bool Equals(AnalogSampleRecord obj, IEqualityComparer comp)
        {
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Guid>(comp, recordId, obj.recordId) && string.Equals(sensorId, obj.sensorId) && string.Equals(deviceId, obj.deviceId) && DateTime.Equals(timestamp, obj.timestamp) && value == obj.value && string.Equals(quality, obj.quality);
        }

        /// <summary>
        /// Returns false for null or for any other type rather than throwing, unlike
        /// CompareTo(object).
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is AnalogSampleRecord)
            {
                AnalogSampleRecord other = (AnalogSampleRecord)obj;
                return Equals(other, comp);
            }
            return false;
        }

        /// <summary>
        /// Two NaN values count as equal so that a record always equals itself, which keeps this
        /// method consistent with GetHashCode in dictionaries and sets.
        /// </summary>
        public bool Equals(AnalogSampleRecord obj)
        {
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(recordId, obj.recordId) && string.Equals(sensorId, obj.sensorId) && string.Equals(deviceId, obj.deviceId) && DateTime.Equals(timestamp, obj.timestamp) && (value == obj.value || (double.IsNaN(value) && double.IsNaN(obj.value))) && string.Equals(quality, obj.quality);
        }

        /// <summary>
        /// The pattern match rejects null and other types by returning false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is AnalogSampleRecord analogSampleRecord)
            {
                return Equals(analogSampleRecord);
            }
            return false;
        }
    }
#nullable restore
}
