/*
 * Holds logging settings at system, flow and work level as mutable property bags, plus a closed
 * set of asset lifecycle stages. The three property classes only store values and run no logic of
 * their own. LifecycleStage exposes nine shared instances, each carrying an integer tag from 0 to
 * 8. Its equality, hashing and ordering all read only that tag, so stages compare by their
 * position from Planning through Retired.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.Json;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    /// <summary>
    /// System-wide logging settings. Nothing in this class assigns initial values, so the string
    /// and list properties stay null until a caller or the base class fills them.
    /// </summary>
    [Serializable]
    public class LoggingSystemProperties : PropertiesBase<LoggingSystemProperties>
    {
        public FSharpOption<string> EngineVersion { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }
        public FSharpOption<string> LangVersion { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }
        public FSharpOption<string> Author { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }
        public FSharpOption<DateTimeOffset> DateTime { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }
        public FSharpOption<string> IRI { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }
        public FSharpOption<string> SystemType { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }
        public bool EnableAutoLogging { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }
        /// <summary>
        /// A free-form string; this class does not check it against any set of allowed levels.
        /// </summary>
        public string LogLevel { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }
        public bool LogToFile { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }
        public bool LogToDatabase { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }
        public string LogFilePath { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }
        /// <summary>
        /// No range is enforced here, so zero or negative values are accepted as they stand.
        /// </summary>
        public int RetentionDays { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }
        public List<string> UserTags { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }
        public List<SignalPolicy> SignalPolicies { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }
    }

    [Serializable]
    public class LoggingFlowProperties : PropertiesBase<LoggingFlowProperties>
    {
        /// <summary>
        /// Stored as given, with no lower bound and no check against MinSampleSize.
        /// </summary>
        public double BottleneckThresholdMultiplier { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }
        public int MinSampleSize { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }
    }

    [Serializable]
    public class LoggingWorkProperties : CommonWorkProperties<LoggingWorkProperties>
    {
        /// <summary>
        /// Optional, so an unset duration is distinct from a zero TimeSpan.
        /// </summary>
        public FSharpOption<TimeSpan> Duration { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }
        /// <summary>
        /// GoingCount, AverageDuration, M2 and StdDevDuration are independent setters, and nothing
        /// in this class recomputes one when another changes, so callers must update them together
        /// to keep them consistent.
        /// </summary>
        public int GoingCount { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }
        public double AverageDuration { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }
        public double M2 { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }
        public double StdDevDuration { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }
    }

    [Serializable]
    public sealed class LifecycleStage : IEquatable<LifecycleStage>, IStructuralEquatable, IComparable<LifecycleStage>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The only state of a stage, and the sole input to equality, hashing, ordering and
        /// ToString.
        /// </summary>
        internal readonly int _tag;

        /// <summary>
        /// Only these nine instances are created in this class. Each tag matches its Is* property,
        /// so Tag == 4 is Operation.
        /// </summary>
        private static readonly LifecycleStage _planning = new LifecycleStage(0);
        private static readonly LifecycleStage _procurement = new LifecycleStage(1);
        private static readonly LifecycleStage _installation = new LifecycleStage(2);
        private static readonly LifecycleStage _commissioning = new LifecycleStage(3);
        private static readonly LifecycleStage _operation = new LifecycleStage(4);
        private static readonly LifecycleStage _maintenance = new LifecycleStage(5);
        private static readonly LifecycleStage _upgrade = new LifecycleStage(6);
        private static readonly LifecycleStage _decommission = new LifecycleStage(7);
        private static readonly LifecycleStage _retired = new LifecycleStage(8);

        /// <summary>
        /// Because the constructor is internal, code outside the assembly can only reach the nine
        /// static stages.
        /// </summary>
        [DebuggerNonUserCode]
        internal LifecycleStage(int tag)
        {
            _tag = tag;
        }

        public static LifecycleStage Planning => _planning;
        public bool IsPlanning => Tag == 0;

        public static LifecycleStage Procurement => _procurement;
        public bool IsProcurement => Tag == 1;

        public static LifecycleStage Installation => _installation;
        public bool IsInstallation => Tag == 2;

        public static LifecycleStage Commissioning => _commissioning;
        public bool IsCommissioning => Tag == 3;

        public static LifecycleStage Operation => _operation;
        public bool IsOperation => Tag == 4;

        public static LifecycleStage Maintenance => _maintenance;
        public bool IsMaintenance => Tag == 5;

        public static LifecycleStage Upgrade => _upgrade;
        public bool IsUpgrade => Tag == 6;

        public static LifecycleStage Decommission => _decommission;
        public bool IsDecommission => Tag == 7;

        public static LifecycleStage Retired => _retired;
        public bool IsRetired => Tag == 8;

        public int Tag => _tag;

        /// <summary>
        /// Tags 0 to 7 map to their own names, and any other tag falls through to "Retired".
        /// </summary>
        public override string ToString()
        {
            switch (_tag)
            {
                case 0: return "Planning";
                case 1: return "Procurement";
                case 2: return "Installation";
                case 3: return "Commissioning";
                case 4: return "Operation";
                case 5: return "Maintenance";
                case 6: return "Upgrade";
                case 7: return "Decommission";
                default: return "Retired";
            }
        }

        /// <summary>
        /// A null argument sorts before every stage. Tags lie between 0 and 8, so the subtraction
        /// cannot overflow. For example, Operation (4) compared with Planning (0) gives 4, which
        /// places Operation after Planning.
        /// </summary>
        public int CompareTo(LifecycleStage obj)
        {
            if (obj == null)
            {
                return 1;
            }
            return _tag - obj._tag;
        }

        /// <summary>
        /// A non-null argument that is not a LifecycleStage makes the cast throw
        /// InvalidCastException. A null argument passes the cast and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((LifecycleStage)obj);
        }

        /// <summary>
        /// The supplied comparer is ignored, and ordering is by tag alone.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            return CompareTo((LifecycleStage)obj);
        }

        /// <summary>
        /// The hash is the tag itself, so equal stages always hash alike and the nine stages never
        /// collide.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            return _tag;
        }

        public override int GetHashCode()
        {
            return _tag;
        }

        public bool Equals(LifecycleStage obj, IEqualityComparer comp)
        {
            return Equals(obj);
        }

        /// <summary>
        /// A null argument or any non-stage object yields false without throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            LifecycleStage other = obj as LifecycleStage;
            if (other != null)
            {
                return Equals(other, comp);
            }
            return false;
        }

        /// <summary>
        /// Two stages with the same tag are equal even if they are different instances.
        /// </summary>
        public bool Equals(LifecycleStage obj)
        {
            if (obj == null)
            {
                return false;
            }
            return _tag == obj._tag;
        }

        public override bool Equals(object obj)
        {
            LifecycleStage other = obj as LifecycleStage;
            if (other != null)
            {
                return Equals(other);
            }
            return false;
        }
    }
}
