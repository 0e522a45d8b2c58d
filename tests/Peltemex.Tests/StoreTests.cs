/*
 * Tests for the project store: read queries over the entity dictionaries, the parent index and
 * parent lookup, the validation batch, undoable add, remove and mutate with transactions, and name
 * sanitising. Each test builds a fresh Fixture, which fills the store dictionaries directly, so no
 * undo history exists when a test starts. Only the tracked edits made through StoreAuthoring are
 * what Undo later reverses. Undo returns false once nothing is left to reverse, and the tests use
 * this to count recorded changes.
 */
using System;
using System.Linq;
using Microsoft.FSharp.Core;
using Peltemex.Core;
using Peltemex.Core.Store;
using Peltemex.Editor;
using Peltemex.Store;
using Xunit;

namespace Peltemex.Tests;

public class StoreTests
{
    // A project with one active system S and one device system D; S has flow F with works W1, W2
    // and W1copy (a copy of W1); W1 has call C1 (and C1copy) holding ApiCall AC on ApiDef AD of D.
    sealed class Fixture
    {
        /// <summary>
        /// The entities below are wired by ParentId and OriginalId and put straight into the store
        /// dictionaries, bypassing undo tracking.
        /// </summary>
        public readonly DsStore Store = new DsStore();
        public readonly Project P = new Project { Name = "P" };
        public readonly DsSystem S = new DsSystem { Name = "S" };
        public readonly DsSystem D = new DsSystem { Name = "D" };
        public readonly Flow F = new Flow { Name = "F" };
        public readonly Work W1 = new Work { Name = "W1" }, W2 = new Work { Name = "W2" }, W1Copy = new Work { Name = "W1c" };
        public readonly Call C1 = new Call { Name = "C1" }, C1Copy = new Call { Name = "C1c" };
        public readonly ApiDef AD = new ApiDef { Name = "Adv" };
        public readonly ApiCall AC = new ApiCall { Name = "AC" };
        /// <summary>
        /// Assigned in the constructor because it needs the ids of S, W1 and W2.
        /// </summary>
        public readonly ArrowBetweenWorks AW;
        public readonly ArrowBetweenCalls ACa;

        public Fixture()
        {
            P.ActiveSystemIds.Add(S.Id);
            P.PassiveSystemIds.Add(D.Id);
            F.ParentId = S.Id;
            W1.ParentId = W2.ParentId = W1Copy.ParentId = F.Id;
            // Marks W1Copy as a copy, and resolveOriginalWorkId follows this link back to W1.
            W1Copy.OriginalId = FSharpOption<Guid>.Some(W1.Id);
            C1.ParentId = C1Copy.ParentId = W1.Id;
            C1Copy.OriginalId = FSharpOption<Guid>.Some(C1.Id);
            AD.ParentId = D.Id;
            // Normal action and sensing types let the fixture pass validation. The Latch variants
            // in the issue test are what raise V3 and V6.
            AD.ActionType = ActionType.NewNormal(null);
            AD.SensingType = SensingType.NewNormal(null);
            AC.ApiDefId = FSharpOption<Guid>.Some(AD.Id);
            // With both tags set, V1 and V2 do not fire on the fixture, whereas a tagless call
            // reports them.
            AC.InTag = FSharpOption<IOTag>.Some(new IOTag("x", "%IX0.0", ""));
            AC.OutTag = FSharpOption<IOTag>.Some(new IOTag("y", "%QX0.0", ""));
            // The same ApiCall instance sits in C1.ApiCalls and in Store.ApiCalls, so a mutation
            // made through the store is visible from the call.
            C1.ApiCalls.Add(AC);
            AW = new ArrowBetweenWorks(S.Id, W1.Id, W2.Id, ArrowType.Start);
            ACa = new ArrowBetweenCalls(W1.Id, C1.Id, C1Copy.Id, ArrowType.Start);

            Store.Projects.Add(P.Id, P);
            Store.Systems.Add(S.Id, S);
            Store.Systems.Add(D.Id, D);
            Store.Flows.Add(F.Id, F);
            foreach (var w in new[] { W1, W2, W1Copy }) Store.Works.Add(w.Id, w);
            foreach (var c in new[] { C1, C1Copy }) Store.Calls.Add(c.Id, c);
            Store.ApiDefs.Add(AD.Id, AD);
            Store.ApiCalls.Add(AC.Id, AC);
            Store.ArrowWorks.Add(AW.Id, AW);
            Store.ArrowCalls.Add(ACa.Id, ACa);
        }
    }

    [Fact]
    public void DsQuery_answers_every_query_over_a_built_store()
    {
        var f = new Fixture();
        var st = f.Store;

        // Active and passive systems are answered separately: S appears only as a project system
        // and D only as a passive one.
        Assert.Equal(new[] { f.S }, DsQuery.projectSystemsOf(f.P.Id, st));
        Assert.Equal(new[] { f.D }, DsQuery.passiveSystemsOf(f.P.Id, st));
        Assert.Equal(new[] { f.F }, DsQuery.flowsOf(f.S.Id, st));
        // Children come back in insertion order, copies included.
        Assert.Equal(new[] { f.W1, f.W2, f.W1Copy }, DsQuery.worksOf(f.F.Id, st));
        Assert.Equal(new[] { f.C1, f.C1Copy }, DsQuery.callsOf(f.W1.Id, st));
        Assert.Equal(new[] { f.AD }, DsQuery.apiDefsOf(f.D.Id, st));
        Assert.Empty(DsQuery.apiDefsOf(f.S.Id, st));
        Assert.Same(f.W2, DsQuery.getWork(f.W2.Id, st).Value);
        Assert.Same(f.C1, DsQuery.getCall(f.C1.Id, st).Value);
        Assert.Same(f.AD, DsQuery.getApiDef(f.AD.Id, st).Value);
        Assert.Same(f.AW, DsQuery.getArrowWork(f.AW.Id, st).Value);
        Assert.Same(f.ACa, DsQuery.getArrowCall(f.ACa.Id, st).Value);
        // Lookups are per kind, so passing a call's id to getWork gives None (null) instead of the
        // call.
        Assert.Null(DsQuery.getWork(f.C1.Id, st));
        // Walks from the work to its flow and on to the flow's system.
        Assert.Equal(f.S.Id, DsQuery.trySystemIdOfWork(f.W2.Id, st).Value);
        Assert.Null(DsQuery.trySystemIdOfWork(Guid.NewGuid(), st));
        // A copy resolves to its OriginalId, and a work that is not a copy resolves to itself.
        Assert.Equal(f.W1.Id, DsQuery.resolveOriginalWorkId(f.W1Copy.Id, st));
        Assert.Equal(f.W2.Id, DsQuery.resolveOriginalWorkId(f.W2.Id, st));
        Assert.Equal(f.C1.Id, DsQuery.resolveOriginalCallId(f.C1Copy.Id, st));
        Assert.Equal(f.C1.Id, DsQuery.resolveOriginalCallId(f.C1.Id, st));
        // An unknown project gives an empty sequence rather than an error.
        Assert.Empty(DsQuery.projectSystemsOf(Guid.NewGuid(), st));
    }

    [Fact]
    public void Hierarchy_index_groups_children_by_parent_and_find_gives_empty_for_unknown_parent()
    {
        var f = new Fixture();
        // Builds per-parent groups for each entity kind from the store dictionaries. Each group
        // map is read through .Value.
        var index = StoreHierarchyIndexBuilder.buildHierarchyIndex(f.Store);

        Assert.Equal(new[] { f.W1, f.W2, f.W1Copy }, StoreIndex.find(index.WorksByFlow.Value, f.F.Id));
        Assert.Equal(new[] { f.F }, StoreIndex.find(index.FlowsBySystem.Value, f.S.Id));
        Assert.Equal(new[] { f.AD }, StoreIndex.find(index.ApiDefsBySystem.Value, f.D.Id));
        Assert.Equal(new[] { f.AW }, StoreIndex.find(index.ArrowWorksBySystem.Value, f.S.Id));
        Assert.Equal(new[] { f.ACa }, StoreIndex.find(index.ArrowCallsByWork.Value, f.W1.Id));
        // W2 has no calls and D has no flows, so find and findSeq give empty results rather than
        // failing on a missing key.
        Assert.Empty(StoreIndex.find(index.CallsByWork.Value, f.W2.Id));
        Assert.Empty(StoreIndex.findSeq(index.FlowsBySystem.Value, f.D.Id));
    }

    [Fact]
    public void ParentIdOf_follows_each_kind_to_its_parent()
    {
        var f = new Fixture();
        var st = f.Store;
        // D is a passive system, but its parent is still the project.
        Assert.Equal(f.P.Id, StoreHierarchyQueries.parentIdOf(st, EntityKind.System, f.D.Id).Value);
        Assert.Equal(f.S.Id, StoreHierarchyQueries.parentIdOf(st, EntityKind.Flow, f.F.Id).Value);
        Assert.Equal(f.F.Id, StoreHierarchyQueries.parentIdOf(st, EntityKind.Work, f.W2.Id).Value);
        Assert.Equal(f.W1.Id, StoreHierarchyQueries.parentIdOf(st, EntityKind.Call, f.C1.Id).Value);
        Assert.Equal(f.D.Id, StoreHierarchyQueries.parentIdOf(st, EntityKind.ApiDef, f.AD.Id).Value);
        // The fixture links AC to C1 only through C1.ApiCalls, and that link is what yields C1
        // here.
        Assert.Equal(f.C1.Id, StoreHierarchyQueries.parentIdOf(st, EntityKind.ApiCall, f.AC.Id).Value);
        // An arrow's parent is the system passed as its first constructor argument.
        Assert.Equal(f.S.Id, StoreHierarchyQueries.parentIdOf(st, EntityKind.ArrowWork, f.AW.Id).Value);
        // A project has no parent, and an id of the wrong kind gives None.
        Assert.Null(StoreHierarchyQueries.parentIdOf(st, EntityKind.Project, f.P.Id));
        Assert.Null(StoreHierarchyQueries.parentIdOf(st, EntityKind.Work, f.C1.Id));
    }

    [Fact]
    public void ValidateStore_reports_nothing_on_clean_data()
    {
        var f = new Fixture();
        // The fixture is consistent, so both the whole-store check and the single-call check find
        // nothing.
        Assert.Empty(V10ValidationBatch.validateStore(f.Store));
        Assert.Empty(V10ValidationBatch.validateSingleApiCall(f.Store, f.AC));
    }

    [Fact]
    public void ValidateStore_reports_the_planted_issues()
    {
        var f = new Fixture();
        var st = f.Store;
        // V1 + V2: an ApiCall on the device's ApiDef with no tags.
        var bare = new ApiCall { Name = "bare", ApiDefId = FSharpOption<Guid>.Some(f.AD.Id) };
        st.ApiCalls.Add(bare.Id, bare);
        // V5: an Int32 input spec against a BOOL input tag.
        f.AC.InputSpec = ValueSpec.NewInt32Value(ValueSpec<int>.NewSingle(1));
        // V3 + V6: two latched ApiDefs on one device, one with a zero pulse time.
        var l1 = new ApiDef { Name = "L1", ParentId = f.D.Id, ActionType = ActionType.Latch, SensingType = SensingType.NewLatch(0) };
        var l2 = new ApiDef { Name = "L2", ParentId = f.D.Id, ActionType = ActionType.Latch, SensingType = SensingType.NewVirtual(10) };
        st.ApiDefs.Add(l1.Id, l1);
        st.ApiDefs.Add(l2.Id, l2);
        // ABN-R1: a negative minimum duration.
        f.W2.MinDuration = FSharpOption<TimeSpan>.Some(TimeSpan.FromMilliseconds(-5));

        // The rules are sorted so the assertion does not depend on the order the checks run in.
        // Because each rule appears once, each planted problem must yield exactly one issue.
        var rules = V10ValidationBatch.validateStore(st).Select(i => i.Rule).OrderBy(r => r).ToArray();

        Assert.Equal(new[] { "ABN-R1", "V1", "V2", "V3", "V5", "V6" }, rules);
    }

    [Fact]
    public void ValidateSingleApiCall_skips_the_definition_checks_when_the_definition_is_missing()
    {
        var f = new Fixture();
        var orphan = new ApiCall { Name = "o", ApiDefId = FSharpOption<Guid>.Some(Guid.NewGuid()) };
        // The ApiDefId points to no stored definition, so the definition checks are skipped and
        // nothing is reported.
        Assert.Empty(V10ValidationBatch.validateSingleApiCall(f.Store, orphan));

        var onDef = new ApiCall { Name = "d", ApiDefId = FSharpOption<Guid>.Some(f.AD.Id) };
        // Against an existing definition, a tagless call reports V1 and then V2.
        Assert.Equal(new[] { "V1", "V2" }, V10ValidationBatch.validateSingleApiCall(f.Store, onDef).Select(i => i.Rule));
    }

    [Fact]
    public void TrackMutate_then_undo_restores_the_work_in_place()
    {
        var f = new Fixture();
        var st = f.Store;
        // Logging properties are set before the mutation so the test can check that undo keeps
        // them.
        f.W1.SetLoggingProperties(new LoggingWorkProperties());
        // Runs the action on the stored W1 itself and records one undo entry.
        StoreAuthoring.trackMutate<Work>(st, st.Works, f.W1.Id, FuncConvert.FromAction<Work>(w =>
        {
            w.Name = "renamed";
            w.TokenRole = TokenRole.Source;
            w.Properties.Period = FSharpOption<TimeSpan>.Some(TimeSpan.FromSeconds(2));
            w.WorksDescriptors.Clear();
        }));
        Assert.Equal("renamed", f.W1.Name);

        Assert.True(st.Undo());

        // Undo restores the same object in place. The dictionary still holds f.W1, with its name,
        // token role and period back and its logging properties kept.
        Assert.Same(f.W1, st.Works[f.W1.Id]);
        Assert.Equal("W1", f.W1.Name);
        Assert.Equal(TokenRole.None, f.W1.TokenRole);
        Assert.Null(f.W1.Properties.Period);
        Assert.NotNull(f.W1.GetLoggingProperties());
        // Only one change was recorded, so a second Undo has nothing left to reverse.
        Assert.False(st.Undo());
    }

    [Fact]
    public void TrackAdd_and_trackRemove_are_undone()
    {
        var f = new Fixture();
        var st = f.Store;
        var arrow = new ArrowBetweenWorks(f.S.Id, f.W2.Id, f.W1.Id, ArrowType.ResetReset);
        StoreAuthoring.trackAdd(st, st.ArrowWorks, arrow);
        StoreAuthoring.trackRemove<ArrowBetweenWorks>(st, st.ArrowWorks, f.AW.Id);
        // Removing an unknown id records nothing, so only two undos succeed below.
        StoreAuthoring.trackRemove<ArrowBetweenWorks>(st, st.ArrowWorks, Guid.NewGuid());
        Assert.Equal(new[] { arrow.Id }, st.ArrowWorks.Keys);

        // Undo runs last-in first-out. The removal is reversed first, restoring the same AW
        // instance while the new arrow is still present.
        st.Undo();
        Assert.Same(f.AW, st.ArrowWorks[f.AW.Id]);
        Assert.True(st.ArrowWorks.ContainsKey(arrow.Id));
        // Reversing the add leaves only the fixture's arrow.
        st.Undo();
        Assert.Equal(new[] { f.AW.Id }, st.ArrowWorks.Keys);
        Assert.False(st.Undo());
    }

    [Fact]
    public void A_transaction_is_one_change_and_a_failing_one_leaves_the_store_as_it_was()
    {
        var f = new Fixture();
        var st = f.Store;
        // Both tracked edits inside the transaction form one undo entry.
        st.WithTransaction("two edits", FuncConvert.FromAction<Unit>(_ =>
        {
            StoreAuthoring.trackMutate<ApiCall>(st, st.ApiCalls, f.AC.Id, FuncConvert.FromAction<ApiCall>(a => a.InTag = null));
            StoreAuthoring.trackRemove<Call>(st, st.Calls, f.C1Copy.Id);
        }));
        // AC is reached through C1, which shows the mutation acted on the shared instance.
        Assert.Null(f.C1.ApiCalls[0].InTag);
        Assert.False(st.Calls.ContainsKey(f.C1Copy.Id));

        // One Undo reverses both edits and restores the same AC object.
        st.Undo();
        Assert.Same(f.AC, f.C1.ApiCalls[0]);
        Assert.Equal("x", f.AC.InTag.Value.Name);
        Assert.True(st.Calls.ContainsKey(f.C1Copy.Id));
        Assert.False(st.Undo());

        // The second edit throws after the name has already changed, and the exception propagates
        // out of WithTransaction.
        Assert.Throws<InvalidOperationException>(() => st.WithTransaction("fails", FuncConvert.FromAction<Unit>(_ =>
        {
            StoreAuthoring.trackRemove<Work>(st, st.Works, f.W2.Id);
            StoreAuthoring.trackMutate<Work>(st, st.Works, f.W1.Id, FuncConvert.FromAction<Work>(w =>
            {
                w.Name = "half";
                throw new InvalidOperationException();
            }));
        })));
        // Everything done in the failed transaction is rolled back, including the removal and the
        // name set before the throw. No undo entry is kept for it.
        Assert.True(st.Works.ContainsKey(f.W2.Id));
        Assert.Equal("W1", f.W1.Name);
        Assert.False(st.Undo());
    }

    /// <summary>
    /// In the Identifier role, the name is trimmed, '/' and '\' become '-', control characters such
    /// as tab and U+0001 are dropped, and null becomes "". In the Value role, bare slashes are
    /// kept, but " / " turns into " - ".
    /// </summary>
    [Theory]
    [InlineData(true, "  a/b\\c  ", "a-b-c")]
    [InlineData(false, "a/b\\c", "a/b\\c")]
    [InlineData(false, "Line / Cell", "Line - Cell")]
    [InlineData(true, "ta\tb\u0001", "tab")]
    [InlineData(true, null, "")]
    public void NamePolicy_sanitize_applies_the_role_rules(bool identifier, string name, string expected)
    {
        var role = identifier ? NamePolicy.NameRole.Identifier : NamePolicy.NameRole.Value;
        Assert.Equal(expected, NamePolicy.sanitize(role, name));
    }
}
