/*
 * Holds the data passed into and out of IO list generation as three immutable types: a context for
 * one API call, a result that gathers IO signals, dummy signals, errors and warnings, and an error
 * that may point back to a call by its Guid. Each type takes all its values in the constructor,
 * exposes them through read-only properties, and supplies equality, hashing, ordering and a
 * structured ToString. GenerationResult holds GenerationError values in F# lists, so comparing or
 * hashing a result reaches each error's own members through the list. Part of GenerationContext's
 * comparison, equality and hashing is handed to IOListComparers, which receives the instances
 * themselves.
 */
namespace Peltemex.IOList;

using System;
using System.Collections;
using Comparers;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

/// <summary>
/// Describes one API call for generation: where it sits (system type, flow, work, call, device
/// alias) and whether it has input and output tags, with their data types. Ordering starts with the
/// call's Guid and then the API definition name.
/// </summary>
[Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class GenerationContext : IEquatable<GenerationContext>, IStructuralEquatable, IComparable<GenerationContext>, IComparable, IStructuralComparable {
  /// <summary>
  /// Fields are internal, so code in the same assembly can read or assign them directly without
  /// going through the properties or the constructor.
  /// </summary>
  internal Guid apiCallId;
  internal string apiDefName;
  internal string systemType;
  internal string flowName;
  internal string workName;
  internal string callName;
  internal string deviceAlias;
  internal bool hasInputTag;
  internal bool hasOutputTag;
  internal Peltemex.Core.IOTagDataType inputDataType;
  internal Peltemex.Core.IOTagDataType outputDataType;

  /// <summary>
  /// The CompilationMapping index on each property records that field's position, which F#
  /// reflection and the %+A printer use to list fields in this order.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Field, 0)] public Guid ApiCallId => apiCallId;
  [CompilationMapping(SourceConstructFlags.Field, 1)] public string ApiDefName => apiDefName;
  [CompilationMapping(SourceConstructFlags.Field, 2)] public string SystemType => systemType;
  [CompilationMapping(SourceConstructFlags.Field, 3)] public string FlowName => flowName;
  [CompilationMapping(SourceConstructFlags.Field, 4)] public string WorkName => workName;
  [CompilationMapping(SourceConstructFlags.Field, 5)] public string CallName => callName;
  [CompilationMapping(SourceConstructFlags.Field, 6)] public string DeviceAlias => deviceAlias;
  [CompilationMapping(SourceConstructFlags.Field, 7)] public bool HasInputTag => hasInputTag;
  [CompilationMapping(SourceConstructFlags.Field, 8)] public bool HasOutputTag => hasOutputTag;
  [CompilationMapping(SourceConstructFlags.Field, 9)] public Peltemex.Core.IOTagDataType InputDataType => inputDataType;
  [CompilationMapping(SourceConstructFlags.Field, 10)] public Peltemex.Core.IOTagDataType OutputDataType => outputDataType;

  public GenerationContext(Guid apiCallId, string apiDefName, string systemType, string flowName, string workName, string callName, string deviceAlias, bool hasInputTag, bool hasOutputTag, Peltemex.Core.IOTagDataType inputDataType, Peltemex.Core.IOTagDataType outputDataType) {
    this.apiCallId = apiCallId;
    this.apiDefName = apiDefName;
    this.systemType = systemType;
    this.flowName = flowName;
    this.workName = workName;
    this.callName = callName;
    this.deviceAlias = deviceAlias;
    this.hasInputTag = hasInputTag;
    this.hasOutputTag = hasOutputTag;
    this.inputDataType = inputDataType;
    this.outputDataType = outputDataType;
  }

  /// <summary>
  /// Uses F# structured formatting with %+A, which prints every field by name; the format object is
  /// built anew on each call.
  /// </summary>
  public override string ToString() {
    var format = new PrintfFormat<FSharpFunc<GenerationContext, string>, Unit, string, string, GenerationContext>("%+A");
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<GenerationContext, string>>(format).Invoke(this);
  }

  /// <summary>
  /// Returns 1 for a null argument, so any instance sorts after null. Ties are broken field by
  /// field: the Guid first, then an ordinal compare of apiDefName, and IOListComparers decides only
  /// when both of those match.
  /// </summary>
  public int CompareTo(GenerationContext obj) {
    if (obj == null) {
      return 1;
    }
    int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Guid>(LanguagePrimitives.GenericComparer, apiCallId, obj.apiCallId);
    if (result != 0) {
      return result;
    }
    // Ordinal comparison works on UTF-16 code units and ignores culture; for example "B" (66)
    // sorts before "a" (97).
    result = string.CompareOrdinal(apiDefName, obj.apiDefName);
    if (result != 0) {
      return result;
    }
    return IOListComparers.CompareGenerationContexts(this, obj, null);
  }

  /// <summary>
  /// A non-null argument of another type throws InvalidCastException from the cast; null becomes a
  /// null GenerationContext and so returns 1.
  /// </summary>
  public int CompareTo(object obj) {
    return CompareTo((GenerationContext)obj);
  }

  /// <summary>
  /// Uses the caller's comparer for the Guid instead of the F# generic comparer, which lets
  /// structural comparison of containers pass its own comparer down.
  /// </summary>
  public int CompareTo(object obj, IComparer comp) {
    var other = (GenerationContext)obj;
    if (other == null) {
      return 1;
    }
    int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Guid>(comp, apiCallId, other.apiCallId);
    if (result != 0) {
      return result;
    }
    int nameResult = string.CompareOrdinal(apiDefName, other.apiDefName);
    // Only a negative name result returns here; a zero or positive result is passed as an argument
    // to IOListComparers, which produces the final value.
    if (nameResult < 0) {
      return nameResult;
    }
    return IOListComparers.CompareGenerationContextsWithComparer(comp, this, other, nameResult, null);
  }

  /// <summary>
  /// Both hash overloads go through IOListComparers; the parameterless one passes the F# generic
  /// equality comparer, so the two agree when given that comparer.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp) {
    return IOListComparers.HashGenerationContext(comp, this, null);
  }

  public override int GetHashCode() {
    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
  }

  /// <summary>
  /// Checks the Guid, apiDefName and systemType here and leaves the remaining fields to
  /// IOListComparers; the &amp;&amp; chain stops at the first mismatch, and the string checks are
  /// ordinal and case-sensitive.
  /// </summary>
  public bool Equals(GenerationContext obj, IEqualityComparer comp) {
    if (obj == null) {
      return false;
    }
    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Guid>(comp, apiCallId, obj.apiCallId)
      && string.Equals(apiDefName, obj.apiDefName)
      && string.Equals(systemType, obj.systemType)
      && IOListComparers.EqualsGenerationContextTailWithComparer(this, obj, comp, null);
  }

  public bool Equals(object obj, IEqualityComparer comp) {
    return obj is GenerationContext other && Equals(other, comp);
  }

  /// <summary>
  /// Plain equality compares the Guid first and hands every other field check to IOListComparers; a
  /// null argument is never equal.
  /// </summary>
  public bool Equals(GenerationContext obj) {
    if (obj == null) {
      return false;
    }
    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Guid>(apiCallId, obj.apiCallId)
      && IOListComparers.EqualsGenerationContexts(this, obj, null);
  }

  public override bool Equals(object obj) {
    return obj is GenerationContext other && Equals(other);
  }
}

/// <summary>
/// Collects generation output: signals tied to real IO, dummy signals, errors and warning texts.
/// The equality and hashing members call methods on each list directly, so all four lists must be
/// non-null.
/// </summary>
[Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class GenerationResult : IEquatable<GenerationResult>, IStructuralEquatable, IComparable<GenerationResult>, IComparable, IStructuralComparable {
  internal FSharpList<SignalRecord> ioSignals;
  internal FSharpList<SignalRecord> dummySignals;
  internal FSharpList<GenerationError> errors;
  internal FSharpList<string> warnings;

  [CompilationMapping(SourceConstructFlags.Field, 0)] public FSharpList<SignalRecord> IoSignals => ioSignals;
  [CompilationMapping(SourceConstructFlags.Field, 1)] public FSharpList<SignalRecord> DummySignals => dummySignals;
  [CompilationMapping(SourceConstructFlags.Field, 2)] public FSharpList<GenerationError> Errors => errors;
  [CompilationMapping(SourceConstructFlags.Field, 3)] public FSharpList<string> Warnings => warnings;

  public GenerationResult(FSharpList<SignalRecord> ioSignals, FSharpList<SignalRecord> dummySignals, FSharpList<GenerationError> errors, FSharpList<string> warnings) {
    this.ioSignals = ioSignals;
    this.dummySignals = dummySignals;
    this.errors = errors;
    this.warnings = warnings;
  }

  public override string ToString() {
    var format = new PrintfFormat<FSharpFunc<GenerationResult, string>, Unit, string, string, GenerationResult>("%+A");
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<GenerationResult, string>>(format).Invoke(this);
  }

  public int CompareTo(GenerationResult obj) {
    if (obj == null) {
      return 1;
    }
    // Returns 1 for null; otherwise the whole ordering of the four lists is left to
    // IOListComparers.
    return IOListComparers.CompareGenerationResults(this, obj, null);
  }

  public int CompareTo(object obj) {
    return CompareTo((GenerationResult)obj);
  }

  /// <summary>
  /// Passes both the original object and its cast to IOListComparers, which produces the ordering
  /// with the given comparer.
  /// </summary>
  public int CompareTo(object obj, IComparer comp) {
    var other = (GenerationResult)obj;
    return IOListComparers.CompareGenerationResultsWithComparer(comp, this, obj, other, null);
  }

  public int GetHashCode(IEqualityComparer comp) {
    int hash = 0;
    // Fields are mixed from last to first. Starting at 0 the shift terms vanish, so after warnings
    // hash is -1640531527 plus the warnings hash; each later step adds the next field's hash to a
    // shifted mix of the running value.
    hash = -1640531527 + (warnings.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
    hash = -1640531527 + (errors.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
    hash = -1640531527 + (dummySignals.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
    hash = -1640531527 + (ioSignals.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
    return hash;
  }

  public override int GetHashCode() {
    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
  }

  /// <summary>
  /// Compares the four lists in declaration order with the given comparer and stops at the first
  /// list that differs.
  /// </summary>
  public bool Equals(GenerationResult obj, IEqualityComparer comp) {
    if (obj == null) {
      return false;
    }
    return ioSignals.Equals((object)obj.ioSignals, comp)
      && dummySignals.Equals((object)obj.dummySignals, comp)
      && errors.Equals((object)obj.errors, comp)
      && warnings.Equals((object)obj.warnings, comp);
  }

  public bool Equals(object obj, IEqualityComparer comp) {
    return obj is GenerationResult other && Equals(other, comp);
  }

  public bool Equals(GenerationResult obj) {
    if (obj == null) {
      return false;
    }
    // F# generic equality walks each list element by element in order, so two results holding the
    // same signals in a different order are not equal.
    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<SignalRecord>>(ioSignals, obj.ioSignals)
      && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<SignalRecord>>(dummySignals, obj.dummySignals)
      && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<GenerationError>>(errors, obj.errors)
      && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<string>>(warnings, obj.warnings);
  }

  public override bool Equals(object obj) {
    return obj is GenerationResult other && Equals(other);
  }
}

/// <summary>
/// Records a generation failure: an optional Guid of the API call it concerns, a message and an
/// ErrorType. None for the Guid marks an error not tied to any call.
/// </summary>
[Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class GenerationError : IEquatable<GenerationError>, IStructuralEquatable, IComparable<GenerationError>, IComparable, IStructuralComparable {
  internal FSharpOption<Guid> apiCallId;
  internal string message;
  internal ErrorType errorType;

  [CompilationMapping(SourceConstructFlags.Field, 0)] public FSharpOption<Guid> ApiCallId => apiCallId;
  [CompilationMapping(SourceConstructFlags.Field, 1)] public string Message => message;
  [CompilationMapping(SourceConstructFlags.Field, 2)] public ErrorType ErrorType => errorType;

  public GenerationError(FSharpOption<Guid> apiCallId, string message, ErrorType errorType) {
    this.apiCallId = apiCallId;
    this.message = message;
    this.errorType = errorType;
  }

  public override string ToString() {
    var format = new PrintfFormat<FSharpFunc<GenerationError, string>, Unit, string, string, GenerationError>("%+A");
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<GenerationError, string>>(format).Invoke(this);
  }

  public int CompareTo(GenerationError obj) {
    if (obj == null) {
      return 1;
    }
    // Order is Guid option, then ordinal message, then errorType; in F# generic comparison None
    // sorts before Some, so errors not tied to a call come first.
    int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Guid>>(LanguagePrimitives.GenericComparer, apiCallId, obj.apiCallId);
    if (result != 0) {
      return result;
    }
    result = string.CompareOrdinal(message, obj.message);
    if (result != 0) {
      return result;
    }
    // errorType is ordered through its own structural CompareTo, here given the F# generic
    // comparer.
    return errorType.CompareTo((object)obj.errorType, LanguagePrimitives.GenericComparer);
  }

  public int CompareTo(object obj) {
    return CompareTo((GenerationError)obj);
  }

  public int CompareTo(object obj, IComparer comp) {
    var other = (GenerationError)obj;
    if (other == null) {
      return 1;
    }
    // Same three-step order as the typed overload, but the caller's comparer is used for the Guid
    // option and for errorType.
    int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Guid>>(comp, apiCallId, other.apiCallId);
    if (result != 0) {
      return result;
    }
    result = string.CompareOrdinal(message, other.message);
    if (result != 0) {
      return result;
    }
    return errorType.CompareTo((object)other.errorType, comp);
  }

  /// <summary>
  /// Mixes fields in reverse declaration order, as GenerationResult does, starting from errorType.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp) {
    int hash = 0;
    hash = -1640531527 + (errorType.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
    // The message hash bypasses comp and uses string.GetHashCode directly; a null message
    // contributes 0, so it still hashes without throwing.
    int messageHash = message == null ? 0 : message.GetHashCode();
    hash = -1640531527 + (messageHash + ((hash << 6) + (hash >> 2)));
    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Guid>>(comp, apiCallId) + ((hash << 6) + (hash >> 2)));
    return hash;
  }

  public override int GetHashCode() {
    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
  }

  public bool Equals(GenerationError obj, IEqualityComparer comp) {
    if (obj == null) {
      return false;
    }
    // Message equality is ordinal and case-sensitive, and two errors whose messages are both null
    // count as equal on that field.
    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Guid>>(comp, apiCallId, obj.apiCallId)
      && string.Equals(message, obj.message)
      && errorType.Equals(obj.errorType, comp);
  }

  public bool Equals(object obj, IEqualityComparer comp) {
    return obj is GenerationError other && Equals(other, comp);
  }

  public bool Equals(GenerationError obj) {
    if (obj == null) {
      return false;
    }
    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Guid>>(apiCallId, obj.apiCallId)
      && string.Equals(message, obj.message)
      && errorType.Equals(obj.errorType);
  }

  public override bool Equals(object obj) {
    return obj is GenerationError other && Equals(other);
  }
}
