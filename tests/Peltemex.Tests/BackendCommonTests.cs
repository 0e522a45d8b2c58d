/*
 * Tests the backend's shared runtime contracts: command rejection in RuntimeSessionContract, the
 * Guid text codec of TagWriteSystem, the KnownSources lookup, JSON names of the collector config,
 * and the structural equality, hashing, ordering and printing of every record in ContractRecords.
 * For the last test, the reflection helpers Sample, Ctor and Build make two instances from the
 * same base values. They then vary one constructor argument at a time, to show that each field
 * takes part in equality and ordering.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using Microsoft.FSharp.Core;
using Peltemex.Backend.Common;
using Xunit;

namespace Peltemex.Tests;

public class BackendCommonTests
{
    /// <summary>
    /// The baseline session; Envelope's defaults match it field for field, so each case changes
    /// only what it tests.
    /// </summary>
    static RuntimeSessionIdentity Session() => new RuntimeSessionIdentity("s1", "hash", 3, "Simulation");

    static RuntimeCommandEnvelope Envelope(string session = "s1", string hash = "hash", int gen = 3, string mode = "Simulation") =>
        new RuntimeCommandEnvelope(session, hash, gen, mode, "cmd-1");

    [Fact]
    public void TryRejectCommand_AcceptsMatchingCommandIgnoringModeCase()
    {
        // A null result (F# None) means the command is accepted; the second call shows the mode is
        // matched without regard to case.
        Assert.Null(RuntimeSessionContract.tryRejectCommand(Session(), Envelope()));
        Assert.Null(RuntimeSessionContract.tryRejectCommand(Session(), Envelope(mode: "SIMULATION")));
    }

    [Fact]
    public void TryRejectCommand_ReportsFirstFailureInOrder()
    {
        string Reject(RuntimeSessionIdentity s, RuntimeCommandEnvelope c) => RuntimeSessionContract.tryRejectCommand(s, c).Value;

        // Each case breaks several checks at once, so the expected reason shows their order: a
        // blank session id is reported before the session id and generation mismatches.
        Assert.Equal(RuntimeCommandRejectReason.MissingSession, Reject(new RuntimeSessionIdentity(" ", "hash", 3, "Simulation"), Envelope(session: "x", gen: 9)));
        Assert.Equal(RuntimeCommandRejectReason.SessionMismatch, Reject(Session(), Envelope(session: "s2", hash: "other")));
        // A null envelope counts as a session mismatch, not as a missing session.
        Assert.Equal(RuntimeCommandRejectReason.SessionMismatch, Reject(Session(), null));
        // Hash matching is case-sensitive ("HASH" is not "hash") and comes before the generation
        // check.
        Assert.Equal(RuntimeCommandRejectReason.ModelHashMismatch, Reject(Session(), Envelope(hash: "HASH", gen: 4)));
        // Generation is checked before mode, and mode is reported only when everything else
        // matches.
        Assert.Equal(RuntimeCommandRejectReason.GenerationMismatch, Reject(Session(), Envelope(gen: 4, mode: "Live")));
        Assert.Equal(RuntimeCommandRejectReason.ModeMismatch, Reject(Session(), Envelope(mode: "Live")));
    }

    [Fact]
    public void TagWriteSystem_CodecRoundTripsAndTreatsBlankOrMalformedAsUnset()
    {
        var id = Guid.NewGuid();
        Assert.True(TagWriteSystem.isUnset(""));
        Assert.False(TagWriteSystem.isUnset(id.ToString()));
        // ofGuid and toGuid round-trip a Guid; a malformed or blank string gives None instead of
        // throwing, and None encodes as "".
        Assert.Equal(id, TagWriteSystem.toGuid(TagWriteSystem.ofGuid(FSharpOption<Guid>.Some(id))).Value);
        Assert.Null(TagWriteSystem.toGuid("not-a-guid"));
        Assert.Null(TagWriteSystem.toGuid(""));
        Assert.Equal("", TagWriteSystem.ofGuid(FSharpOption<Guid>.None));
    }

    [Theory]
    [InlineData("PLC", true)]
    [InlineData("scanner", false)]
    public void KnownSources_MatchIgnoringCase(string source, bool known)
    {
        Assert.Equal(known, RecordComparison.KnownSources.Contains(source));
    }

    [Fact]
    public void CollectorConfigPayload_JsonRoundTripUsesPropertyNames()
    {
        var payload = new CollectorConfigPayload(new[] {
            new CollectorConnectionConfig("line1", "vendorA", "tcp", "127.0.0.1", 5000, "", true, 1000, 50,
                Guid.NewGuid().ToString(), new[] { new CollectorTagConfig("hub.x", "D100", "int16") }) });

        // Default serializer options keep C# property names, so the lower-case names in the JSON
        // must come from the record types themselves.
        var json = JsonSerializer.Serialize(payload);
        Assert.Contains("\"connections\"", json);
        Assert.Contains("\"usbDeviceSelector\"", json);
        Assert.Contains("\"dtype\":\"int16\"", json);
        var back = JsonSerializer.Deserialize<CollectorConfigPayload>(json);
        // The deserialized arrays are new instances, so this equality and the matching hash show
        // that array fields compare by content.
        Assert.Equal(payload, back);
        Assert.Equal(payload.GetHashCode(), back.GetHashCode());
    }

    // Every runtime contract record: equal values are equal, hash alike, compare as 0 and print;
    // changing any one field makes them unequal and (for ordered records) compare as non-zero.
    static readonly Type[] ContractRecords = {
        typeof(TagWrite), typeof(PlcConnectionStatus), typeof(AbnormalPayload), typeof(LearnedDurationPayload),
        typeof(CollectorTagConfig), typeof(CollectorConnectionConfig), typeof(CollectorConfigPayload),
        typeof(RuntimeSessionIdentity), typeof(RuntimeCommandRejectedPayload), typeof(RuntimeGuidStatus),
        typeof(RuntimeGuidFlowTag), typeof(RuntimeGuidList), typeof(RuntimeGuidName), typeof(RuntimeGuidRef),
        typeof(RuntimeGuidString), typeof(RuntimeWorkStateChangedPayload), typeof(RuntimeCallStateChangedPayload),
        typeof(RuntimeStatusChangedPayload), typeof(RuntimeTokenEventPayload), typeof(RuntimeCallTimeoutPayload),
        typeof(RuntimeHomingPhaseCompletedPayload), typeof(RuntimeIndexProjection), typeof(RuntimeIOMapMappingProjection),
        typeof(RuntimeIOMapProjection), typeof(RuntimeStateSnapshot), typeof(RuntimeCommandEnvelope),
        typeof(RuntimeEmptyCommand), typeof(RuntimeStepPolicyCommand), typeof(RuntimeStepBatchCommand),
        typeof(RuntimeWorkCommand), typeof(RuntimeCallCommand), typeof(RuntimeFlowTagCommand), typeof(RuntimeIOValueCommand),
        typeof(RuntimeIOAddressCommand), typeof(RuntimeIOAddressBatchCommand), typeof(RuntimeTokenCommand),
        typeof(RuntimeAdvanceSimulationCommand), typeof(RuntimeWorkStateCommand), typeof(RuntimeCallStateCommand),
    };

    /// <summary>
    /// Variant 0 gives the base value and variant 1 a different one, e.g. int 1 vs 2 and DateTime
    /// second 0 vs 1. Arrays hold one sampled element. Any other type is taken as a record and
    /// built recursively: all base values for variant 0, and its first argument varied for variant
    /// 1.
    /// </summary>
    static object Sample(Type t, int variant = 0)
    {
        if (t == typeof(string)) return variant == 0 ? "a" : "b";
        if (t == typeof(int)) return 1 + variant;
        if (t == typeof(long) || t == typeof(long?)) return 1L + variant;
        if (t == typeof(bool)) return variant != 0;
        if (t == typeof(DateTime)) return new DateTime(2024, 1, 1, 0, 0, variant, DateTimeKind.Utc);
        if (t.IsArray)
        {
            var arr = Array.CreateInstance(t.GetElementType(), 1);
            arr.SetValue(Sample(t.GetElementType(), variant), 0);
            return arr;
        }
        return Build(t, variant == 0 ? -1 : 0);
    }

    /// <summary>
    /// The constructor with the most parameters is taken as the record's full constructor, whose
    /// parameters line up with its fields.
    /// </summary>
    static ConstructorInfo Ctor(Type t) => t.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();

    // Builds t with every argument at its base sample, except argument `vary` (if >= 0).
    static object Build(Type t, int vary)
    {
        // Argument i gets variant 1 only when i equals vary; vary = -1 builds the all-base
        // instance.
        var ps = Ctor(t).GetParameters();
        return Ctor(t).Invoke(ps.Select((p, i) => Sample(p.ParameterType, i == vary ? 1 : 0)).ToArray());
    }

    [Fact]
    public void ContractRecords_EqualityHashOrderingAndPrinting()
    {
        foreach (var t in ContractRecords)
        {
            // a and b are built separately from equal arguments, so passing needs value equality,
            // not reference equality.
            object a = Build(t, -1), b = Build(t, -1);
            Assert.True(a.Equals(b), t.Name);
            Assert.Equal(a.GetHashCode(), b.GetHashCode());
            var first = Ctor(t).GetParameters()[0].Name;
            // The printed form must contain the first parameter's name capitalised with " =", e.g.
            // a parameter projectId must print as "ProjectId =".
            Assert.Contains(char.ToUpperInvariant(first[0]) + first.Substring(1) + " =", a.ToString());
            if (a is IStructuralEquatable se)
            {
                Assert.True(se.Equals(b, LanguagePrimitives.GenericEqualityComparer), t.Name);
                Assert.Equal(se.GetHashCode(LanguagePrimitives.GenericEqualityComparer), ((IStructuralEquatable)b).GetHashCode(LanguagePrimitives.GenericEqualityComparer));
            }
            if (a is IComparable c) Assert.True(c.CompareTo(b) == 0, t.Name);
            if (a is IStructuralComparable sc) Assert.True(sc.CompareTo(b, LanguagePrimitives.GenericComparer) == 0, t.Name);

            // Each v differs from a in argument i alone, so a failure names the field that
            // equality or ordering ignores.
            for (int i = 0; i < Ctor(t).GetParameters().Length; i++)
            {
                var v = Build(t, i);
                var what = t.Name + " field " + i;
                Assert.False(a.Equals(v), what);
                if (a is IStructuralEquatable) Assert.False(((IStructuralEquatable)a).Equals(v, LanguagePrimitives.GenericEqualityComparer), what);
                if (a is IComparable ca)
                {
                    int x = ca.CompareTo(v), y = ((IComparable)v).CompareTo(a);
                    // Both directions must be non-zero and of opposite sign, so the ordering is
                    // antisymmetric for that field.
                    Assert.True(x != 0 && Math.Sign(x) == -Math.Sign(y), what);
                }
                if (a is IStructuralComparable sa)
                    Assert.True(sa.CompareTo(v, LanguagePrimitives.GenericComparer) != 0, what);
            }
        }
    }
}
