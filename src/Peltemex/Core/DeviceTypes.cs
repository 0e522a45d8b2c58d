/*
 * Defines the data types for device settings: pulse timing, a set of safety interlock switches
 * with a timeout, and a function block instance whose ports map to tags. The two structs are
 * immutable F# records. Their ordering compares fields in declaration order. Their hashing folds
 * the same fields in reverse order, and equal values always hash alike. The two classes are
 * mutable property bags with no validation. An FBTagMapInstance holds its port list by reference,
 * and nothing here links a port back to its instance or checks that names agree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Core {
  /// <summary>
  /// Immutable pulse timing record with a width, an interval between pulses and an optional count.
  /// Fields are set only through the constructor. A default(PulseParameters) has zero-length spans
  /// and a null count, which is how F# represents None.
  /// </summary>
  [Serializable]
  [Struct]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public struct PulseParameters : IEquatable<PulseParameters>, IStructuralEquatable, IComparable<PulseParameters>, IComparable, IStructuralComparable {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly System.TimeSpan pulseWidth;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly System.TimeSpan pulseInterval;

    /// <summary>
    /// None leaves the count open and Some n gives it. Nothing here limits n, so zero or negative
    /// counts are kept as given.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Microsoft.FSharp.Core.FSharpOption<int> pulseCount;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public readonly System.TimeSpan PulseWidth {
      [DebuggerNonUserCode]
      get { return this.pulseWidth; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public readonly System.TimeSpan PulseInterval {
      [DebuggerNonUserCode]
      get { return this.pulseInterval; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public readonly Microsoft.FSharp.Core.FSharpOption<int> PulseCount {
      [DebuggerNonUserCode]
      get { return this.pulseCount; }
    }

    /// <summary>
    /// Stores the three values as passed, with no checks. A negative TimeSpan or a width longer
    /// than the interval is accepted unchanged.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PulseParameters))]
    public PulseParameters(System.TimeSpan pulseWidth, System.TimeSpan pulseInterval, Microsoft.FSharp.Core.FSharpOption<int> pulseCount) {
      this.pulseWidth = pulseWidth;
      this.pulseInterval = pulseInterval;
      this.pulseCount = pulseCount;
    }

    /// <summary>
    /// Uses F# structured "%+A" printing, so the text lists field names with their values. It is
    /// for display and logging, not for parsing back.
    /// </summary>
    public override string ToString() {
      return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PulseParameters,string>>(new PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<PulseParameters,string>,Microsoft.FSharp.Core.Unit,string,string,PulseParameters>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders values lexicographically: width first, then interval, then count. For example, widths
    /// of 10 ms and 20 ms give a negative result whatever the intervals are. Only when widths are
    /// equal does the interval decide.
    /// </summary>
    public int CompareTo(PulseParameters obj) {
      int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.TimeSpan>(LanguagePrimitives.GenericComparer, this.pulseWidth, obj.pulseWidth);
      if (num != 0) {
        return num;
      }
      int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.TimeSpan>(LanguagePrimitives.GenericComparer, this.pulseInterval, obj.pulseInterval);
      if (num2 != 0) {
        return num2;
      }
      // Counts are compared last, through F# generic comparison, under which None sorts before any
      // Some value.
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<int>>(LanguagePrimitives.GenericComparer, this.pulseCount, obj.pulseCount);
    }

    /// <summary>
    /// The cast is unconditional. Passing null or an object of another type throws instead of
    /// returning a result.
    /// </summary>
    public int CompareTo(object obj) {
      return this.CompareTo((PulseParameters)obj);
    }

    /// <summary>
    /// Same field order as CompareTo(PulseParameters), but each field goes through the caller's
    /// comparer. Structural comparison of containers holding this struct uses this overload.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      PulseParameters pulseParameters = (PulseParameters)obj;
      int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.TimeSpan>(comp, this.pulseWidth, pulseParameters.pulseWidth);
      if (num != 0) {
        return num;
      }
      int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.TimeSpan>(comp, this.pulseInterval, pulseParameters.pulseInterval);
      if (num2 != 0) {
        return num2;
      }
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<int>>(comp, this.pulseCount, pulseParameters.pulseCount);
    }

    /// <summary>
    /// Folds fields in reverse order: count, then interval, then width. Each step computes num = C
    /// + (fieldHash + (num &lt;&lt; 6) + (num &gt;&gt; 2)), with C the fixed constant, and int
    /// arithmetic wraps on overflow. Since num starts at 0, the first step is just C + hash(count),
    /// and the width is mixed in last. Every field that Equals checks is hashed, so equal values
    /// give equal hashes.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      int num = 0;
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<int>>(comp, this.pulseCount) + (num << 6) + (num >> 2));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.TimeSpan>(comp, this.pulseInterval) + (num << 6) + (num >> 2));
      return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.TimeSpan>(comp, this.pulseWidth) + (num << 6) + (num >> 2));
    }

    /// <summary>
    /// Uses the F# generic equality comparer, so this hash agrees with Equals(PulseParameters) for
    /// dictionary and set lookups.
    /// </summary>
    public override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// All three fields must match under comp. The &amp;&amp; chain stops at the first field that
    /// differs.
    /// </summary>
    public bool Equals(PulseParameters obj, IEqualityComparer comp) {
      return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.TimeSpan>(comp, this.pulseWidth, obj.pulseWidth) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.TimeSpan>(comp, this.pulseInterval, obj.pulseInterval) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<int>>(comp, this.pulseCount, obj.pulseCount);
    }

    /// <summary>
    /// Returns false for null or any object that is not a PulseParameters, rather than throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      if (obj is PulseParameters) {
        PulseParameters obj2 = (PulseParameters)obj;
        return this.Equals(obj2, comp);
      }
      return false;
    }

    /// <summary>
    /// Compares the same three fields in the same order as the comparer overload, but uses the
    /// default equality intrinsic for each field instead of a supplied comparer.
    /// </summary>
    public bool Equals(PulseParameters obj) {
      return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.TimeSpan>(this.pulseWidth, obj.pulseWidth) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.TimeSpan>(this.pulseInterval, obj.pulseInterval) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<int>>(this.pulseCount, obj.pulseCount);
    }

    public override bool Equals(object obj) {
      if (obj is PulseParameters) {
        return this.Equals((PulseParameters)obj);
      }
      return false;
    }
  }

  /// <summary>
  /// Immutable interlock record: four on/off safety switches plus a timeout in seconds. The timeout
  /// is a double with no range check, so negative, infinite or NaN values are stored. NaN changes
  /// how comparison and equality behave below.
  /// </summary>
  [Serializable]
  [Struct]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public struct SafetyInterlock : IEquatable<SafetyInterlock>, IStructuralEquatable, IComparable<SafetyInterlock>, IComparable, IStructuralComparable {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool emergencyStopEnabled;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool safetyDoorCheck;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool lightCurtainCheck;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool twoHandControl;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly double timeoutSeconds;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public readonly bool EmergencyStopEnabled {
      [DebuggerNonUserCode]
      get { return this.emergencyStopEnabled; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public readonly bool SafetyDoorCheck {
      [DebuggerNonUserCode]
      get { return this.safetyDoorCheck; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public readonly bool LightCurtainCheck {
      [DebuggerNonUserCode]
      get { return this.lightCurtainCheck; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public readonly bool TwoHandControl {
      [DebuggerNonUserCode]
      get { return this.twoHandControl; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public readonly double TimeoutSeconds {
      [DebuggerNonUserCode]
      get { return this.timeoutSeconds; }
    }

    /// <summary>
    /// Copies the five arguments as given. Nothing ties the timeout to whether any switch is on.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SafetyInterlock))]
    public SafetyInterlock(bool emergencyStopEnabled, bool safetyDoorCheck, bool lightCurtainCheck, bool twoHandControl, double timeoutSeconds) {
      this.emergencyStopEnabled = emergencyStopEnabled;
      this.safetyDoorCheck = safetyDoorCheck;
      this.lightCurtainCheck = lightCurtainCheck;
      this.twoHandControl = twoHandControl;
      this.timeoutSeconds = timeoutSeconds;
    }

    public override string ToString() {
      return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SafetyInterlock,string>>(new PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<SafetyInterlock,string>,Microsoft.FSharp.Core.Unit,string,string,SafetyInterlock>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Each bool is mapped to 1 or 0 and the two are subtracted, so false sorts before true and
    /// every switch step returns -1, 0 or 1. The switches are checked in the order emergency stop,
    /// door, light curtain, two-hand. For example, if this value has emergency stop on and the
    /// other has it off, the result is 1 - 0 = 1, returned without looking at the other fields.
    /// </summary>
    public int CompareTo(SafetyInterlock obj) {
      // Only the final NaN fallback reads genericComparer. The switch steps use plain integer
      // subtraction.
      IComparer genericComparer = LanguagePrimitives.GenericComparer;
      int num;
      if (this.emergencyStopEnabled) {
        num = 1;
      } else {
        num = 0;
      }
      int num2;
      if (obj.emergencyStopEnabled) {
        num2 = 1;
      } else {
        num2 = 0;
      }
      num = num - num2;
      if (num != 0) {
        return num;
      }
      genericComparer = LanguagePrimitives.GenericComparer;
      if (this.safetyDoorCheck) {
        num = 1;
      } else {
        num = 0;
      }
      if (obj.safetyDoorCheck) {
        num2 = 1;
      } else {
        num2 = 0;
      }
      num = num - num2;
      if (num != 0) {
        return num;
      }
      genericComparer = LanguagePrimitives.GenericComparer;
      if (this.lightCurtainCheck) {
        num = 1;
      } else {
        num = 0;
      }
      if (obj.lightCurtainCheck) {
        num2 = 1;
      } else {
        num2 = 0;
      }
      num = num - num2;
      if (num != 0) {
        return num;
      }
      genericComparer = LanguagePrimitives.GenericComparer;
      if (this.twoHandControl) {
        num = 1;
      } else {
        num = 0;
      }
      if (obj.twoHandControl) {
        num2 = 1;
      } else {
        num2 = 0;
      }
      num = num - num2;
      if (num != 0) {
        return num;
      }
      // For any two non-NaN timeouts, one of <, > or == holds, so 1.5 against 2.0 returns -1
      // directly. Only when at least one side is NaN do all three tests fail, and control reaches
      // the generic comparison at the end.
      genericComparer = LanguagePrimitives.GenericComparer;
      double num3 = this.timeoutSeconds;
      double num4 = obj.timeoutSeconds;
      if (num3 < num4) {
        return -1;
      }
      if (num3 > num4) {
        return 1;
      }
      if (num3 == num4) {
        return 0;
      }
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, num3, num4);
    }

    /// <summary>
    /// The unconditional cast makes null or a foreign type throw rather than compare.
    /// </summary>
    public int CompareTo(object obj) {
      return this.CompareTo((SafetyInterlock)obj);
    }

    /// <summary>
    /// Follows the same switch order and the same 1/0 subtraction as CompareTo(SafetyInterlock).
    /// The caller's comp is consulted only when a NaN timeout defeats all three numeric tests.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      SafetyInterlock safetyInterlock = (SafetyInterlock)obj;
      int num;
      if (this.emergencyStopEnabled) {
        num = 1;
      } else {
        num = 0;
      }
      int num2;
      if (safetyInterlock.emergencyStopEnabled) {
        num2 = 1;
      } else {
        num2 = 0;
      }
      num = num - num2;
      if (num != 0) {
        return num;
      }
      if (this.safetyDoorCheck) {
        num = 1;
      } else {
        num = 0;
      }
      if (safetyInterlock.safetyDoorCheck) {
        num2 = 1;
      } else {
        num2 = 0;
      }
      num = num - num2;
      if (num != 0) {
        return num;
      }
      if (this.lightCurtainCheck) {
        num = 1;
      } else {
        num = 0;
      }
      if (safetyInterlock.lightCurtainCheck) {
        num2 = 1;
      } else {
        num2 = 0;
      }
      num = num - num2;
      if (num != 0) {
        return num;
      }
      if (this.twoHandControl) {
        num = 1;
      } else {
        num = 0;
      }
      if (safetyInterlock.twoHandControl) {
        num2 = 1;
      } else {
        num2 = 0;
      }
      num = num - num2;
      if (num != 0) {
        return num;
      }
      double num3 = this.timeoutSeconds;
      double num4 = safetyInterlock.timeoutSeconds;
      if (num3 < num4) {
        return -1;
      }
      if (num3 > num4) {
        return 1;
      }
      if (num3 == num4) {
        return 0;
      }
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num3, num4);
    }

    /// <summary>
    /// Folds fields in reverse order: timeout, then two-hand, light curtain, door, and finally
    /// emergency stop. Each switch contributes 1 or 0 before the shift-and-add mixing. The first
    /// step yields C + hash(timeout) because num starts at 0.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      int num = 0;
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.timeoutSeconds) + (num << 6) + (num >> 2));
      num = -1640531527 + ((this.twoHandControl ? 1 : 0) + (num << 6) + (num >> 2));
      num = -1640531527 + ((this.lightCurtainCheck ? 1 : 0) + (num << 6) + (num >> 2));
      num = -1640531527 + ((this.safetyDoorCheck ? 1 : 0) + (num << 6) + (num >> 2));
      return -1640531527 + ((this.emergencyStopEnabled ? 1 : 0) + (num << 6) + (num >> 2));
    }

    /// <summary>
    /// Uses the F# generic equality comparer, so the hash lines up with Equals(SafetyInterlock).
    /// </summary>
    public override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Compares the timeout with plain ==, so two interlocks whose timeouts are both NaN count as
    /// unequal here. Equals(SafetyInterlock) counts the same pair as equal.
    /// </summary>
    public bool Equals(SafetyInterlock obj, IEqualityComparer comp) {
      return this.emergencyStopEnabled == obj.emergencyStopEnabled && this.safetyDoorCheck == obj.safetyDoorCheck && this.lightCurtainCheck == obj.lightCurtainCheck && this.twoHandControl == obj.twoHandControl && this.timeoutSeconds == obj.timeoutSeconds;
    }

    /// <summary>
    /// Returns false for null or any object that is not a SafetyInterlock.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      if (obj is SafetyInterlock) {
        SafetyInterlock obj2 = (SafetyInterlock)obj;
        return this.Equals(obj2, comp);
      }
      return false;
    }

    public bool Equals(SafetyInterlock obj) {
      // The extra NaN test makes a value with a NaN timeout equal to itself. Without it, such a
      // value could be stored in a hash set or dictionary but never found again.
      return this.emergencyStopEnabled == obj.emergencyStopEnabled && this.safetyDoorCheck == obj.safetyDoorCheck && this.lightCurtainCheck == obj.lightCurtainCheck && this.twoHandControl == obj.twoHandControl && (this.timeoutSeconds == obj.timeoutSeconds || (double.IsNaN(this.timeoutSeconds) && double.IsNaN(obj.timeoutSeconds)));
    }

    public override bool Equals(object obj) {
      if (obj is SafetyInterlock) {
        return this.Equals((SafetyInterlock)obj);
      }
      return false;
    }
  }

  /// <summary>
  /// Mutable description of one function block port and the tag it maps to: port name, direction,
  /// data type, tag pattern, a dummy flag, a variable name and an address. String fields start as
  /// null, and any text is accepted, including for direction. Without an Equals override, two ports
  /// with identical values are still different objects for comparison.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class FBTagMapPort {
    internal string fbPort;

    internal string direction;

    internal string dataType;

    internal string tagPattern;

    /// <summary>
    /// Defaults to false. Setting it changes no other field here.
    /// </summary>
    internal bool isDummy;

    internal string varName;

    internal string address;

    public string FBPort {
      [DebuggerNonUserCode]
      get { return this.fbPort; }
      [DebuggerNonUserCode]
      set { this.fbPort = value; }
    }

    public string Direction {
      [DebuggerNonUserCode]
      get { return this.direction; }
      [DebuggerNonUserCode]
      set { this.direction = value; }
    }

    public string DataType {
      [DebuggerNonUserCode]
      get { return this.dataType; }
      [DebuggerNonUserCode]
      set { this.dataType = value; }
    }

    public string TagPattern {
      [DebuggerNonUserCode]
      get { return this.tagPattern; }
      [DebuggerNonUserCode]
      set { this.tagPattern = value; }
    }

    public bool IsDummy {
      [DebuggerNonUserCode]
      get { return this.isDummy; }
      [DebuggerNonUserCode]
      set { this.isDummy = value; }
    }

    public string VarName {
      [DebuggerNonUserCode]
      get { return this.varName; }
      [DebuggerNonUserCode]
      set { this.varName = value; }
    }

    public string Address {
      [DebuggerNonUserCode]
      get { return this.address; }
      [DebuggerNonUserCode]
      set { this.address = value; }
    }
  }

  /// <summary>
  /// Mutable record of one function block instance, placed by flow, work, device alias and API
  /// definition names, together with the ports it owns. Every field, the port list included, is
  /// null until assigned.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class FBTagMapInstance {
    internal string fbTypeName;

    internal string flowName;

    internal string workName;

    internal string deviceAlias;

    internal string apiDefName;

    internal List<FBTagMapPort> ports;

    public string FBTypeName {
      [DebuggerNonUserCode]
      get { return this.fbTypeName; }
      [DebuggerNonUserCode]
      set { this.fbTypeName = value; }
    }

    public string FlowName {
      [DebuggerNonUserCode]
      get { return this.flowName; }
      [DebuggerNonUserCode]
      set { this.flowName = value; }
    }

    public string WorkName {
      [DebuggerNonUserCode]
      get { return this.workName; }
      [DebuggerNonUserCode]
      set { this.workName = value; }
    }

    public string DeviceAlias {
      [DebuggerNonUserCode]
      get { return this.deviceAlias; }
      [DebuggerNonUserCode]
      set { this.deviceAlias = value; }
    }

    public string ApiDefName {
      [DebuggerNonUserCode]
      get { return this.apiDefName; }
      [DebuggerNonUserCode]
      set { this.apiDefName = value; }
    }

    /// <summary>
    /// The getter returns the live list, so adding or removing ports through it changes this
    /// instance. The setter stores the caller's list by reference, so later changes made through
    /// the caller's list also show up here.
    /// </summary>
    public List<FBTagMapPort> Ports {
      [DebuggerNonUserCode]
      get { return this.ports; }
      [DebuggerNonUserCode]
      set { this.ports = value; }
    }
  }
}
