/*
 * Represents one of eight system kinds, each wrapping its own settings record, as an F#
 * discriminated union usable from C#. An abstract base holds an integer tag, and each nested case
 * class fixes that tag through its constructor. Every constructor is internal, so code outside
 * this assembly builds values only through the New... factories. It tests the kind with the Is...
 * properties or Tag, then reads the payload through the case class's Item. Equality and hashing
 * are sealed in the base, compare tags first and hand same-kind payloads to RecordHelpers, while
 * ToString, the debug display and per-case proxies use F# printf formatting.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Peltemex.Core;

using System.Collections;
/// <summary>
/// Tag values 0 to 7 are the contract of this type. Each case constructor passes its number to the
/// base, the matching Is... property compares against it, and the CompilationMapping index on the
/// factory and on Item repeats it. Changing or reordering one of these numbers without the others
/// makes the kind tests, the Tag switch and equality disagree. Because the base constructor is
/// internal, new subclasses can only be added inside this assembly.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class SystemSubmodelProperty : IEquatable<SystemSubmodelProperty>, IStructuralEquatable
{
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      public static SystemSubmodelProperty NewSimulationSystem(SimulationSystemProperties item)
      {
            // Returns a new SimulationSystem, whose constructor sets Tag to 0. The item is stored
            // as given, with no check made here.
            return new SystemSubmodelProperty.SimulationSystem(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsSimulationSystem
      {
            [DebuggerNonUserCode]
            get
            {
                  // True only for SimulationSystem instances, because among the case constructors
                  // only SimulationSystem passes 0 to the base.
                  return Tag == 0;
            }
      }

      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      public static SystemSubmodelProperty NewControlSystem(ControlSystemProperties item)
      {
            // Each call allocates a new ControlSystem. Two calls with the same payload therefore
            // give distinct references, which still compare equal when RecordHelpers reports their
            // payloads equal.
            return new SystemSubmodelProperty.ControlSystem(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsControlSystem
      {
            [DebuggerNonUserCode]
            get
            {
                  // Reads the shared Tag rather than testing the type. For a ControlSystem, Tag is
                  // 1, so IsControlSystem is true and every other Is... property is false.
                  return Tag == 1;
            }
      }

      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      public static SystemSubmodelProperty NewMonitoringSystem(MonitoringSystemProperties item)
      {
            // Builds the tag 2 case. The return type is the base class, so callers must cast to
            // MonitoringSystem to reach Item.
            return new SystemSubmodelProperty.MonitoringSystem(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsMonitoringSystem
      {
            [DebuggerNonUserCode]
            get
            {
                  // Equivalent to a type test for MonitoringSystem, since only its constructor
                  // passes 2 to the base.
                  return Tag == 2;
            }
      }

      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
      public static SystemSubmodelProperty NewLoggingSystem(LoggingSystemProperties item)
      {
            // Wraps a LoggingSystemProperties payload in the tag 3 case.
            return new SystemSubmodelProperty.LoggingSystem(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsLoggingSystem
      {
            [DebuggerNonUserCode]
            get
            {
                  // Example: for NewLoggingSystem(p).IsLoggingSystem, the constructor stored 3 in
                  // _tag, Tag returns 3 and the comparison gives true.
                  return Tag == 3;
            }
      }

      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
      public static SystemSubmodelProperty NewMaintenanceSystem(MaintenanceSystemProperties item)
      {
            // Builds the tag 4 case. The CompilationMapping index 4 on this factory matches the
            // number that MaintenanceSystem passes to the base.
            return new SystemSubmodelProperty.MaintenanceSystem(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsMaintenanceSystem
      {
            [DebuggerNonUserCode]
            get
            {
                  // True exactly for MaintenanceSystem, the only case constructor shown that
                  // passes 4.
                  return Tag == 4;
            }
      }

      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
      public static SystemSubmodelProperty NewHmiSystem(HMISystemProperties item)
      {
            // Builds the tag 5 case from an HMISystemProperties payload.
            return new SystemSubmodelProperty.HmiSystem(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsHmiSystem
      {
            [DebuggerNonUserCode]
            get
            {
                  // Like the other kind tests, this never inspects the payload, only the integer
                  // set at construction.
                  return Tag == 5;
            }
      }

      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
      public static SystemSubmodelProperty NewQualitySystem(QualitySystemProperties item)
      {
            // Builds the tag 6 case holding a QualitySystemProperties payload.
            return new SystemSubmodelProperty.QualitySystem(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsQualitySystem
      {
            [DebuggerNonUserCode]
            get
            {
                  // True exactly for QualitySystem instances, whose constructor passes 6.
                  return Tag == 6;
            }
      }

      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
      public static SystemSubmodelProperty NewCostAnalysisSystem(CostAnalysisSystemProperties item)
      {
            // Tag 7 is the highest tag in use. A ninth case would need its own nested class
            // passing 8, plus a factory, an Is... property and a proxy.
            return new SystemSubmodelProperty.CostAnalysisSystem(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsCostAnalysisSystem
      {
            [DebuggerNonUserCode]
            get
            {
                  // The case constructors shown pass only the constants 0 to 7, so exactly one
                  // Is... property is true for any of their instances.
                  return Tag == 7;
            }
      }
      /// <summary>
      /// Set once by the base constructor and readonly afterwards, so a value never changes kind.
      /// The Equals overloads compare this field on both sides before looking at payloads.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;
      /// <summary>
      /// DynamicDependency tells the trimmer to keep this type's fields, properties and nested
      /// types, so reflection over them, as %A formatting does, still finds them.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SystemSubmodelProperty))]
      [DebuggerNonUserCode]
      internal SystemSubmodelProperty(int _tag)
      {
            this._tag = _tag;
      }

      /// <summary>
      /// Public read of _tag, hidden from debugger views. Switching on it dispatches over the eight
      /// cases without type tests.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag
      {
            [DebuggerNonUserCode]
            get
            {
                  return _tag;
            }
      }
      /// <summary>
      /// Backs the DebuggerDisplay attribute and uses a different format string from ToString. The
      /// nq specifier in that attribute makes the debugger show the result without quotes.
      /// </summary>
      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay()
      {
            return PrintFormatToString(new PrintfFormat<FSharpFunc<SystemSubmodelProperty, string>, Unit, string, string>("%+0.8A")).Invoke(this);
      }

      /// <summary>
      /// Formats the whole value with F# structured %A printing, which includes the case name and
      /// payload, so the text depends on how each payload record prints.
      /// </summary>
      public override string ToString()
      {
            return PrintFormatToString(new PrintfFormat<FSharpFunc<SystemSubmodelProperty, string>, Unit, string, string, SystemSubmodelProperty>("%+A")).Invoke(this);
      }

      /// <summary>
      /// The null branch returns 0 so a null reference hashes the same way wherever this overload
      /// is reached; otherwise the hash comes from RecordHelpers.HashSystemSubmodelProperty using the given comparer.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
            if (this != null)
                  return RecordHelpers.HashSystemSubmodelProperty(comp, this, null);
            return 0;
      }

      /// <summary>
      /// Routes through the comparer overload with F#'s generic equality comparer, so both hashing
      /// entry points end in the same RecordHelpers call. Because it is sealed, no case class can
      /// change it.
      /// </summary>
      public sealed override int GetHashCode()
      {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Same shape as the typed Equals, but the comparer is passed on to RecordHelpers.EqualsSystemSubmodelPropertyWithComparer, so structural
      /// comparison of the wrapped record follows the caller's comparer instead of the default one.
      /// </summary>
      public bool Equals(SystemSubmodelProperty obj, IEqualityComparer comp)
      {
            if (this == null)
                  return obj == null;
            // A null argument never equals a live instance.
            if (obj == null)
                  return false;
            // Comparing tags before calling into RecordHelpers.EqualsSystemSubmodelPropertyWithComparer keeps that call limited to pairs of the
            // same case, where both sides are the same nested type.
            if (_tag == obj._tag)
                  return RecordHelpers.EqualsSystemSubmodelPropertyWithComparer(this, obj, comp, null);
            // Different tags return false without touching payloads; for example, a LoggingSystem
            // (tag 3) against a QualitySystem (tag 6).
            return false;
      }

      /// <summary>
      /// Non-generic structural-equality entry. A null argument or one of another type fails the
      /// pattern and yields false; otherwise the call goes to the typed comparer overload.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
            if (!(obj is SystemSubmodelProperty obj1))
                  return false;
            return Equals(obj1, comp);
      }

      /// <summary>
      /// Typed equality first checks the tag, so two different kinds are never equal even if their
      /// settings records match; only same-tag pairs reach the field comparison in RecordHelpers.EqualsSystemSubmodelProperty.
      /// </summary>
      public bool Equals(SystemSubmodelProperty obj)
      {
            if (this == null)
                  return obj == null;
            if (obj == null)
                  return false;
            // Example: NewControlSystem(a).Equals(NewControlSystem(b)) has tags 1 and 1, so the
            // answer is whatever RecordHelpers.EqualsSystemSubmodelProperty returns for that pair.
            if (_tag == obj._tag)
                  return RecordHelpers.EqualsSystemSubmodelProperty(this, obj, null);
            return false;
      }

      /// <summary>
      /// Sealed override of object equality, so dictionaries and sets holding these values use the
      /// tag-first comparison. Non-union arguments, including null, give false.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
            if (!(obj is SystemSubmodelProperty obj1))
                  return false;
            return Equals(obj1);
      }

      /// <summary>
      /// Tag 0 case holding a SimulationSystemProperties record. The debugger shows it through
      /// SimulationSystemDebugTypeProxy, and the inherited sealed Equals and GetHashCode decide its
      /// equality.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(SimulationSystemDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class SimulationSystem : SystemSubmodelProperty
      {
            /// <summary>
            /// Readonly and internal, so the debug proxy can read the field directly while other
            /// code reads it through Item.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly SimulationSystemProperties item;
            /// <summary>
            /// Passing 0 here is what makes IsSimulationSystem true for this instance.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SystemSubmodelProperty))]
            [DebuggerNonUserCode]
            internal SimulationSystem(SimulationSystemProperties item)
                : base(0)
            {
                  this.item = item;
            }

            /// <summary>
            /// Returns the stored payload reference unchanged. The CompilationMapping arguments
            /// name case 0, field 0.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public SimulationSystemProperties Item
            {
                  [DebuggerNonUserCode]
                  get
                  {
                        return item;
                  }
            }
      }
      /// <summary>
      /// Tag 1 case. From a base reference, code reaches it by checking IsControlSystem or Tag == 1
      /// and then casting.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(ControlSystemDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class ControlSystem : SystemSubmodelProperty
      {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ControlSystemProperties item;
            /// <summary>
            /// Internal, so code outside this assembly gets instances only from NewControlSystem.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SystemSubmodelProperty))]
            [DebuggerNonUserCode]
            internal ControlSystem(ControlSystemProperties item)
                : base(1)
            {
                  this.item = item;
            }

            /// <summary>
            /// Read-only, with no setter, so the payload reference is fixed for the life of the
            /// instance.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public ControlSystemProperties Item
            {
                  [DebuggerNonUserCode]
                  get
                  {
                        return item;
                  }
            }
      }
      /// <summary>
      /// Tag 2 case for MonitoringSystemProperties. It has the same layout as the other cases and
      /// differs only in payload type and tag.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(MonitoringSystemDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class MonitoringSystem : SystemSubmodelProperty
      {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly MonitoringSystemProperties item;
            /// <summary>
            /// The DynamicDependency attribute names the base type, so trimming keeps the base
            /// fields and properties that this case inherits.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SystemSubmodelProperty))]
            [DebuggerNonUserCode]
            internal MonitoringSystem(MonitoringSystemProperties item)
                : base(2)
            {
                  this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public MonitoringSystemProperties Item
            {
                  [DebuggerNonUserCode]
                  get
                  {
                        return item;
                  }
            }
      }
      /// <summary>
      /// Tag 3 case wrapping LoggingSystemProperties.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(LoggingSystemDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class LoggingSystem : SystemSubmodelProperty
      {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly LoggingSystemProperties item;
            /// <summary>
            /// base(3) must stay in step with the comparison against 3 in IsLoggingSystem and with
            /// index 3 on NewLoggingSystem.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SystemSubmodelProperty))]
            [DebuggerNonUserCode]
            internal LoggingSystem(LoggingSystemProperties item)
                : base(3)
            {
                  this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public LoggingSystemProperties Item
            {
                  [DebuggerNonUserCode]
                  get
                  {
                        return item;
                  }
            }
      }
      /// <summary>
      /// Tag 4 case wrapping MaintenanceSystemProperties.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(MaintenanceSystemDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class MaintenanceSystem : SystemSubmodelProperty
      {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly MaintenanceSystemProperties item;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SystemSubmodelProperty))]
            [DebuggerNonUserCode]
            internal MaintenanceSystem(MaintenanceSystemProperties item)
                : base(4)
            {
                  this.item = item;
            }

            /// <summary>
            /// CompilationMapping(Field, 4, 0) marks this property as field 0, the only field, of
            /// case 4.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public MaintenanceSystemProperties Item
            {
                  [DebuggerNonUserCode]
                  get
                  {
                        return item;
                  }
            }
      }
      /// <summary>
      /// Tag 5 case; its payload type is HMISystemProperties.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(HmiSystemDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class HmiSystem : SystemSubmodelProperty
      {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly HMISystemProperties item;
            /// <summary>
            /// base(5) is the value that IsHmiSystem compares against.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SystemSubmodelProperty))]
            [DebuggerNonUserCode]
            internal HmiSystem(HMISystemProperties item)
                : base(5)
            {
                  this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            public HMISystemProperties Item
            {
                  [DebuggerNonUserCode]
                  get
                  {
                        return item;
                  }
            }
      }
      /// <summary>
      /// Tag 6 case wrapping QualitySystemProperties.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(QualitySystemDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class QualitySystem : SystemSubmodelProperty
      {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly QualitySystemProperties item;
            /// <summary>
            /// Passing 6 ties this constructor to IsQualitySystem and to the CompilationMapping
            /// index on NewQualitySystem.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SystemSubmodelProperty))]
            [DebuggerNonUserCode]
            internal QualitySystem(QualitySystemProperties item)
                : base(6)
            {
                  this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
            public QualitySystemProperties Item
            {
                  [DebuggerNonUserCode]
                  get
                  {
                        return item;
                  }
            }
      }
      /// <summary>
      /// Tag 7 case wrapping CostAnalysisSystemProperties; it is the last case.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(CostAnalysisSystemDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class CostAnalysisSystem : SystemSubmodelProperty
      {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly CostAnalysisSystemProperties item;
            /// <summary>
            /// base(7) fixes the tag that IsCostAnalysisSystem tests.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SystemSubmodelProperty))]
            [DebuggerNonUserCode]
            internal CostAnalysisSystem(CostAnalysisSystemProperties item)
                : base(7)
            {
                  this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
            public CostAnalysisSystemProperties Item
            {
                  [DebuggerNonUserCode]
                  get
                  {
                        return item;
                  }
            }
      }
      /// <summary>
      /// Debugger view for SimulationSystem. In the debugger's expanded view, the raw fields are
      /// replaced by a single Item row showing the payload.
      /// </summary>
      [SpecialName]
      internal class SimulationSystemDebugTypeProxy
      {
            /// <summary>
            /// Hidden so the expanded view lists only Item, not the wrapped case object.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal SimulationSystem _obj;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SystemSubmodelProperty))]
            [DebuggerNonUserCode]
            public SimulationSystemDebugTypeProxy(SimulationSystem obj)
            {
                  // The debugger passes in the instance being inspected, and the proxy keeps it
                  // for Item to read from.
                  _obj = obj;
            }

            [DebuggerNonUserCode]
            public SimulationSystemProperties Item
            {
                  [DebuggerNonUserCode]
                  get
                  {
                        // Reads the internal field directly, giving the same reference as
                        // SimulationSystem.Item.
                        return _obj.item;
                  }
            }
      }
      /// <summary>
      /// Debugger view for ControlSystem that shows only its payload.
      /// </summary>
      [SpecialName]
      internal class ControlSystemDebugTypeProxy
      {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ControlSystem _obj;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SystemSubmodelProperty))]
            [DebuggerNonUserCode]
            public ControlSystemDebugTypeProxy(ControlSystem obj)
            {
                  _obj = obj;
            }

            [DebuggerNonUserCode]
            public ControlSystemProperties Item
            {
                  [DebuggerNonUserCode]
                  get
                  {
                        // Same reference that ControlSystem.Item returns.
                        return _obj.item;
                  }
            }
      }
      /// <summary>
      /// Debugger view for MonitoringSystem that shows only its payload.
      /// </summary>
      [SpecialName]
      internal class MonitoringSystemDebugTypeProxy
      {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal MonitoringSystem _obj;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SystemSubmodelProperty))]
            [DebuggerNonUserCode]
            public MonitoringSystemDebugTypeProxy(MonitoringSystem obj)
            {
                  _obj = obj;
            }

            [DebuggerNonUserCode]
            public MonitoringSystemProperties Item
            {
                  [DebuggerNonUserCode]
                  get
                  {
                        return _obj.item;
                  }
            }
      }
      /// <summary>
      /// Debugger view for LoggingSystem that shows only its payload.
      /// </summary>
      [SpecialName]
      internal class LoggingSystemDebugTypeProxy
      {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal LoggingSystem _obj;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SystemSubmodelProperty))]
            [DebuggerNonUserCode]
            public LoggingSystemDebugTypeProxy(LoggingSystem obj)
            {
                  _obj = obj;
            }

            [DebuggerNonUserCode]
            public LoggingSystemProperties Item
            {
                  [DebuggerNonUserCode]
                  get
                  {
                        return _obj.item;
                  }
            }
      }
      /// <summary>
      /// Debugger view for MaintenanceSystem that shows only its payload.
      /// </summary>
      [SpecialName]
      internal class MaintenanceSystemDebugTypeProxy
      {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal MaintenanceSystem _obj;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SystemSubmodelProperty))]
            [DebuggerNonUserCode]
            public MaintenanceSystemDebugTypeProxy(MaintenanceSystem obj)
            {
                  _obj = obj;
            }

            [DebuggerNonUserCode]
            public MaintenanceSystemProperties Item
            {
                  [DebuggerNonUserCode]
                  get
                  {
                        return _obj.item;
                  }
            }
      }
      /// <summary>
      /// Debugger view for HmiSystem. Its Item is typed HMISystemProperties, matching the case's
      /// field.
      /// </summary>
      [SpecialName]
      internal class HmiSystemDebugTypeProxy
      {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal HmiSystem _obj;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SystemSubmodelProperty))]
            [DebuggerNonUserCode]
            public HmiSystemDebugTypeProxy(HmiSystem obj)
            {
                  _obj = obj;
            }

            [DebuggerNonUserCode]
            public HMISystemProperties Item
            {
                  [DebuggerNonUserCode]
                  get
                  {
                        return _obj.item;
                  }
            }
      }
      /// <summary>
      /// Debugger view for QualitySystem that shows only its payload.
      /// </summary>
      [SpecialName]
      internal class QualitySystemDebugTypeProxy
      {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal QualitySystem _obj;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SystemSubmodelProperty))]
            [DebuggerNonUserCode]
            public QualitySystemDebugTypeProxy(QualitySystem obj)
            {
                  _obj = obj;
            }

            [DebuggerNonUserCode]
            public QualitySystemProperties Item
            {
                  [DebuggerNonUserCode]
                  get
                  {
                        return _obj.item;
                  }
            }
      }
      /// <summary>
      /// Debugger view for CostAnalysisSystem, named in that class's DebuggerTypeProxy attribute.
      /// </summary>
      [SpecialName]
      internal class CostAnalysisSystemDebugTypeProxy
      {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal CostAnalysisSystem _obj;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SystemSubmodelProperty))]
            [DebuggerNonUserCode]
            public CostAnalysisSystemDebugTypeProxy(CostAnalysisSystem obj)
            {
                  _obj = obj;
            }

            [DebuggerNonUserCode]
            public CostAnalysisSystemProperties Item
            {
                  [DebuggerNonUserCode]
                  get
                  {
                        // Reads the internal item field of the wrapped CostAnalysisSystem
                        // directly.
                        return _obj.item;
                  }
            }
      }
}
