/*
 * Holds F# function objects that carry captured arguments for arrow edits on a DsStore. Each
 * Unit-to-Unit action class captures a store plus the arguments of one edit. When invoked, it
 * hands them to StoreAuthoring's trackAdd, trackRemove or trackMutate, or to
 * DirectArrowOps.tryReconnectArrow. The mutators passed to trackMutate set an arrow's type or swap
 * its ends on the object they are handed. The other classes are small mapping and filtering steps
 * for building standard ResetReset arrows: pair works with their system, collect targets per
 * system, keep groups of two or more, and link neighbours that no existing ResetReset arrow
 * already joins. Results a Unit action cannot return go back through FSharpRef cells the caller
 * supplies.
 */
namespace Callbacks
{
  using System;
  using System.Collections.Generic;
  using Peltemex.Core;
  using Peltemex.Editor;
  using Peltemex.Store;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;

  /// <summary>
  /// Container only; it holds no state of its own, and every captured value lives in the nested
  /// classes' fields.
  /// </summary>
  internal static class ArrowOperationClosures
  {
    /// <summary>
    /// Maps an arrow id to Some (id, true) for an arrow between works, Some (id, false) for an
    /// arrow between calls, or None when neither lookup finds it.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ResolveArrowKind : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Guid, global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::System.Guid, bool>>>
    {
      public global::Peltemex.Store.DsStore store;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ResolveArrowKind(global::Peltemex.Store.DsStore store)
      {
        this.store = store;
      }

      public override global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::System.Guid, bool>> Invoke(global::System.Guid arrowId)
      {
        // The work lookup runs first, so an id known to both tables is tagged true and the call
        // lookup is never made for it.
        if (global::Peltemex.Store.DsQuery.getArrowWork(arrowId, store) != null)
        {
          return global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::System.Guid, bool>>.Some(new global::System.Tuple<global::System.Guid, bool>(arrowId, true));
        }

        if (global::Peltemex.Store.DsQuery.getArrowCall(arrowId, store) != null)
        {
          return global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::System.Guid, bool>>.Some(new global::System.Tuple<global::System.Guid, bool>(arrowId, false));
        }

        // null is how F# represents None, so an unknown id yields no entry rather than an
        // exception.
        return null;
      }
    }

    /// <summary>
    /// Removes a batch of arrows when invoked, routing each one by the flag in its (id,
    /// isWorkArrow) pair, the same shape ResolveArrowKind returns inside Some.
    /// </summary>
    [global::System.Serializable]
    internal sealed class RemoveArrowsAction : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
    {
      public global::Peltemex.Store.DsStore store;

      /// <summary>
      /// Each entry is (arrowId, isWorkArrow); an empty list makes Invoke do nothing.
      /// </summary>
      public global::Microsoft.FSharp.Collections.FSharpList<global::System.Tuple<global::System.Guid, bool>> toRemove;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal RemoveArrowsAction(global::Peltemex.Store.DsStore store, global::Microsoft.FSharp.Collections.FSharpList<global::System.Tuple<global::System.Guid, bool>> toRemove)
      {
        this.store = store;
        this.toRemove = toRemove;
      }

      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit unitVar0)
      {
        // Entries are handled one at a time in list order, each with its own trackRemove call.
        foreach (global::System.Tuple<global::System.Guid, bool> entry in toRemove)
        {
          global::System.Guid arrowId = entry.Item1;
          bool isWorkArrow = entry.Item2;
          // true selects store.ArrowWorks and false selects store.ArrowCalls; the id is passed
          // only to the chosen table.
          if (isWorkArrow)
          {
            global::Peltemex.Editor.StoreAuthoring.trackRemove<global::Peltemex.Core.ArrowBetweenWorks>(store, store.ArrowWorks, arrowId);
          }
          else
          {
            global::Peltemex.Editor.StoreAuthoring.trackRemove<global::Peltemex.Core.ArrowBetweenCalls>(store, store.ArrowCalls, arrowId);
          }
        }

        // Returning null is the F# unit value.
        return null;
      }
    }

    /// <summary>
    /// Wraps one call to DirectArrowOps.tryReconnectArrow so it can run as a Unit action; its bool
    /// result cannot be returned, so it is written into the shared success cell.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReconnectArrowAction : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
    {
      public global::Peltemex.Store.DsStore store;

      public global::System.Guid arrowId;

      /// <summary>
      /// Passed unchanged to tryReconnectArrow together with newEndpointId.
      /// </summary>
      public bool replaceSource;

      public global::System.Guid newEndpointId;

      /// <summary>
      /// Shared with the caller, which keeps the same cell and reads contents after the action has
      /// run; until then it holds whatever the caller put in.
      /// </summary>
      public global::Microsoft.FSharp.Core.FSharpRef<bool> success;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReconnectArrowAction(global::Peltemex.Store.DsStore store, global::System.Guid arrowId, bool replaceSource, global::System.Guid newEndpointId, global::Microsoft.FSharp.Core.FSharpRef<bool> success)
      {
        this.store = store;
        this.arrowId = arrowId;
        this.replaceSource = replaceSource;
        this.newEndpointId = newEndpointId;
        this.success = success;
      }

      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit unitVar0)
      {
        // The reconnect attempt's result is the only thing this action writes; the arrow change
        // itself happens inside tryReconnectArrow.
        success.contents = global::Peltemex.Editor.DirectArrowOps.tryReconnectArrow(store, arrowId, replaceSource, newEndpointId);
        return null;
      }
    }

    /// <summary>
    /// Mutator handed to trackMutate; it overwrites only the ArrowType of the work arrow it
    /// receives, with the captured value.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SetWorkArrowType : global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.ArrowBetweenWorks, global::Microsoft.FSharp.Core.Unit>
    {
      public global::Peltemex.Core.ArrowType newArrowType;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SetWorkArrowType(global::Peltemex.Core.ArrowType newArrowType)
      {
        this.newArrowType = newArrowType;
      }

      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Peltemex.Core.ArrowBetweenWorks arrow)
      {
        arrow.ArrowType = newArrowType;
        return null;
      }
    }

    /// <summary>
    /// Changes one work arrow's type when invoked, by passing trackMutate a fresh SetWorkArrowType
    /// built from the captured type.
    /// </summary>
    [global::System.Serializable]
    internal sealed class MutateWorkArrowTypeAction : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
    {
      public global::Peltemex.Store.DsStore store;

      public global::System.Guid arrowId;

      public global::Peltemex.Core.ArrowType newArrowType;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal MutateWorkArrowTypeAction(global::Peltemex.Store.DsStore store, global::System.Guid arrowId, global::Peltemex.Core.ArrowType newArrowType)
      {
        this.store = store;
        this.arrowId = arrowId;
        this.newArrowType = newArrowType;
      }

      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit unitVar0)
      {
        // A new mutator is built on every invoke because it carries newArrowType; the stateless
        // swap mutators below reuse a shared Instance instead.
        global::Peltemex.Editor.StoreAuthoring.trackMutate<global::Peltemex.Core.ArrowBetweenWorks>(store, store.ArrowWorks, arrowId, new global::Callbacks.ArrowOperationClosures.SetWorkArrowType(newArrowType));
        return null;
      }
    }

    /// <summary>
    /// Same as SetWorkArrowType, but for arrows between calls.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SetCallArrowType : global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.ArrowBetweenCalls, global::Microsoft.FSharp.Core.Unit>
    {
      public global::Peltemex.Core.ArrowType newArrowType;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SetCallArrowType(global::Peltemex.Core.ArrowType newArrowType)
      {
        this.newArrowType = newArrowType;
      }

      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Peltemex.Core.ArrowBetweenCalls arrow)
      {
        arrow.ArrowType = newArrowType;
        return null;
      }
    }

    /// <summary>
    /// Call-arrow counterpart of MutateWorkArrowTypeAction, working on store.ArrowCalls.
    /// </summary>
    [global::System.Serializable]
    internal sealed class MutateCallArrowTypeAction : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
    {
      public global::Peltemex.Store.DsStore store;

      public global::System.Guid arrowId;

      public global::Peltemex.Core.ArrowType newArrowType;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal MutateCallArrowTypeAction(global::Peltemex.Store.DsStore store, global::System.Guid arrowId, global::Peltemex.Core.ArrowType newArrowType)
      {
        this.store = store;
        this.arrowId = arrowId;
        this.newArrowType = newArrowType;
      }

      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit unitVar0)
      {
        // The target table must match the mutator's arrow type; ArrowCalls pairs with
        // SetCallArrowType here.
        global::Peltemex.Editor.StoreAuthoring.trackMutate<global::Peltemex.Core.ArrowBetweenCalls>(store, store.ArrowCalls, arrowId, new global::Callbacks.ArrowOperationClosures.SetCallArrowType(newArrowType));
        return null;
      }
    }

    /// <summary>
    /// Reverses a work arrow in place: an arrow with SourceId A and TargetId B ends with SourceId B
    /// and TargetId A, and keeps its type.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SwapWorkArrowEnds : global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.ArrowBetweenWorks, global::Microsoft.FSharp.Core.Unit>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SwapWorkArrowEnds()
      {
      }

      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Peltemex.Core.ArrowBetweenWorks arrow)
      {
        // The old source is saved first because the next line overwrites it.
        global::System.Guid oldSource = arrow.SourceId;
        arrow.SourceId = arrow.TargetId;
        arrow.TargetId = oldSource;
        return null;
      }

      /// <summary>
      /// Holds no state, so one shared instance serves every call.
      /// </summary>
      internal static readonly global::Callbacks.ArrowOperationClosures.SwapWorkArrowEnds Instance = new global::Callbacks.ArrowOperationClosures.SwapWorkArrowEnds();
    }

    /// <summary>
    /// Reverses one work arrow when invoked, by passing trackMutate the shared SwapWorkArrowEnds
    /// mutator.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SwapWorkArrowEndsAction : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
    {
      public global::Peltemex.Store.DsStore store;

      public global::System.Guid arrowId;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SwapWorkArrowEndsAction(global::Peltemex.Store.DsStore store, global::System.Guid arrowId)
      {
        this.store = store;
        this.arrowId = arrowId;
      }

      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit unitVar0)
      {
        global::Peltemex.Editor.StoreAuthoring.trackMutate<global::Peltemex.Core.ArrowBetweenWorks>(store, store.ArrowWorks, arrowId, global::Callbacks.ArrowOperationClosures.SwapWorkArrowEnds.Instance);
        return null;
      }
    }

    /// <summary>
    /// Call-arrow twin of SwapWorkArrowEnds, with the same save-then-overwrite order.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SwapCallArrowEnds : global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.ArrowBetweenCalls, global::Microsoft.FSharp.Core.Unit>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SwapCallArrowEnds()
      {
      }

      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Peltemex.Core.ArrowBetweenCalls arrow)
      {
        global::System.Guid oldSource = arrow.SourceId;
        arrow.SourceId = arrow.TargetId;
        arrow.TargetId = oldSource;
        return null;
      }

      internal static readonly global::Callbacks.ArrowOperationClosures.SwapCallArrowEnds Instance = new global::Callbacks.ArrowOperationClosures.SwapCallArrowEnds();
    }

    /// <summary>
    /// Reverses one call arrow through trackMutate on store.ArrowCalls.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SwapCallArrowEndsAction : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
    {
      public global::Peltemex.Store.DsStore store;

      public global::System.Guid arrowId;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SwapCallArrowEndsAction(global::Peltemex.Store.DsStore store, global::System.Guid arrowId)
      {
        this.store = store;
        this.arrowId = arrowId;
      }

      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit unitVar0)
      {
        global::Peltemex.Editor.StoreAuthoring.trackMutate<global::Peltemex.Core.ArrowBetweenCalls>(store, store.ArrowCalls, arrowId, global::Callbacks.ArrowOperationClosures.SwapCallArrowEnds.Instance);
        return null;
      }
    }

    /// <summary>
    /// Adds one new arrow per link when invoked, all with the same captured arrowType; each link's
    /// EntityKind chooses the arrow class and the table.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AddArrowsFromLinksAction : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
    {
      public global::Peltemex.Store.DsStore store;

      public global::Peltemex.Core.ArrowType arrowType;

      /// <summary>
      /// Each link is (kind, parentId, sourceId, targetId); the three ids go to the new arrow's
      /// constructor in that order.
      /// </summary>
      public global::Microsoft.FSharp.Collections.FSharpList<global::System.Tuple<global::Peltemex.Store.EntityKind, global::System.Guid, global::System.Guid, global::System.Guid>> links;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal AddArrowsFromLinksAction(global::Peltemex.Store.DsStore store, global::Peltemex.Core.ArrowType arrowType, global::Microsoft.FSharp.Collections.FSharpList<global::System.Tuple<global::Peltemex.Store.EntityKind, global::System.Guid, global::System.Guid, global::System.Guid>> links)
      {
        this.store = store;
        this.arrowType = arrowType;
        this.links = links;
      }

      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit unitVar0)
      {
        foreach (global::System.Tuple<global::Peltemex.Store.EntityKind, global::System.Guid, global::System.Guid, global::System.Guid> link in links)
        {
          global::System.Guid parentId = link.Item2;
          global::System.Guid sourceId = link.Item3;
          global::System.Guid targetId = link.Item4;
          // Only Work and Call are handled; a link of any other kind falls through the switch and
          // adds nothing, without an error.
          switch (link.Item1)
          {
          case global::Peltemex.Store.EntityKind.Work:
          {
            // A new arrow object is built for every link, so two equal links give two separate
            // arrows.
            global::Peltemex.Core.ArrowBetweenWorks workArrow = new global::Peltemex.Core.ArrowBetweenWorks(parentId, sourceId, targetId, arrowType);
            global::Peltemex.Editor.StoreAuthoring.trackAdd<global::Peltemex.Core.ArrowBetweenWorks>(store, store.ArrowWorks, workArrow);
            break;
          }

          case global::Peltemex.Store.EntityKind.Call:
          {
            global::Peltemex.Core.ArrowBetweenCalls callArrow = new global::Peltemex.Core.ArrowBetweenCalls(parentId, sourceId, targetId, arrowType);
            global::Peltemex.Editor.StoreAuthoring.trackAdd<global::Peltemex.Core.ArrowBetweenCalls>(store, store.ArrowCalls, callArrow);
            break;
          }
          }
        }

        return null;
      }
    }

    /// <summary>
    /// Predicate on a (systemId, workIds) group that is true for two or more works; with one work
    /// there is no neighbour to link, and DeduplicateLinks would yield nothing for it anyway.
    /// </summary>
    [global::System.Serializable]
    internal sealed class HasMultipleTargets : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<global::System.Guid, global::Microsoft.FSharp.Collections.FSharpList<global::System.Guid>>, bool>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal HasMultipleTargets()
      {
      }

      public override bool Invoke(global::System.Tuple<global::System.Guid, global::Microsoft.FSharp.Collections.FSharpList<global::System.Guid>> tupledArg)
      {
        return tupledArg.Item2.Length >= 2;
      }

      internal static readonly global::Callbacks.ArrowOperationClosures.HasMultipleTargets Instance = new global::Callbacks.ArrowOperationClosures.HasMultipleTargets();
    }

    [global::System.Serializable]
    internal sealed class GroupLinkTargets : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<global::System.Guid, global::System.Collections.Generic.IEnumerable<global::System.Tuple<global::System.Guid, global::System.Guid>>>, global::System.Tuple<global::System.Guid, global::Microsoft.FSharp.Collections.FSharpList<global::System.Guid>>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal GroupLinkTargets()
      {
      }

      /// <summary>
      /// A (systemId, [(systemId, workId)]) group becomes (systemId, [workId]), in group order.
      /// </summary>
      public override global::System.Tuple<global::System.Guid, global::Microsoft.FSharp.Collections.FSharpList<global::System.Guid>> Invoke(global::System.Tuple<global::System.Guid, global::System.Collections.Generic.IEnumerable<global::System.Tuple<global::System.Guid, global::System.Guid>>> group)
      {
        // ListModule.OfSeq runs the lazy Select once, so the result is a finished F# list in the
        // group's order.
        return new global::System.Tuple<global::System.Guid, global::Microsoft.FSharp.Collections.FSharpList<global::System.Guid>>(group.Item1, global::Microsoft.FSharp.Collections.ListModule.OfSeq(global::System.Linq.Enumerable.Select(group.Item2, pair => pair.Item2)));
      }

      internal static readonly global::Callbacks.ArrowOperationClosures.GroupLinkTargets Instance = new global::Callbacks.ArrowOperationClosures.GroupLinkTargets();
    }

    /// <summary>
    /// Returns the first Guid of a pair; for the (systemId, workId) pairs built by
    /// PairWithSystemId, that is the system id.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ExtractFirstId : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<global::System.Guid, global::System.Guid>, global::System.Guid>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ExtractFirstId()
      {
      }

      public override global::System.Guid Invoke(global::System.Tuple<global::System.Guid, global::System.Guid> tupledArg)
      {
        return tupledArg.Item1;
      }

      internal static readonly global::Callbacks.ArrowOperationClosures.ExtractFirstId Instance = new global::Callbacks.ArrowOperationClosures.ExtractFirstId();
    }

    /// <summary>
    /// Turns a work id into Some (systemId, workId) using DsQuery.trySystemIdOfWork, or into None
    /// when that lookup returns None.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PairWithSystemId : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Guid, global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::System.Guid, global::System.Guid>>>
    {
      public global::Peltemex.Store.DsStore store;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal PairWithSystemId(global::Peltemex.Store.DsStore store)
      {
        this.store = store;
      }

      public override global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::System.Guid, global::System.Guid>> Invoke(global::System.Guid id)
      {
        global::Microsoft.FSharp.Core.FSharpOption<global::System.Guid> systemId = global::Peltemex.Store.DsQuery.trySystemIdOfWork(id, store);
        if (systemId == null)
        {
          return null;
        }

        // The system id goes first, matching the (systemId, workId) pairs that GroupLinkTargets
        // reads.
        return global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::System.Guid, global::System.Guid>>.Some(new global::System.Tuple<global::System.Guid, global::System.Guid>(systemId.Value, id));
      }
    }

    /// <summary>
    /// Expands one work arrow into two (from, to, type) entries, forward and reversed: an arrow A→B
    /// of type T gives [(A,B,T); (B,A,T)]. A set filled from these entries matches a pair whichever
    /// way the arrow points, so a one-way Contains check like the one in DeduplicateLinks still
    /// finds it.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ArrowEndpointPairs : global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.ArrowBetweenWorks, global::Microsoft.FSharp.Collections.FSharpList<global::System.ValueTuple<global::System.Guid, global::System.Guid, global::Peltemex.Core.ArrowType>>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ArrowEndpointPairs()
      {
      }

      public override global::Microsoft.FSharp.Collections.FSharpList<global::System.ValueTuple<global::System.Guid, global::System.Guid, global::Peltemex.Core.ArrowType>> Invoke(global::Peltemex.Core.ArrowBetweenWorks arrow)
      {
        return global::Microsoft.FSharp.Collections.FSharpList<global::System.ValueTuple<global::System.Guid, global::System.Guid, global::Peltemex.Core.ArrowType>>.Cons(new global::System.ValueTuple<global::System.Guid, global::System.Guid, global::Peltemex.Core.ArrowType>(arrow.SourceId, arrow.TargetId, arrow.ArrowType), global::Microsoft.FSharp.Collections.FSharpList<global::System.ValueTuple<global::System.Guid, global::System.Guid, global::Peltemex.Core.ArrowType>>.Cons(new global::System.ValueTuple<global::System.Guid, global::System.Guid, global::Peltemex.Core.ArrowType>(arrow.TargetId, arrow.SourceId, arrow.ArrowType), global::Microsoft.FSharp.Collections.FSharpList<global::System.ValueTuple<global::System.Guid, global::System.Guid, global::Peltemex.Core.ArrowType>>.Empty));
      }

      internal static readonly global::Callbacks.ArrowOperationClosures.ArrowEndpointPairs Instance = new global::Callbacks.ArrowOperationClosures.ArrowEndpointPairs();
    }

    /// <summary>
    /// True only for arrows whose type is ResetReset; every other type is rejected.
    /// </summary>
    [global::System.Serializable]
    internal sealed class IsStandardArrow : global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.ArrowBetweenWorks, bool>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal IsStandardArrow()
      {
      }

      public override bool Invoke(global::Peltemex.Core.ArrowBetweenWorks arrow)
      {
        return arrow.ArrowType == global::Peltemex.Core.ArrowType.ResetReset;
      }

      internal static readonly global::Callbacks.ArrowOperationClosures.IsStandardArrow Instance = new global::Callbacks.ArrowOperationClosures.IsStandardArrow();
    }

    /// <summary>
    /// Produces the ResetReset links still to add for one system's group of works.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DeduplicateLinks : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<global::System.Guid, global::Microsoft.FSharp.Collections.FSharpList<global::System.Guid>>, global::Microsoft.FSharp.Collections.FSharpList<global::System.Tuple<global::System.Guid, global::System.Guid, global::System.Guid>>>
    {
      /// <summary>
      /// Known (source, target, type) triples; lookups here use only ResetReset as the type, so
      /// arrows of other types never block a link.
      /// </summary>
      public global::System.Collections.Generic.HashSet<global::System.ValueTuple<global::System.Guid, global::System.Guid, global::Peltemex.Core.ArrowType>> existing;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal DeduplicateLinks(global::System.Collections.Generic.HashSet<global::System.ValueTuple<global::System.Guid, global::System.Guid, global::Peltemex.Core.ArrowType>> existing)
      {
        this.existing = existing;
      }

      /// <summary>
      /// Links each work to the next one of the group as (systemId, source, target), leaving out
      /// pairs already joined by a ResetReset arrow in either direction.
      /// </summary>
      public override global::Microsoft.FSharp.Collections.FSharpList<global::System.Tuple<global::System.Guid, global::System.Guid, global::System.Guid>> Invoke(global::System.Tuple<global::System.Guid, global::Microsoft.FSharp.Collections.FSharpList<global::System.Guid>> group)
      {
        // Zipping the list with itself shifted by one gives adjacent pairs: works [a; b; c] give
        // (a,b) and (b,c). If (a,b,ResetReset) is already in existing, only (systemId, b, c) is
        // returned. A group of zero or one works yields an empty list.
        return global::Microsoft.FSharp.Collections.ListModule.OfSeq(global::System.Linq.Enumerable.Select(
          global::System.Linq.Enumerable.Where(global::System.Linq.Enumerable.Zip(group.Item2, global::System.Linq.Enumerable.Skip(group.Item2, 1)),
            pair => !existing.Contains(new global::System.ValueTuple<global::System.Guid, global::System.Guid, global::Peltemex.Core.ArrowType>(pair.First, pair.Second, global::Peltemex.Core.ArrowType.ResetReset))),
          pair => new global::System.Tuple<global::System.Guid, global::System.Guid, global::System.Guid>(group.Item1, pair.First, pair.Second)));
      }
    }

    /// <summary>
    /// Adds one ResetReset work arrow per (parentId, sourceId, targetId) link when invoked, in list
    /// order.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AddStandardArrowsAction : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
    {
      public global::Peltemex.Store.DsStore store;

      /// <summary>
      /// Item1 fills the same first constructor slot that AddArrowsFromLinksAction fills with
      /// parentId; DeduplicateLinks puts the system id there.
      /// </summary>
      public global::Microsoft.FSharp.Collections.FSharpList<global::System.Tuple<global::System.Guid, global::System.Guid, global::System.Guid>> links;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal AddStandardArrowsAction(global::Peltemex.Store.DsStore store, global::Microsoft.FSharp.Collections.FSharpList<global::System.Tuple<global::System.Guid, global::System.Guid, global::System.Guid>> links)
      {
        this.store = store;
        this.links = links;
      }

      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit unitVar0)
      {
        foreach (global::System.Tuple<global::System.Guid, global::System.Guid, global::System.Guid> link in links)
        {
          // Every link is added as given, with no check against existing arrows, so any filtering
          // must happen before this list is captured.
          global::Peltemex.Core.ArrowBetweenWorks arrow = new global::Peltemex.Core.ArrowBetweenWorks(link.Item1, link.Item2, link.Item3, global::Peltemex.Core.ArrowType.ResetReset);
          global::Peltemex.Editor.StoreAuthoring.trackAdd<global::Peltemex.Core.ArrowBetweenWorks>(store, store.ArrowWorks, arrow);
        }

        return null;
      }
    }
  }
}
