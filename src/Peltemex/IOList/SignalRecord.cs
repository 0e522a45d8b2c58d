/*
 * Holds one generated I/O signal as an immutable record that can be compared, hashed and sorted by
 * value. The constructor stores its seven values unchanged. CompareTo and Equals check the same
 * fields in declaration order: the Guid first, then the strings, case-sensitive and ordinal. With
 * the default comparer, CompareTo returns 0 exactly when Equals is true. GetHashCode folds those
 * same fields, so equal records hash equally within one process.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.IOList;

/// <summary>
/// One generated I/O signal of an ApiCall: where it sits (flow, device, api), its address, symbol
/// and data type, named as in the matcher's rows. Equality, hashing and ordering are structural
/// over all fields in declaration order; strings compare ordinally.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class SignalRecord : IEquatable<SignalRecord>, IStructuralEquatable, IComparable<SignalRecord>, IComparable, IStructuralComparable {
  internal readonly Guid apiCallId;
  internal readonly string flowName;
  internal readonly string deviceName;
  internal readonly string apiName;
  internal readonly string address;
  internal readonly string symbol;
  internal readonly string dataType;

  [CompilationMapping(SourceConstructFlags.Field, 0)] public Guid ApiCallId => apiCallId;
  [CompilationMapping(SourceConstructFlags.Field, 1)] public string FlowName => flowName;
  [CompilationMapping(SourceConstructFlags.Field, 2)] public string DeviceName => deviceName;
  [CompilationMapping(SourceConstructFlags.Field, 3)] public string ApiName => apiName;
  [CompilationMapping(SourceConstructFlags.Field, 4)] public string Address => address;
  [CompilationMapping(SourceConstructFlags.Field, 5)] public string Symbol => symbol;
  [CompilationMapping(SourceConstructFlags.Field, 6)] public string DataType => dataType;

  /// <summary>
  /// No argument is checked. Null strings are stored as they are. They sort before any non-null
  /// string and hash as 0.
  /// </summary>
  public SignalRecord(Guid apiCallId, string flowName, string deviceName, string apiName, string address, string symbol, string dataType) {
    this.apiCallId = apiCallId;
    this.flowName = flowName;
    this.deviceName = deviceName;
    this.apiName = apiName;
    this.address = address;
    this.symbol = symbol;
    this.dataType = dataType;
  }

  /// <summary>
  /// The %+A printer reads the record through reflection, so the text layout comes from FSharp.Core
  /// and not from a fixed format.
  /// </summary>
  public override string ToString() =>
      ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SignalRecord, string>>(
          new PrintfFormat<FSharpFunc<SignalRecord, string>, Unit, string, string, SignalRecord>("%+A")).Invoke(this);

  public int CompareTo(SignalRecord obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

  /// <summary>
  /// The cast throws InvalidCastException for any other type. A null argument reaches the
  /// three-argument overload and gives 1.
  /// </summary>
  public int CompareTo(object obj) => CompareTo((SignalRecord)obj);

  /// <summary>
  /// Only the sign of the result carries meaning, since CompareOrdinal can return any magnitude.
  /// For example, with equal ApiCallIds and flows "A" and "B", the result is negative and the later
  /// fields are never read.
  /// </summary>
  public int CompareTo(object obj, IComparer comp) {
    var other = (SignalRecord)obj;
    if (other is null)
      return 1;

    int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, apiCallId, other.apiCallId);
    if (result == 0) result = string.CompareOrdinal(flowName, other.flowName);
    if (result == 0) result = string.CompareOrdinal(deviceName, other.deviceName);
    if (result == 0) result = string.CompareOrdinal(apiName, other.apiName);
    if (result == 0) result = string.CompareOrdinal(address, other.address);
    if (result == 0) result = string.CompareOrdinal(symbol, other.symbol);
    if (result == 0) result = string.CompareOrdinal(dataType, other.dataType);
    return result;
  }

  /// <summary>
  /// Reordering these steps changes every hash. String hashes are randomized per process, so the
  /// result must not be stored across runs.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp) {
    int hash = 0;
    // Fields are folded from last to first, as in the other records of this part.
    foreach (var s in new[] { dataType, symbol, address, apiName, deviceName, flowName })
      hash = Peltemex.Core.RecordSupport.Mix(hash, s == null ? 0 : s.GetHashCode());
    return Peltemex.Core.RecordSupport.Mix(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, apiCallId));
  }

  public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

  /// <summary>
  /// The comparer is not used, so this gives the same result as Equals(SignalRecord).
  /// </summary>
  public bool Equals(SignalRecord obj, IEqualityComparer comp) => Equals(obj);

  public bool Equals(object obj, IEqualityComparer comp) => obj is SignalRecord other && Equals(other);

  /// <summary>
  /// A null argument gives false. Strings must match exactly, including case.
  /// </summary>
  public bool Equals(SignalRecord obj) =>
      obj is not null
      && apiCallId == obj.apiCallId
      && string.Equals(flowName, obj.flowName)
      && string.Equals(deviceName, obj.deviceName)
      && string.Equals(apiName, obj.apiName)
      && string.Equals(address, obj.address)
      && string.Equals(symbol, obj.symbol)
      && string.Equals(dataType, obj.dataType);

  public sealed override bool Equals(object obj) => obj is SignalRecord other && Equals(other);
}
