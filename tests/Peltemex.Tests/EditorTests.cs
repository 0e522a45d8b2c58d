/*
 * Tests for the editor layer, run against a small in-memory model built fresh for each test. Each
 * test builds an EditorModel and calls the Authoring setters, PanelUserTagOps, EditorCSharpHelpers
 * or ProjectPropertiesHelper. It then checks the entities directly. Where an edit should be
 * recorded, it calls Store.Undo to see what one undo step reverts. Events are observed by
 * subscribing to the static Authoring.EventRaised only while the action runs. A final theory
 * checks the two call filters against four Status4 values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CallFilters;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Peltemex.Core;
using Peltemex.Editor;
using Peltemex.Store;
using Xunit;

namespace Peltemex.Tests;

/// <summary>A small model: project P with active system Line (flow F1: works W1, W2, W3; call C1 in W1 with
/// ApiCall AC1 of ApiDef M1.Run) and device system M1 (ApiDef Run).</summary>
internal sealed class EditorModel
{
    /// <summary>
    /// Every entity must be registered in its Store dictionary under its Id, because the helpers
    /// under test look entities up by id; an entity left out behaves like an unknown id.
    /// </summary>
    public readonly DsStore Store = new DsStore();
    public readonly Project Project = new Project { Name = "P" };
    public readonly DsSystem Line = new DsSystem { Name = "Line" };
    public readonly DsSystem Device = new DsSystem { Name = "M1" };
    public readonly Flow Flow;
    public readonly Work W1, W2, W3;
    public readonly Call C1;
    public readonly ApiDef Run;
    public readonly ApiCall AC1;

    public EditorModel()
    {
        Store.Projects.Add(Project.Id, Project);
        Store.Systems.Add(Line.Id, Line);
        Store.Systems.Add(Device.Id, Device);
        // Line is P's active system and M1 its passive one; projectUserTagRows in the user-tag
        // test reports Line's tags under the name "Line" from this project.
        Project.ActiveSystemIds.Add(Line.Id);
        Project.PassiveSystemIds.Add(Device.Id);
        Flow = Add(Store.Flows, new Flow { Name = "F1", ParentId = Line.Id });
        W1 = Add(Store.Works, new Work { Name = "W1", LocalName = "W1", ParentId = Flow.Id });
        W2 = Add(Store.Works, new Work { Name = "W2", LocalName = "W2", ParentId = Flow.Id });
        W3 = Add(Store.Works, new Work { Name = "W3", LocalName = "W3", ParentId = Flow.Id });
        C1 = Add(Store.Calls, new Call { Name = "C1", ParentId = W1.Id });
        Run = Add(Store.ApiDefs, new ApiDef { Name = "Run", ParentId = Device.Id });
        // AC1 is linked to its call twice: by ParentId and by membership in C1.ApiCalls. It refers
        // to Run only through an optional id.
        AC1 = Add(Store.ApiCalls, new ApiCall { Name = "AC1", ParentId = C1.Id, ApiDefId = FSharpOption<Guid>.Some(Run.Id) });
        C1.ApiCalls.Add(AC1);
    }

    /// <summary>
    /// Registers the entity under its own Id and returns it, so each field can be set in one
    /// expression; a repeated Id would make Dictionary.Add throw.
    /// </summary>
    static T Add<T>(Dictionary<Guid, T> d, T e) where T : DsChild { d.Add(e.Id, e); return e; }

    /// <summary>A work that is a copy of W1 in the same flow.</summary>
    public Work CopyOfW1() => Add(Store.Works, new Work { Name = "W1", ParentId = Flow.Id, OriginalId = FSharpOption<Guid>.Some(W1.Id) });
}

public class EditorTests
{
    /// <summary>
    /// Period and Timeout are F# options of TimeSpan, so tests pass and compare them in this
    /// wrapped form; for example, Ms(1500) is Some of 1.5 seconds.
    /// </summary>
    static FSharpOption<TimeSpan> Ms(int ms) => FSharpOption<TimeSpan>.Some(TimeSpan.FromMilliseconds(ms));

    /// <summary>
    /// The handler locks the list so events raised from other threads cannot corrupt it. The
    /// finally block detaches the handler even when the action throws, so no later test receives
    /// events through a stale subscription.
    /// </summary>
    static List<EditorEvent> Capture(Action act)
    {
        var seen = new List<EditorEvent>();
        Action<EditorEvent> h = e => { lock (seen) seen.Add(e); };
        Authoring.EventRaised += h;
        try { act(); } finally { Authoring.EventRaised -= h; }
        return seen;
    }

    [Fact]
    public void Authoring_work_setters_change_as_one_undoable_change_and_raise_their_event()
    {
        var m = new EditorModel();
        var events = Capture(() =>
        {
            // Three separate setter calls on W1; the test expects three WorkPropsChanged events
            // for W1, one per setter.
            Authoring.setWorkPeriod(m.W1.Id, m.Store, Ms(1500));
            Authoring.setWorkIsFinished(m.W1.Id, m.Store, true);
            Authoring.setWorkTokenRole(m.W1.Id, m.Store, TokenRole.Source);
        });
        Assert.Equal(Ms(1500), m.W1.Properties.Period);
        Assert.True(m.W1.Properties.IsFinished);
        Assert.Equal(TokenRole.Source, m.W1.TokenRole);
        Assert.Equal(3, events.Count(e => e == EditorEvent.NewWorkPropsChanged(m.W1.Id)));
        // One Undo reverts only the last setter: the token role goes back to None while IsFinished
        // stays true, so each setter is its own undo step.
        Assert.True(m.Store.Undo());
        Assert.Equal(TokenRole.None, m.W1.TokenRole);
        Assert.True(m.W1.Properties.IsFinished);
    }

    [Fact]
    public void Authoring_setCallTimeout_changes_the_call_and_undo_restores_it()
    {
        var m = new EditorModel();
        var events = Capture(() => Authoring.setCallTimeout(m.C1.Id, m.Store, Ms(3000)));
        Assert.Equal(Ms(3000), m.C1.Properties.Timeout);
        Assert.Contains(EditorEvent.NewCallPropsChanged(m.C1.Id), events);
        m.Store.Undo();
        // Timeout starts as None, which is null from C#, so the undo restored the call's original
        // absent timeout.
        Assert.Null(m.C1.Properties.Timeout);
    }

    [Fact]
    public void Authoring_setter_with_an_unchanged_value_or_unknown_id_records_nothing()
    {
        var m = new EditorModel();
        var events = Capture(() =>
        {
            // W2 already has IsFinished false and no Period, so both setters receive unchanged
            // values; the timeout call targets an id that is not in the store.
            Authoring.setWorkIsFinished(m.W2.Id, m.Store, false);
            Authoring.setWorkPeriod(m.W2.Id, m.Store, null);
            Authoring.setCallTimeout(Guid.NewGuid(), m.Store, Ms(10));
        });
        Assert.DoesNotContain(events, e => e == EditorEvent.NewWorkPropsChanged(m.W2.Id));
        // Undo returns false here because none of the three calls recorded a change.
        Assert.False(m.Store.Undo());
    }

    [Fact]
    public void Authoring_setTokenSpecs_replaces_the_project_specs_in_one_change()
    {
        var m = new EditorModel();
        var old = new TokenSpec { WorkId = FSharpOption<Guid>.Some(m.W1.Id) };
        m.Project.TokenSpecs.Add(old);
        var a = new TokenSpec { WorkId = FSharpOption<Guid>.Some(m.W2.Id) };
        var b = new TokenSpec { WorkId = FSharpOption<Guid>.Some(m.W3.Id) };
        // The new specs go in as an F# list; after one Undo the single earlier spec is back, so
        // the whole replacement is one step.
        Authoring.setTokenSpecs(m.Store, ListModule.OfSeq(new[] { a, b }), m.Project);
        Assert.Equal(new[] { a, b }, m.Project.TokenSpecs);
        m.Store.Undo();
        Assert.Equal(new[] { old }, m.Project.TokenSpecs);
    }

    [Fact]
    public void ProjectPropertiesHelper_preset_system_types_round_trip_through_the_storage()
    {
        var props = new ProjectProperties();
        // setSystemTypeForPreset returns the updated entry list and setPresetSystemTypes writes it
        // back. Setting arm2 twice replaces its entry in place, so the stored order stays arm2
        // then arm, with PRESS for arm2.
        ProjectPropertiesHelper.setPresetSystemTypes(props, ProjectPropertiesHelper.setSystemTypeForPreset("arm2", "ROBOT", props));
        ProjectPropertiesHelper.setPresetSystemTypes(props, ProjectPropertiesHelper.setSystemTypeForPreset("arm", "CONVEYOR", props));
        ProjectPropertiesHelper.setPresetSystemTypes(props, ProjectPropertiesHelper.setSystemTypeForPreset("arm2", "PRESS", props));
        Assert.Equal(new[] { "arm2:PRESS", "arm:CONVEYOR" }, ProjectPropertiesHelper.getPresetSystemTypes(props));
        Assert.Equal("CONVEYOR", ProjectPropertiesHelper.getSystemTypeForPreset("arm", props).Value);
        // The preset lookup needs the exact key: "ar" finds nothing even though "arm" exists.
        Assert.Null(ProjectPropertiesHelper.getSystemTypeForPreset("ar", props));
        ProjectPropertiesHelper.setPresetSystemTypes(props, new string[0]);
        Assert.Empty(ProjectPropertiesHelper.getPresetSystemTypes(props));
    }

    [Fact]
    public void PanelUserTagOps_add_list_edit_remove_and_wizard()
    {
        var m = new EditorModel();
        Assert.Empty(PanelUserTagOps.userTagRowsOf(m.Line));
        // addUserTag returns the index of the new tag (0, then 1), or -1 when the system id is
        // unknown. It works on a fresh Line, which has no logging properties yet.
        Assert.Equal(0, PanelUserTagOps.addUserTag(m.Store, m.Line.Id, "Temp", "Warning", "D100", "Int16"));
        Assert.Equal(1, PanelUserTagOps.addUserTag(m.Store, m.Line.Id, "Door", "Error", "M10", "Bit"));
        Assert.Equal(-1, PanelUserTagOps.addUserTag(m.Store, Guid.NewGuid(), "Temp", "Warning", "D100", "Int16"));
        var rows = PanelUserTagOps.projectUserTagRows(m.Project, m.Store);
        Assert.Equal(new[] { "Temp", "Door" }, rows.Select(r => r.Name));
        // Each project row carries the system id, system name and raw index, then the four tag
        // fields in the order they were given.
        Assert.Equal(new ProjectUserTagRow(m.Line.Id, "Line", 0, "Temp", "Warning", "D100", "Int16"), rows.Head);

        Assert.True(PanelUserTagOps.editUserTag(m.Store, m.Line.Id, 1, "Door", "Info", "M11", "Bit"));
        Assert.Equal("M11", PanelUserTagOps.userTagRowsOf(m.Line).Last().Address);
        // With two tags, index 2 is out of range, so the edit returns false; removal at -1 fails
        // the same way.
        Assert.False(PanelUserTagOps.editUserTag(m.Store, m.Line.Id, 2, "X", "Info", "M1", "Bit"));
        Assert.False(PanelUserTagOps.removeUserTag(m.Store, m.Line.Id, -1));
        Assert.True(PanelUserTagOps.removeUserTag(m.Store, m.Line.Id, 0));
        Assert.Equal(new[] { "Door" }, PanelUserTagOps.userTagRowsOf(m.Line).Select(r => r.Name));

        // The wizard returns how many tags it added. A single Undo takes the count from 3 back to
        // 1, so both wizard tags form one undo step.
        var added = PanelUserTagOps.addWizardUserTags(m.Store, m.Line.Id, new[] { ("A", "Info", "D1", "Word"), ("B", "Info", "D2", "Real") });
        Assert.Equal(2, added);
        Assert.Equal(3, PanelUserTagOps.userTagRowsOf(m.Line).Length);
        m.Store.Undo();
        Assert.Equal(1, PanelUserTagOps.userTagRowsOf(m.Line).Length);
    }

    [Fact]
    public void PanelUserTagOps_rows_skip_unparseable_entries_but_keep_raw_indices()
    {
        var m = new EditorModel();
        PanelUserTagOps.addUserTag(m.Store, m.Line.Id, "A", "Info", "D1", "Bit");
        // A raw unparseable string is inserted at position 0 directly, outside the store. The row
        // for "A" then reports index 1, so row indices are positions in UserTags, not positions
        // among the parsed rows.
        m.Line.GetLoggingProperties().Value.UserTags.Insert(0, "garbage");
        var row = Assert.Single(PanelUserTagOps.userTagRowsOf(m.Line));
        Assert.Equal(1, row.Index);
    }

    [Fact]
    public void PanelUserTagOps_wizard_adds_nothing_to_a_system_without_logging_properties()
    {
        var m = new EditorModel();
        // Unlike addUserTag, the wizard adds nothing to a system without logging properties and
        // leaves them absent.
        Assert.Equal(0, PanelUserTagOps.addWizardUserTags(m.Store, m.Line.Id, new[] { ("A", "Info", "D1", "Word") }));
        Assert.Null(m.Line.GetLoggingProperties());
    }

    [Fact]
    public void EditorCSharpHelpers_selection_keys_resolve_to_original_work_and_call_ids()
    {
        var m = new EditorModel();
        var copy = m.CopyOfW1();
        // copyCall is a copy of C1 through OriginalId and belongs to the copied work.
        var copyCall = new Call { Name = "C1", ParentId = copy.Id, OriginalId = FSharpOption<Guid>.Some(m.C1.Id) };
        m.Store.Calls.Add(copyCall.Id, copyCall);
        var keys = new[] { new SelectionKey(copy.Id, EntityKind.Work), new SelectionKey(m.W2.Id, EntityKind.Work),
                           new SelectionKey(copyCall.Id, EntityKind.Call), new SelectionKey(m.Flow.Id, EntityKind.Flow) };
        // The copy of W1 resolves to W1, and W2 resolves to itself. The Call and Flow keys
        // contribute nothing to the work ids, while the copied call resolves to C1.
        Assert.Equal(new[] { m.W1.Id, m.W2.Id }, EditorCSharpHelpers.originalWorkIds(m.Store, keys));
        Assert.Equal(new[] { m.C1.Id }, EditorCSharpHelpers.originalCallIds(m.Store, keys));
    }

    [Fact]
    public void EditorCSharpHelpers_token_role_flag_set_and_clear()
    {
        var m = new EditorModel();
        m.W1.TokenRole = TokenRole.Sink;
        // setTokenRoleFlag returns the ids whose role actually changed. Adding Source changes both
        // works, and W1 keeps its Sink bit. Clearing Sink on W1 and W3 returns only W1, because W3
        // never had Sink.
        Assert.Equal(new[] { m.W1.Id, m.W2.Id }, EditorCSharpHelpers.setTokenRoleFlag(m.Store, new[] { m.W1.Id, m.W2.Id }, TokenRole.Source, true));
        Assert.Equal(TokenRole.Sink | TokenRole.Source, m.W1.TokenRole);
        Assert.Equal(TokenRole.Source, EditorCSharpHelpers.workTokenRole(m.Store, m.W2.Id));
        Assert.Equal(new[] { m.W1.Id }, EditorCSharpHelpers.setTokenRoleFlag(m.Store, new[] { m.W1.Id, m.W3.Id }, TokenRole.Sink, false));
        Assert.Equal(TokenRole.Source, m.W1.TokenRole);
        // The Undo reverts only the clearing step, so W1 holds Sink and Source again.
        m.Store.Undo();
        Assert.Equal(TokenRole.Sink | TokenRole.Source, m.W1.TokenRole);
    }

    [Fact]
    public void EditorCSharpHelpers_setWorksFinished_sets_the_flag_and_undo_clears_it()
    {
        var m = new EditorModel();
        // Both works change, so both ids come back; after one Undo W1 is unfinished again.
        Assert.Equal(new[] { m.W1.Id, m.W2.Id }, EditorCSharpHelpers.setWorksFinished(m.Store, new[] { m.W1.Id, m.W2.Id }, true));
        Assert.True(m.W2.Properties.IsFinished);
        m.Store.Undo();
        Assert.False(m.W1.Properties.IsFinished);
    }

    [Fact]
    public void EditorCSharpHelpers_panel_readers()
    {
        var m = new EditorModel();
        // Properties are set directly, without the store, so the readers report current values. A
        // period of 1999 ms reads as the int 1999. An absent value or an unknown id reads as null
        // or false.
        m.W1.Properties.Period = Ms(1999);
        m.W1.Properties.IsFinished = true;
        m.C1.Properties.Timeout = Ms(250);
        Assert.Equal(1999, EditorCSharpHelpers.workPeriodMs(m.Store, m.W1.Id));
        Assert.Null(EditorCSharpHelpers.workPeriodMs(m.Store, m.W2.Id));
        Assert.True(EditorCSharpHelpers.workIsFinished(m.Store, m.W1.Id));
        Assert.False(EditorCSharpHelpers.workIsFinished(m.Store, Guid.NewGuid()));
        Assert.Equal(250, EditorCSharpHelpers.callTimeoutMs(m.Store, m.C1.Id));
        Assert.Null(EditorCSharpHelpers.callTimeoutMs(m.Store, Guid.NewGuid()));
        // C1 never had a call type set, so the reader gives the enum default.
        Assert.Equal(default(CallType), EditorCSharpHelpers.callType(m.Store, m.C1.Id));
    }

    [Fact]
    public void EditorCSharpHelpers_token_specs_of_a_copy_are_those_of_its_original()
    {
        var m = new EditorModel();
        var copy = m.CopyOfW1();
        var spec = new TokenSpec { WorkId = FSharpOption<Guid>.Some(m.W1.Id) };
        m.Project.TokenSpecs.Add(spec);
        // The second spec has no WorkId and must not match. The copy's id resolves to W1 first, so
        // W1's spec is the one returned.
        m.Project.TokenSpecs.Add(new TokenSpec());
        Assert.Equal(new[] { spec }, EditorCSharpHelpers.tokenSpecsOfWork(m.Store, m.Project, copy.Id));
    }

    [Fact]
    public void EditorCSharpHelpers_user_tag_functions()
    {
        var m = new EditorModel();
        var id = m.Line.Id;
        // The last two strings are the match operator's name and the match value; "Gt" is stored
        // so that parsing gives UserTagMatchOp.Gt with value "10".
        Assert.True(EditorCSharpHelpers.addUserTag(m.Store, id, "T", "Warning", "D1", "Word", "Gt", "10"));
        var tag = LoggingHelpers.UserTagHelpers.parse(m.Line.GetLoggingProperties().Value.UserTags[0]).Value;
        Assert.Equal(UserTagMatchOp.Gt, tag.MatchOp);
        Assert.Equal("10", tag.MatchValue);
        // Replacing with an empty operator and value stores a tag whose operator parses as
        // Changed; index 5 is out of range and returns false.
        Assert.True(EditorCSharpHelpers.replaceUserTag(m.Store, id, 0, "T2", "Info", "D2", "Bit", "", ""));
        Assert.False(EditorCSharpHelpers.replaceUserTag(m.Store, id, 5, "T2", "Info", "D2", "Bit", "", ""));
        Assert.Equal(UserTagMatchOp.Changed, LoggingHelpers.UserTagHelpers.parse(m.Line.GetLoggingProperties().Value.UserTags[0]).Value.MatchOp);
        var entries = new[] { ("A", "Info", "D3", "Bit", "Eq", "1"), ("B", "Info", "D4", "Bit", "Eq", "0") };
        Assert.True(EditorCSharpHelpers.appendUserTags(m.Store, id, entries));
        // appendUserTags returns false for an empty array, after the first call has brought the
        // count to three.
        Assert.False(EditorCSharpHelpers.appendUserTags(m.Store, id, new (string, string, string, string, string, string)[0]));
        Assert.Equal(3, PanelUserTagOps.userTagRowsOf(m.Line).Length);
        Assert.True(EditorCSharpHelpers.removeUserTag(m.Store, id, 0));
        // After removing index 0, two tags remain, so index 2 is out of range.
        Assert.False(EditorCSharpHelpers.removeUserTag(m.Store, id, 2));
        Assert.True(EditorCSharpHelpers.replaceAllUserTags(m.Store, id, entries.Take(1).ToList()));
        Assert.Equal(new[] { "A" }, PanelUserTagOps.userTagRowsOf(m.Line).Select(r => r.Name));
        Assert.True(EditorCSharpHelpers.clearUserTags(m.Store, id));
        Assert.Empty(PanelUserTagOps.userTagRowsOf(m.Line));
        // clearUserTags is one undo step: undoing it brings back the single tag "A".
        m.Store.Undo();
        Assert.Single(PanelUserTagOps.userTagRowsOf(m.Line));
        var unknown = Guid.NewGuid();
        // Each helper returns false for a system id that is not in the store.
        Assert.False(EditorCSharpHelpers.addUserTag(m.Store, unknown, "T", "Warning", "D1", "Word", "Gt", "10"));
        Assert.False(EditorCSharpHelpers.replaceAllUserTags(m.Store, unknown, entries));
        Assert.False(EditorCSharpHelpers.clearUserTags(m.Store, unknown));
    }

    /// <summary>
    /// Among these four states, only Going is active, and only Finish counts as completed.
    /// </summary>
    [Theory]
    [InlineData(Status4.Ready, false, true)]
    [InlineData(Status4.Going, true, true)]
    [InlineData(Status4.Finish, false, false)]
    [InlineData(Status4.Homing, false, true)]
    public void CallFilterSet_active_passes_only_Going_and_not_completed_all_but_Finish(Status4 state, bool active, bool notCompleted)
    {
        // The state function ignores its id, so any fresh Guid gives the state under test.
        var getState = FuncConvert.FromFunc<Guid, Status4>(_ => state);
        Assert.Equal(active, new CallFilterSet.ActiveCallFilter(getState).Invoke(Guid.NewGuid()));
        Assert.Equal(notCompleted, new CallFilterSet.NotCompletedCallFilter(getState).Invoke(Guid.NewGuid()));
    }
}
