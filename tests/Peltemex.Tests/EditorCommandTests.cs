/*
 * Drives the editor commands against a fresh EditorModel fixture and checks both their effect on
 * the store tables and the undo history. The tests use the fixture's system named Line, flow F1,
 * works W1 to W3, and call C1, whose ApiCall AC1 links to ApiDef Run on device M1. Entries added
 * straight into the store's dictionaries record no undo step, which is why Undo returns false once
 * the command steps are undone. Commands that find nothing to change return empty or false and
 * record no step either. A batch command undoes as one step.
 */
using System;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Peltemex.Core;
using Peltemex.Editor;
using Peltemex.Store;
using Xunit;

namespace Peltemex.Tests;

public class EditorCommandTests
{
    /// <summary>
    /// Wraps a millisecond count as Some TimeSpan, the form the optional durations use.
    /// </summary>
    static FSharpOption<TimeSpan> Ms(int ms) => FSharpOption<TimeSpan>.Some(TimeSpan.FromMilliseconds(ms));

    [Fact]
    public void Project_properties_are_set_in_one_change_and_undone()
    {
        var m = new EditorModel();
        // The arguments are IRI prefix, global asset id, author, version, description, split flag
        // and presets. The padded asset id is trimmed, the blank description becomes None, and
        // each preset is a name:type pair.
        EditorCommands.updateProjectProperties(m.Store, m.Project, "urn:x:", " gaid ", "Kim", "1.2", "  ", true, new[] { "arm:ROBOT" });
        var p = m.Project.Properties;
        Assert.Equal(new[] { "urn:x:", "gaid", "Kim", "1.2" }, new[] { p.IriPrefix.Value, p.GlobalAssetId.Value, p.Author.Value, p.Version.Value });
        Assert.Null(p.Description);
        Assert.True(p.SplitDeviceAasx);
        // The preset arm:ROBOT is split at the colon, so preset arm maps to system type ROBOT.
        Assert.Equal("ROBOT", ProjectPropertiesHelper.getSystemTypeForPreset("arm", p).Value);
        // A single Undo reverts every field and the preset list, so the whole update was one
        // change.
        Assert.True(m.Store.Undo());
        Assert.Null(m.Project.Properties.Author);
        Assert.False(m.Project.Properties.SplitDeviceAasx);
        Assert.Empty(ProjectPropertiesHelper.getPresetSystemTypes(m.Project.Properties));
    }

    [Fact]
    public void System_type_is_set_and_a_blank_type_clears_it()
    {
        var m = new EditorModel();
        EditorCommands.updateSystemType(m.Store, m.Line.Id, "ROBOT");
        Assert.Equal("ROBOT", m.Line.Properties.SystemType.Value);
        // A whitespace-only type clears the property to None, and that clearing is its own
        // undoable step.
        EditorCommands.updateSystemType(m.Store, m.Line.Id, " ");
        Assert.Null(m.Line.Properties.SystemType);
        m.Store.Undo();
        Assert.Equal("ROBOT", m.Line.Properties.SystemType.Value);
    }

    [Fact]
    public void ApiCall_IO_tags_are_set_inside_the_call_and_blank_name_or_address_gives_no_tag()
    {
        var m = new EditorModel();
        // The arguments are output name and address, then input name and address. The input name
        // is blank, so no input tag is made even though an address is given.
        EditorCommands.updateApiCallIOTags(m.Store, m.C1.Id, m.AC1.Id, "Y_RUN", "Q0.0", "", "I0.0");
        Assert.Equal(("Y_RUN", "Q0.0"), (m.AC1.OutTag.Value.Name, m.AC1.OutTag.Value.Address));
        Assert.Null(m.AC1.InTag);
        // The call's ApiCall and the store entry are the same object, so one edit reaches both.
        Assert.Same(m.AC1, m.Store.ApiCalls[m.AC1.Id]);
        m.Store.Undo();
        Assert.Null(m.AC1.OutTag);
    }

    [Fact]
    public void ApiCall_IO_tags_of_an_ApiCall_not_in_the_call_throw_and_change_nothing()
    {
        var m = new EditorModel();
        // An ApiCall id that C1 does not hold throws, and the failed command leaves no undo step.
        Assert.ThrowsAny<Exception>(() => EditorCommands.updateApiCallIOTags(m.Store, m.C1.Id, Guid.NewGuid(), "a", "b", "c", "d"));
        Assert.False(m.Store.Undo());
    }

    [Fact]
    public void ApiDef_panel_add_edit_list_and_device_options()
    {
        var m = new EditorModel();
        var stop = new ApiDef { Name = "Stop", ParentId = m.Device.Id };
        // Adding and editing are separate undo steps, reverted one at a time below.
        EditorCommands.addApiDef(m.Store, stop);
        var tx = FSharpOption<Guid>.Some(Guid.NewGuid());
        // Sets the name, action type and both optional ids. Passing null leaves the last id as
        // None.
        EditorCommands.updateApiDef(m.Store, stop.Id, "Halt", ApiDefActionType.Push, tx, null);
        var item = EditorCommands.apiDefPanelItems(m.Store, m.Device.Id).Last();
        Assert.Equal(new ApiDefPanelItem(stop.Id, "Halt", ApiDefActionType.Push, tx, null), item);
        // Options are labelled with the device name, a dot and the ApiDef name. The new ApiDef
        // follows Run, and its key carries the ApiDef id.
        Assert.Equal(new[] { "M1.Run", "M1.Halt" }, EditorCommands.deviceApiDefOptions(m.Store, m.Project).Select(o => o.Item2));
        Assert.Equal(stop.Id, EditorCommands.deviceApiDefOptions(m.Store, m.Project).Last().Item1.apiDefId);
        // The first Undo reverts the rename, and the second removes the added ApiDef.
        m.Store.Undo();
        Assert.Equal("Stop", stop.Name);
        m.Store.Undo();
        Assert.False(m.Store.ApiDefs.ContainsKey(stop.Id));
    }

    [Fact]
    public void A_flows_works_for_a_dropdown()
    {
        var m = new EditorModel();
        // Works are listed in flow order, and each item keeps its id so a choice can be mapped
        // back to the work.
        Assert.Equal(new[] { "W1", "W2", "W3" }, EditorCommands.flowWorkItems(m.Store, m.Flow).Select(i => i.Name));
        Assert.Equal(m.W1.Id, EditorCommands.flowWorkItems(m.Store, m.Flow).Head.Id);
    }

    [Fact]
    public void ApiCalls_of_a_call_are_added_replaced_and_removed_with_store_and_call_in_step()
    {
        var m = new EditorModel();
        var ac2 = new ApiCall { Name = "AC2", ApiDefId = FSharpOption<Guid>.Some(m.Run.Id) };
        // Adding registers the ApiCall in the store and appends it to the call's list, so the
        // store and the call stay in step.
        EditorCommands.addApiCall(m.Store, m.C1, ac2);
        Assert.Same(ac2, m.Store.ApiCalls[ac2.Id]);
        Assert.Equal(new[] { m.AC1, ac2 }, m.C1.ApiCalls);

        var ac3 = new ApiCall { Name = "AC3" };
        // Replacing drops the old id from the store and puts the new ApiCall in the old one's
        // position.
        EditorCommands.replaceApiCall(m.Store, m.C1, ac2.Id, ac3);
        Assert.False(m.Store.ApiCalls.ContainsKey(ac2.Id));
        Assert.Equal(new[] { m.AC1, ac3 }, m.C1.ApiCalls);

        EditorCommands.removeApiCall(m.Store, m.C1, m.AC1.Id);
        Assert.Equal(new[] { ac3 }, m.C1.ApiCalls);
        Assert.Equal(new[] { ac3.Id }, m.Store.ApiCalls.Keys);

        // Two undos restore AC1 and ac2 in order, and the third removes ac2 entirely, so each
        // command was one step.
        m.Store.Undo();
        m.Store.Undo();
        Assert.Equal(new[] { m.AC1, ac2 }, m.C1.ApiCalls);
        Assert.Equal(2, m.Store.ApiCalls.Count);
        m.Store.Undo();
        Assert.Equal(new[] { m.AC1 }, m.C1.ApiCalls);
        Assert.Single(m.Store.ApiCalls);
    }

    [Fact]
    public void Adding_an_ApiCall_already_in_the_store_or_removing_one_the_call_lacks_changes_nothing()
    {
        var m = new EditorModel();
        var c2 = new Call { Name = "C2", ParentId = m.W1.Id };
        m.Store.Calls.Add(c2.Id, c2);
        // AC1 already has a store entry, so adding it to another call throws ArgumentException and
        // leaves its parent on C1.
        Assert.Throws<ArgumentException>(() => EditorCommands.addApiCall(m.Store, c2, m.AC1));
        Assert.Equal(m.C1.Id, m.AC1.ParentId);
        // C2 does not hold AC1, so removal does nothing: AC1 stays in the store and no undo step
        // is recorded.
        EditorCommands.removeApiCall(m.Store, c2, m.AC1.Id);
        Assert.Same(m.AC1, m.Store.ApiCalls[m.AC1.Id]);
        Assert.False(m.Store.Undo());
    }

    [Fact]
    public void A_calls_ApiCalls_as_panel_items()
    {
        var m = new EditorModel();
        // Added straight to the list with no ApiDef link and no store entry, it still gets a row,
        // with an empty label.
        m.C1.ApiCalls.Add(new ApiCall { Name = "Loose" });
        var items = EditorCommands.callApiCallItems(m.Store, m.C1);
        Assert.Equal(new[] { "M1.Run", "" }, items.Select(i => i.ApiDefLabel));
        Assert.Equal(m.AC1.Id, items.Head.ApiCallId);
    }

    // --- arrows ---

    static (ArrowBetweenWorks, ArrowBetweenCalls, Call) Arrows(EditorModel m)
    {
        // Adds a second call under W1, a work arrow W1→W2 in the line and a call arrow C1→C2 in
        // W1. All go straight into the store tables, so no undo step is recorded.
        var c2 = new Call { Name = "C2", ParentId = m.W1.Id };
        m.Store.Calls.Add(c2.Id, c2);
        var wa = new ArrowBetweenWorks(m.Line.Id, m.W1.Id, m.W2.Id, ArrowType.Start);
        var ca = new ArrowBetweenCalls(m.W1.Id, m.C1.Id, c2.Id, ArrowType.Start);
        m.Store.ArrowWorks.Add(wa.Id, wa);
        m.Store.ArrowCalls.Add(ca.Id, ca);
        return (wa, ca, c2);
    }

    [Fact]
    public void Delete_a_mixed_list_of_arrows_ignoring_unknown_and_repeated_ids_and_undo_it()
    {
        var m = new EditorModel();
        var (wa, ca, _) = Arrows(m);
        // Of the four ids, one is unknown and wa repeats, so two arrows are deleted, one of each
        // kind, in one undoable step.
        Assert.Equal(2, EditorCommands.deleteArrows(m.Store, new[] { wa.Id, Guid.NewGuid(), ca.Id, wa.Id }));
        Assert.Empty(m.Store.ArrowWorks);
        Assert.Empty(m.Store.ArrowCalls);
        m.Store.Undo();
        // Undo puts back the same instances.
        Assert.Same(wa, m.Store.ArrowWorks[wa.Id]);
        Assert.Same(ca, m.Store.ArrowCalls[ca.Id]);
        // Deleting only unknown ids returns 0 and records nothing, so after the earlier undo the
        // history is empty.
        Assert.Equal(0, EditorCommands.deleteArrows(m.Store, new[] { Guid.NewGuid() }));
        Assert.False(m.Store.Undo());
    }

    [Fact]
    public void Reconnect_one_end_of_an_arrow_and_false_for_an_unknown_arrow()
    {
        var m = new EditorModel();
        var (wa, ca, c2) = Arrows(m);
        // With false, the target end moves, so W1→W2 becomes W1→W3.
        Assert.True(EditorCommands.reconnectArrow(m.Store, wa.Id, false, m.W3.Id));
        Assert.Equal((m.W1.Id, m.W3.Id), (wa.SourceId, wa.TargetId));
        // With true, the source end moves to C2, which gives a self-loop C2→C2 that the command
        // accepts.
        Assert.True(EditorCommands.reconnectArrow(m.Store, ca.Id, true, c2.Id));
        Assert.Equal((c2.Id, c2.Id), (ca.SourceId, ca.TargetId));
        Assert.False(EditorCommands.reconnectArrow(m.Store, Guid.NewGuid(), true, m.W3.Id));
        // One Undo reverts only the last reconnect and restores C1 as the source.
        m.Store.Undo();
        Assert.Equal(m.C1.Id, ca.SourceId);
    }

    [Fact]
    public void Change_the_type_of_and_reverse_work_and_call_arrows()
    {
        var m = new EditorModel();
        var (wa, ca, c2) = Arrows(m);
        // Each type change and each reversal is its own undo step, and reversing swaps source and
        // target.
        Assert.True(EditorCommands.changeArrowType(m.Store, wa.Id, ArrowType.Reset));
        Assert.True(EditorCommands.changeArrowType(m.Store, ca.Id, ArrowType.StartReset));
        Assert.Equal((ArrowType.Reset, ArrowType.StartReset), (wa.ArrowType, ca.ArrowType));
        Assert.True(EditorCommands.reverseArrow(m.Store, wa.Id));
        Assert.True(EditorCommands.reverseArrow(m.Store, ca.Id));
        Assert.Equal((m.W2.Id, m.W1.Id), (wa.SourceId, wa.TargetId));
        Assert.Equal((c2.Id, m.C1.Id), (ca.SourceId, ca.TargetId));
        Assert.False(EditorCommands.changeArrowType(m.Store, Guid.NewGuid(), ArrowType.Reset));
        Assert.False(EditorCommands.reverseArrow(m.Store, Guid.NewGuid()));
        // Undo runs backwards: first the call arrow's reversal, then the work arrow's.
        m.Store.Undo();
        Assert.Equal(m.C1.Id, ca.SourceId);
        m.Store.Undo();
        Assert.Equal(m.W1.Id, wa.SourceId);
    }

    [Fact]
    public void Add_arrows_from_links_of_work_and_call_kind_in_one_change()
    {
        var m = new EditorModel();
        var c2 = new Call { Name = "C2", ParentId = m.W1.Id };
        // Each link is kind, parent, source and target. Work links become work arrows, Call links
        // become call arrows, and the Flow link adds nothing.
        var links = ListModule.OfSeq(new[]
        {
            Tuple.Create(EntityKind.Work, m.Line.Id, m.W1.Id, m.W2.Id),
            Tuple.Create(EntityKind.Call, m.W1.Id, m.C1.Id, c2.Id),
            Tuple.Create(EntityKind.Flow, m.Line.Id, m.W1.Id, m.W3.Id),
        });
        // c2 is never put in the store, yet its call arrow is still added.
        EditorCommands.addArrowsFromLinks(m.Store, ArrowType.StartReset, links);
        var wa = Assert.Single(m.Store.ArrowWorks.Values);
        Assert.Equal((m.Line.Id, m.W1.Id, m.W2.Id, ArrowType.StartReset), (wa.ParentId, wa.SourceId, wa.TargetId, wa.ArrowType));
        var ca = Assert.Single(m.Store.ArrowCalls.Values);
        Assert.Equal((m.W1.Id, m.C1.Id, c2.Id), (ca.ParentId, ca.SourceId, ca.TargetId));
        // One undo removes both arrows, so the batch was one change.
        m.Store.Undo();
        Assert.Empty(m.Store.ArrowWorks);
        Assert.Empty(m.Store.ArrowCalls);
    }

    [Fact]
    public void Chain_the_selected_works_of_each_system_skipping_pairs_already_linked()
    {
        var m = new EditorModel();
        // Lone sits in a flow under the device, not under the line, so it has no neighbour to
        // chain with.
        var otherFlow = new Flow { Name = "F2", ParentId = m.Device.Id };
        var lone = new Work { Name = "Lone", ParentId = otherFlow.Id };
        m.Store.Flows.Add(otherFlow.Id, otherFlow);
        m.Store.Works.Add(lone.Id, lone);
        // An existing W3→W2 arrow counts as already linking W2 and W3, even though it points the
        // other way.
        var existing = new ArrowBetweenWorks(m.Line.Id, m.W3.Id, m.W2.Id, ArrowType.ResetReset);
        m.Store.ArrowWorks.Add(existing.Id, existing);

        // Consecutive selected works of a system are paired and the unknown id is ignored, so
        // W1→W2 is the only new arrow, returned as (system, source, target).
        var added = EditorCommands.chainSelectedWorks(m.Store, new[] { m.W1.Id, lone.Id, m.W2.Id, m.W3.Id, Guid.NewGuid() });
        Assert.Equal(new[] { Tuple.Create(m.Line.Id, m.W1.Id, m.W2.Id) }, added);
        Assert.Equal(2, m.Store.ArrowWorks.Count);
        // New chain arrows get the type ResetReset.
        Assert.Contains(m.Store.ArrowWorks.Values, a => a.SourceId == m.W1.Id && a.TargetId == m.W2.Id && a.ArrowType == ArrowType.ResetReset);
        // Running again adds nothing, because W1 and W2 are now linked.
        Assert.Empty(EditorCommands.chainSelectedWorks(m.Store, new[] { m.W1.Id, m.W2.Id }));
        m.Store.Undo();
        Assert.Single(m.Store.ArrowWorks);
    }

    // --- paste ---

    [Fact]
    public void Paste_a_flow_into_another_system_copies_it_with_new_ids_and_its_children()
    {
        var m = new EditorModel();
        var (wa, ca, c2) = Arrows(m);
        // Sets a property on W1 so the test can check that work properties are copied.
        m.W1.Properties.Period = Ms(500);
        var target = new DsSystem { Name = "Line2" };
        m.Store.Systems.Add(target.Id, target);

        // pasteFlow returns the new flow's id. The copy takes the given name and is placed under
        // the target system.
        var newFlowId = EditorCommands.pasteFlow(m.Store, m.Flow, target.Id, "F1 copy");
        var flow = m.Store.Flows[newFlowId];
        Assert.Equal(("F1 copy", target.Id), (flow.Name, flow.ParentId));
        var works = DsQuery.worksOf(newFlowId, m.Store);
        // Works are copied in their original order, and the next line checks that they get new
        // ids.
        Assert.Equal(new[] { "W1", "W2", "W3" }, works.Select(w => w.Name));
        Assert.DoesNotContain(works, w => w.Id == m.W1.Id);
        var w1 = works.Head;
        Assert.Equal(Ms(500), w1.Properties.Period);
        var calls = DsQuery.callsOf(w1.Id, m.Store);
        // C2, which the Arrows helper inserted directly, is copied as well.
        Assert.Equal(new[] { "C1", "C2" }, calls.Select(c => c.Name));
        var apiCall = Assert.Single(calls.Head.ApiCalls);
        // The ApiCall copy gets a fresh id and its own store entry but still points at the same
        // ApiDef, Run.
        Assert.NotEqual(m.AC1.Id, apiCall.Id);
        Assert.Same(apiCall, m.Store.ApiCalls[apiCall.Id]);
        Assert.Equal(m.Run.Id, apiCall.ApiDefId.Value);
        // The copied work arrow belongs to the target system and joins the copied W1 and W2, not
        // the originals.
        var newWa = Assert.Single(m.Store.ArrowWorks.Values, a => a.ParentId == target.Id);
        Assert.Equal((w1.Id, works.Tail.Head.Id), (newWa.SourceId, newWa.TargetId));
        Assert.Single(m.Store.ArrowCalls.Values, a => a.ParentId == w1.Id);

        // One Undo removes the flow, its works, calls, ApiCall and arrows together, restoring the
        // counts from before the paste.
        Assert.True(m.Store.Undo());
        Assert.Single(m.Store.Flows);
        Assert.Equal(3, m.Store.Works.Count);
        Assert.Equal(2, m.Store.Calls.Count);
        Assert.Single(m.Store.ApiCalls);
        Assert.Single(m.Store.ArrowWorks);
    }

    [Fact]
    public void Paste_a_copied_selection_under_a_target_parent_or_beside_a_sibling()
    {
        var m = new EditorModel();
        var copied = new[] { new SelectionKey(m.W1.Id, EntityKind.Work), new SelectionKey(m.W2.Id, EntityKind.Work) };
        // With a last argument of 0, the target is the new parent, so both works land in F1, keep
        // their names and bring W1's call along.
        var pasted = EditorCommands.pasteSelection(m.Store, copied, EntityKind.Flow, m.Flow.Id, 0);
        Assert.Equal(2, pasted.Length);
        Assert.Equal(new[] { "W1", "W2" }, pasted.Select(id => m.Store.Works[id].Name));
        Assert.All(pasted, id => Assert.Equal(m.Flow.Id, m.Store.Works[id].ParentId));
        Assert.Single(DsQuery.callsOf(pasted.Head, m.Store));

        // With 1, the target C1 is treated as a sibling, so the copy goes to C1's parent W1.
        var beside = EditorCommands.pasteSelection(m.Store, new[] { new SelectionKey(m.C1.Id, EntityKind.Call) }, EntityKind.Call, m.C1.Id, 1);
        Assert.Equal(m.W1.Id, m.Store.Calls[beside.Head].ParentId);
        // Two undos remove both pastes.
        m.Store.Undo();
        m.Store.Undo();
        Assert.Equal(3, m.Store.Works.Count);
        Assert.Single(m.Store.Calls);
    }

    [Fact]
    public void Paste_of_a_non_copyable_selection_or_onto_an_unfit_target_pastes_nothing()
    {
        var m = new EditorModel();
        // An ApiDef selection and a work placed directly under a system both paste nothing and
        // record no step.
        Assert.Empty(EditorCommands.pasteSelection(m.Store, new[] { new SelectionKey(m.Run.Id, EntityKind.ApiDef) }, EntityKind.System, m.Device.Id, 0));
        Assert.Empty(EditorCommands.pasteSelection(m.Store, new[] { new SelectionKey(m.W1.Id, EntityKind.Work) }, EntityKind.System, m.Line.Id, 0));
        Assert.Equal(3, m.Store.Works.Count);
        Assert.False(m.Store.Undo());
    }

    // --- bulk editors ---

    [Fact]
    public void Bulk_tables_list_a_systems_work_durations_and_ApiCall_IO_rows()
    {
        var m = new EditorModel();
        // 19990 ticks is 1.999 ms, which the row shows as 1, so periods are cut down to whole
        // milliseconds.
        m.W2.Properties.Period = FSharpOption<TimeSpan>.Some(TimeSpan.FromTicks(19990));
        m.AC1.InTag = FSharpOption<IOTag>.Some(new IOTag("X_RUN", "I0.1", ""));
        var rows = EditorCommands.workDurationRows(m.Store, m.Project);
        // A row holds the work id, system, flow and work names, the period in ms (0 when unset)
        // and whether any of the work's calls has an ApiCall.
        Assert.Equal(new WorkDurationBatchRow(m.W1.Id, "Line", "F1", "W1", 0, true), rows.Head);
        Assert.Equal(new[] { 0, 1, 0 }, rows.Select(r => r.PeriodMs));
        Assert.Equal(new[] { true, false, false }, rows.Select(r => r.HasApiCalls));
        var io = Assert.Single(EditorCommands.apiCallIORows(m.Store, m.Project));
        // There is one row per ApiCall: call and ApiCall ids, flow, work and call names, ApiDef
        // name, then input address and name and output address and name, which are empty when
        // there is no tag.
        Assert.Equal(new ApiCallIOBatchRow(m.C1.Id, m.AC1.Id, "F1", "W1", "C1", "Run", "I0.1", "X_RUN", "", ""), io);
    }

    [Fact]
    public void Apply_finished_flags_maps_copies_to_originals_and_skips_unchanged()
    {
        var m = new EditorModel();
        // The copy's id resolves to W1, so changes land on the original.
        var copy = m.CopyOfW1();
        m.W3.Properties.IsFinished = true;
        // W2, already false, is skipped, W3 changes from true to false, and the unknown id is
        // ignored. The returned ids are the originals.
        var changed = EditorCommands.applyWorkFinished(m.Store, new[] { (copy.Id, true), (m.W2.Id, false), (m.W3.Id, false), (Guid.NewGuid(), true) });
        Assert.Equal(new[] { m.W1.Id, m.W3.Id }, changed);
        Assert.True(m.W1.Properties.IsFinished);
        // The copy's own flag is left untouched.
        Assert.False(copy.Properties.IsFinished);
        Assert.False(m.W3.Properties.IsFinished);
        m.Store.Undo();
        Assert.False(m.W1.Properties.IsFinished);
        Assert.True(m.W3.Properties.IsFinished);
        // A batch with no real change returns empty and records no undo step.
        Assert.Empty(EditorCommands.applyWorkFinished(m.Store, new[] { (m.W2.Id, false) }));
        Assert.False(m.Store.Undo());
    }

    [Fact]
    public void Apply_work_periods_from_nullable_ms_and_from_table_ms()
    {
        var m = new EditorModel();
        var copy = m.CopyOfW1();
        m.W2.Properties.Period = Ms(100);
        m.W3.Properties.Period = Ms(300);
        // The values are optional milliseconds: 250 sets W1 through the copy, 100 equals W2's
        // current period and is skipped, and null clears W3.
        var changed = EditorCommands.applyWorkPeriods(m.Store, new (Guid, int?)[] { (copy.Id, 250), (m.W2.Id, 100), (m.W3.Id, null) });
        Assert.Equal(new[] { m.W1.Id, m.W3.Id }, changed);
        Assert.Equal(Ms(250), m.W1.Properties.Period);
        Assert.Null(m.W3.Properties.Period);

        // The table variant takes plain ints, where 0 clears the period.
        EditorCommands.applyWorkPeriodsMs(m.Store, new[] { (m.W2.Id, 1500), (m.W1.Id, 0) });
        Assert.Equal(Ms(1500), m.W2.Properties.Period);
        Assert.Null(m.W1.Properties.Period);
        // Undo reverts only the last batch, so W2 goes back to 100 and W1 back to 250.
        m.Store.Undo();
        Assert.Equal(Ms(100), m.W2.Properties.Period);
        Assert.Equal(Ms(250), m.W1.Properties.Period);
    }

    [Fact]
    public void Apply_token_roles_set_and_toggle()
    {
        var m = new EditorModel();
        var copy = m.CopyOfW1();
        // Setting None on W2, which already has None, is not a change, so only W1 is returned.
        Assert.Equal(new[] { m.W1.Id }, EditorCommands.applyWorkTokenRoles(m.Store, new[] { (copy.Id, TokenRole.Sink), (m.W2.Id, TokenRole.None) }));
        Assert.Equal(TokenRole.Sink, m.W1.TokenRole);
        // Toggling the Sink flag flips each work: W1 goes from Sink to None and W2 from None to
        // Sink.
        Assert.Equal(new[] { m.W1.Id, m.W2.Id }, EditorCommands.toggleWorkTokenRoleFlag(m.Store, new[] { copy.Id, m.W2.Id }, TokenRole.Sink));
        Assert.Equal((TokenRole.None, TokenRole.Sink), (m.W1.TokenRole, m.W2.TokenRole));
        // Toggling None changes nothing and returns empty.
        Assert.Empty(EditorCommands.toggleWorkTokenRoleFlag(m.Store, new[] { m.W3.Id }, TokenRole.None));
        m.Store.Undo();
        Assert.Equal((TokenRole.Sink, TokenRole.None), (m.W1.TokenRole, m.W2.TokenRole));
    }

    [Fact]
    public void Apply_ApiCall_IO_rows_keeps_input_and_output_apart()
    {
        var m = new EditorModel();
        // The tuple order is ApiCall id, input address, input name, output address, output name.
        EditorCommands.applyApiCallIOChanges(m.Store, new[] { (m.AC1.Id, "I0.0", "X_IN", "Q0.0", "Y_OUT") });
        Assert.Equal(("X_IN", "I0.0"), (m.AC1.InTag.Value.Name, m.AC1.InTag.Value.Address));
        Assert.Equal(("Y_OUT", "Q0.0"), (m.AC1.OutTag.Value.Name, m.AC1.OutTag.Value.Address));
        // A blank input address with an empty name removes the input tag, while an output with a
        // name but an empty address keeps a tag with an empty address.
        EditorCommands.applyApiCallIOChanges(m.Store, new[] { (m.AC1.Id, " ", "", "", "Y_OUT") });
        Assert.Null(m.AC1.InTag);
        Assert.Equal("", m.AC1.OutTag.Value.Address);
        m.Store.Undo();
        Assert.Equal("I0.0", m.AC1.InTag.Value.Address);
    }

    [Fact]
    public void Apply_call_timeouts_skips_unchanged_values()
    {
        var m = new EditorModel();
        var c2 = new Call { Name = "C2", ParentId = m.W2.Id, Properties = new CallProperties { Timeout = Ms(500) } };
        m.Store.Calls.Add(c2.Id, c2);
        // C1 gets 3000 ms, while C2 already has 500 and is skipped.
        Assert.Equal(new[] { m.C1.Id }, EditorCommands.applyCallTimeouts(m.Store, new (Guid, int?)[] { (m.C1.Id, 3000), (c2.Id, 500) }));
        Assert.Equal(Ms(3000), m.C1.Properties.Timeout);
        // A value of −1 clears the timeout and counts as a change.
        Assert.Equal(new[] { c2.Id }, EditorCommands.applyCallTimeouts(m.Store, new (Guid, int?)[] { (c2.Id, -1) }));
        Assert.Null(c2.Properties.Timeout);
        m.Store.Undo();
        Assert.Equal(Ms(500), c2.Properties.Timeout);
    }

    /// <summary>
    /// Names must match exactly: Run finds the ApiCall, run does not, and a wrong work or flow name
    /// gives None.
    /// </summary>
    [Theory]
    [InlineData("F1", "W1", "C1", "Run", true)]
    [InlineData("F1", "W1", "C1", "run", false)]
    [InlineData("F1", "W2", "C1", "Run", false)]
    [InlineData("F2", "W1", "C1", "Run", false)]
    public void Find_call_and_ApiCall_by_flow_work_call_and_device_names(string flow, string work, string call, string device, bool found)
    {
        var m = new EditorModel();
        var hit = EditorCommands.findApiCallByNames(m.Store, m.Project, flow, work, call, device);
        if (found) Assert.Equal((m.C1.Id, m.AC1.Id), hit.Value);
        else Assert.Null(hit);
    }
}
