/*
 * Checks a model against rules V1–V10 and the ABN-R1 to ABN-R3 duration-range rules, and reports
 * problems as ValidationIssue values. Each validator takes one model element (ApiDef, ApiCall, a
 * device's ApiDefs or a Work) and returns either an F# option, which is null when there is no
 * issue, or an F# list with zero or more issues. Validators share no state and can be called in
 * any order. Severity and ValidationIssue give F#-style equality and ordering, so collected issues
 * can be compared, deduplicated or sorted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    /// V1~V10 검증 규칙.
    ///
    /// Model 만으로 판정 가능한 규칙만 포함.
    ///
    /// 소비자: Studio 검증 UI / 정적 분석 도구
    public static partial class V10Validation
    {
        /// 검증 이슈 심각도.
        [Serializable]
        public sealed class Severity : IEquatable<Severity>, IStructuralEquatable, IComparable<Severity>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Error holds 0 and Warning holds 1; the private constructor means these two instances
            /// are the only values, so every comparison reduces to this integer.
            /// </summary>
            private readonly int _tag;

            private Severity(int tag)
            {
                _tag = tag;
            }

            /// 반드시 수정 필요 — 엔진 실행 불능 수준
            public static Severity Error { get; } = new Severity(0);

            /// 의도 불명확 — intentional 가능성 있으나 확인 필요
            public static Severity Warning { get; } = new Severity(1);

            public int Tag => _tag;

            public bool IsError => _tag == Error._tag;

            public bool IsWarning => _tag == Warning._tag;

            /// <summary>
            /// Any value that is not Error prints as "Warning".
            /// </summary>
            public override string ToString() => IsError ? "Error" : "Warning";

            /// <summary>
            /// A null argument counts as smaller, and the tag difference puts Error before Warning:
            /// Error.CompareTo(Warning) gives 0 - 1 = -1.
            /// </summary>
            public int CompareTo(Severity obj)
            {
                if (obj is null) return 1;
                return _tag - obj._tag;
            }

            public int CompareTo(object obj) => CompareTo((Severity)obj);

            /// <summary>
            /// The comparer argument is ignored because the order depends only on the tag.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) => CompareTo((Severity)obj);

            /// <summary>
            /// The hash is the tag itself, which keeps it consistent with Equals.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) => _tag;

            public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            public bool Equals(Severity obj) => obj is not null && _tag == obj._tag;

            public bool Equals(object obj, IEqualityComparer comp) => obj is Severity other && Equals(other);

            public override bool Equals(object obj) => obj is Severity other && Equals(other);
        }

        /// 검증 이슈 레코드.
        [Serializable]
        public sealed class ValidationIssue : IEquatable<ValidationIssue>, IStructuralEquatable, IComparable<ValidationIssue>, IComparable, IStructuralComparable
        {
            public ValidationIssue(string rule, Severity severity, string message)
            {
                Rule = rule;
                Severity = severity;
                Message = message;
            }

            /// "V1" ~ "V10", "ABN-R1" ~ "ABN-R3"
            public string Rule { get; }

            public Severity Severity { get; }

            /// 사람이 읽을 요약
            public string Message { get; }

            public override string ToString() =>
                $"{{ Rule = \"{Rule}\"; Severity = {Severity}; Message = \"{Message}\" }}";

            /// <summary>
            /// All comparison paths go through the three-key overload below; the non-generic
            /// overload throws InvalidCastException for an object that is not a ValidationIssue.
            /// </summary>
            public int CompareTo(ValidationIssue obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

            public int CompareTo(object obj) => CompareTo((ValidationIssue)obj);

            /// <summary>
            /// Issues are ordered by Rule, then Severity, then Message, using ordinal string order.
            /// Because of this, "V10" sorts before "V2": the second characters compare as '1'
            /// (0x31) &lt; '2' (0x32).
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                var other = (ValidationIssue)obj;
                if (other is null) return 1;
                int result = string.CompareOrdinal(Rule, other.Rule);
                if (result != 0) return result;
                // Severity.CompareTo ignores comp, so Error issues come before Warning issues
                // within the same rule.
                result = Severity.CompareTo(other.Severity, comp);
                if (result != 0) return result;
                return string.CompareOrdinal(Message, other.Message);
            }

            /// <summary>
            /// This hash uses the same three fields as Equals, so equal issues always get equal
            /// hashes.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) =>
                HashCode.Combine(Rule, Severity.GetHashCode(comp), Message);

            public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// string.Equals compares ordinally and treats two nulls as equal, so issues built with
            /// null Rule or Message can still be equal.
            /// </summary>
            public bool Equals(ValidationIssue obj) =>
                obj is not null
                && string.Equals(Rule, obj.Rule)
                && Severity.Equals(obj.Severity)
                && string.Equals(Message, obj.Message);

            public bool Equals(object obj, IEqualityComparer comp) => obj is ValidationIssue other && Equals(other);

            public override bool Equals(object obj) => obj is ValidationIssue other && Equals(other);
        }

        /// V1 — ActionType≠Virtual 이면 OutTag 필수.
        /// `ApiCall.OutTag` 가 실제 결합 증거 → ApiCall 단위 검증.
        public static FSharpOption<ValidationIssue> validateApiCallV1(ApiDef apiDef, ApiCall apiCall)
        {
            // A virtual action needs no physical output, so the rule passes. A null ActionType
            // does not match this pattern and goes on to the OutTag check.
            if (apiDef.ActionType is { IsVirtual: true })
                return FSharpOption<ValidationIssue>.None;
            // An F# None option is represented as null, so this test means OutTag is None.
            if (apiCall.OutTag == null)
                return FSharpOption<ValidationIssue>.Some(
                    new ValidationIssue("V1", Severity.Error,
                        $"ApiCall '{apiCall.Name}' — ActionType≠Virtual ⇒ OutTag 필수"));
            return FSharpOption<ValidationIssue>.None;
        }

        /// V2 — SensingType≠Virtual 이면 InTag 필수.
        /// `ApiCall.InTag` 가 실제 결합 증거 → ApiCall 단위 검증.
        public static FSharpOption<ValidationIssue> validateApiCallV2(ApiDef apiDef, ApiCall apiCall)
        {
            // This is a type pattern on the Virtual case; every other sensing case, including a
            // null SensingType, needs an InTag.
            if (apiDef.SensingType is SensingType.Virtual)
                return FSharpOption<ValidationIssue>.None;
            if (apiCall.InTag == null)
                return FSharpOption<ValidationIssue>.Some(
                    new ValidationIssue("V2", Severity.Error,
                        $"ApiCall '{apiCall.Name}' — SensingType≠Virtual ⇒ InTag 필수"));
            return FSharpOption<ValidationIssue>.None;
        }

        /// V3 — TimeOption.ms > 0 (0 은 의미 없음 · 음수는 버그).
        internal static FSharpOption<ValidationIssue> timeMsCheck(string ctx, FSharpOption<int> ms)
        {
            // A null ms means None, meaning no time is set, and that passes. Some 0 or Some -5
            // produces an issue that shows the value; Some 250 passes.
            if (ms != null && ms.Value <= 0)
                return FSharpOption<ValidationIssue>.Some(
                    new ValidationIssue("V3", Severity.Error,
                        $"{ctx} — TimeOption ms 는 양의 정수 (실제: {ms.Value})"));
            return FSharpOption<ValidationIssue>.None;
        }

        /// V3 — ActionType/SensingType 의 TimeOption 이 양의 정수인지.
        public static FSharpList<ValidationIssue> validateApiDefV3(ApiDef apiDef)
        {
            // Only Pulse and Normal actions carry an optional time; every other action case gives
            // None, so those cases are never checked.
            FSharpOption<int> actionTimeMs = apiDef.ActionType switch
            {
                ActionType.Pulse pulse => pulse.timeMs,
                ActionType.Normal normal => normal.timeMs,
                _ => FSharpOption<int>.None
            };
            // Latch and Virtual sensing always carry a time, so it is wrapped in Some to be
            // checked; Normal carries an optional time, and other cases are skipped.
            FSharpOption<int> sensingTimeMs = apiDef.SensingType switch
            {
                SensingType.Latch latch => FSharpOption<int>.Some(latch.timeMs),
                SensingType.Virtual virtualSensing => FSharpOption<int>.Some(virtualSensing.timeMs),
                SensingType.Normal normal => normal.timeMs,
                _ => FSharpOption<int>.None
            };
            var checks = new[]
            {
                timeMsCheck($"ApiDef '{apiDef.Name}' ActionType", actionTimeMs),
                timeMsCheck($"ApiDef '{apiDef.Name}' SensingType", sensingTimeMs)
            };
            // None results are null and are dropped. The list keeps the action issue before the
            // sensing issue and has at most two entries.
            return ListModule.OfSeq(checks.Where(check => check != null).Select(check => check.Value));
        }

        /// V5 — Spec type ≡ IOTag.DataType (warning).
        internal static bool valueSpecMatchesDataType(ValueSpec spec, IOTagDataType dataType)
        {
            // VNone 은 InputSpec.Expr 처럼 V5 스킵
            if (spec.IsUndefinedValue) return true;
            // VNone 다음의 값 케이스들은 IOTagDataType 케이스와 같은 순서로 대응한다.
            return spec.Tag - 1 == dataType.Tag;
        }

        /// V5 — InputSpec Spec ≡ InTag.DataType, OutputSpec Spec ≡ OutTag.DataType.
        /// 각각 InTag/OutTag Some 일 때만 체크.
        public static FSharpList<ValidationIssue> validateApiCallV5(ApiCall apiCall)
        {
            var issues = new List<ValidationIssue>();
            var inTag = apiCall.InTag;
            // Each check runs only when its tag is Some. Both checks can fire, and the input
            // warning is added before the output warning.
            if (inTag != null && !valueSpecMatchesDataType(apiCall.InputSpec, inTag.Value.DataType))
                issues.Add(new ValidationIssue("V5", Severity.Warning,
                    $"ApiCall '{apiCall.Name}' — InputSpec type ≢ InTag.DataType ({inTag.Value.DataType})"));
            var outTag = apiCall.OutTag;
            if (outTag != null && !valueSpecMatchesDataType(apiCall.OutputSpec, outTag.Value.DataType))
                issues.Add(new ValidationIssue("V5", Severity.Warning,
                    $"ApiCall '{apiCall.Name}' — OutputSpec type ≢ OutTag.DataType ({outTag.Value.DataType})"));
            return ListModule.OfSeq(issues);
        }

        /// V6 — Latched ApiDef 중복 (warning, intentional 가능).
        /// Device 단위 Latched 개수 ≥ 2 시 경고 (정보성).
        public static FSharpList<ValidationIssue> validateDeviceV6(Guid deviceId, FSharpList<ApiDef> apiDefs)
        {
            // apiDefs can include definitions of other devices; only those whose ParentId equals
            // deviceId and whose action is Latch are counted.
            var latched = apiDefs
                .Where(ad => ad.ParentId == deviceId && ad.ActionType.IsLatch)
                .ToList();
            // Zero or one latched definition cannot conflict, so an empty list is returned.
            if (latched.Count < 2)
                return FSharpList<ValidationIssue>.Empty;
            // Names appear in the same order as in apiDefs, and all latched definitions are
            // reported together in one warning.
            var names = string.Join(", ", latched.Select(ad => ad.Name));
            return FSharpList<ValidationIssue>.Cons(
                new ValidationIssue("V6", Severity.Warning,
                    $"Device '{deviceId}' — Latched ApiDef 충돌 가능 ({names}) — intentional?"),
                FSharpList<ValidationIssue>.Empty);
        }

        /// <summary>
        /// Used only to format messages. The cast truncates the fractional milliseconds toward
        /// zero, so 1.9 ms gives 1 and -1.5 ms gives -1.
        /// </summary>
        internal static long durationMs(TimeSpan value)
        {
            return (long)value.TotalMilliseconds;
        }

        internal static ValidationIssue abnormalRangeIssue(string rule, Severity severity, Work work, string message)
        {
            return new ValidationIssue(rule, severity, $"Work '{work.Name}' — {message}");
        }

        internal static void addAbnormalRangeIssue(Work work, List<ValidationIssue> issues, string rule, Severity severity, string message)
        {
            issues.Add(abnormalRangeIssue(rule, severity, work, message));
        }

        /// Work AbnormalDuration 범위 정합성.
        /// MinDuration/MaxDuration 0 이상, Min≤Max, Duration 이 Min/Max 와 정합.
        public static FSharpList<ValidationIssue> validateWorkAbnormalDurationRange(Work work)
        {
            // Issues are added in a fixed order: min sign, max sign, min/max order, then Duration
            // against Min and against Max.
            var issues = new List<ValidationIssue>();
            var minDuration = work.MinDuration;
            if (minDuration != null && minDuration.Value < TimeSpan.Zero)
                addAbnormalRangeIssue(work, issues, "ABN-R1", Severity.Error,
                    $"MinDuration 은 0 이상이어야 함 (실제: {durationMs(minDuration.Value)}ms)");

            var maxDuration = work.MaxDuration;
            if (maxDuration != null && maxDuration.Value < TimeSpan.Zero)
                addAbnormalRangeIssue(work, issues, "ABN-R1", Severity.Error,
                    $"MaxDuration 은 0 이상이어야 함 (실제: {durationMs(maxDuration.Value)}ms)");

            // ABN-R2 is tested only when both bounds are non-negative, so a bound that already
            // failed ABN-R1 does not also produce an ordering error.
            if (minDuration != null && maxDuration != null)
            {
                var minD = minDuration.Value;
                var maxD = maxDuration.Value;
                if (minD >= TimeSpan.Zero && maxD >= TimeSpan.Zero && maxD < minD)
                    addAbnormalRangeIssue(work, issues, "ABN-R2", Severity.Error,
                        $"MaxDuration 은 MinDuration 이상이어야 함 (Min={durationMs(minD)}ms, Max={durationMs(maxD)}ms)");
            }

            // The ABN-R3 checks do not depend on ABN-R1 or ABN-R2 passing. For example, Min=500
            // ms, Max=200 ms and Duration=300 ms give an ABN-R2 error, a below-Min warning (300 <
            // 500) and an above-Max warning (300 > 200), so three issues in total.
            var duration = work.Duration;
            if (duration != null && minDuration != null && duration.Value < minDuration.Value)
                addAbnormalRangeIssue(work, issues, "ABN-R3", Severity.Warning,
                    $"Duration 이 MinDuration 보다 작음 (Duration={durationMs(duration.Value)}ms, Min={durationMs(minDuration.Value)}ms)");

            // Duration equal to a bound is accepted, because both comparisons are strict.
            if (duration != null && maxDuration != null && duration.Value > maxDuration.Value)
                addAbnormalRangeIssue(work, issues, "ABN-R3", Severity.Warning,
                    $"Duration 이 MaxDuration 보다 큼 (Duration={durationMs(duration.Value)}ms, Max={durationMs(maxDuration.Value)}ms)");

            return ListModule.OfSeq(issues);
        }
    }
}
