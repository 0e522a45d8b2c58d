/*
 * Checks the getter and setter extensions that keep one settings entry of each kind in an entity's
 * descriptor list, and checks that the typed accessor properties read that same entry. Setting a
 * kind twice replaces its entry rather than appending. When several entries of a kind already
 * exist, the first one is overwritten in place, the later ones are removed, and entries of other
 * kinds keep their order.
 */
using System.Linq;
using Microsoft.FSharp.Core;
using Peltemex.Core;
using Xunit;

namespace Peltemex.Tests;

public class CoreEntityTests
{
    [Fact]
    public void System_logging_settings_set_twice_leave_one_entry_seen_by_both_accessors()
    {
        var sys = new DsSystem { Name = "S" };
        // A new system has no logging entry, so the getter returns None, which is null in C#.
        Assert.Null(sys.GetLoggingProperties());

        sys.SetLoggingProperties(new LoggingSystemProperties { RetentionDays = 7 });
        var second = new LoggingSystemProperties { RetentionDays = 9 };
        // The second set must overwrite the first entry rather than add another, and the Single
        // check below proves the list still holds one.
        sys.SetLoggingProperties(second);

        Assert.Same(second, sys.GetLoggingProperties().Value);
        Assert.Same(second, sys.LoggingSystem.Value);
        Assert.Single(sys.SubmodelDescriptors);
    }

    [Fact]
    public void Work_and_call_settings_round_trip_through_the_extensions()
    {
        var work = new Work();
        var wp = new LoggingWorkProperties { GoingCount = 3 };
        work.SetLoggingProperties(wp);
        // Setting the same instance twice still leaves a single descriptor.
        work.SetLoggingProperties(wp);
        Assert.Same(wp, work.GetLoggingProperties().Value);
        Assert.Same(wp, work.LoggingWork.Value);
        Assert.Single(work.WorksDescriptors);

        var call = new Call();
        var cp = new SimulationCallProperties { CallType = CallType.API };
        call.SetSimulationProperties(cp);
        Assert.Equal(CallType.API, call.GetSimulationProperties().Value.CallType);
        Assert.Same(cp, call.SimulationCall.Value);
        // Only a simulation entry exists, so the logging getter finds nothing.
        Assert.Null(call.GetLoggingProperties());
    }

    [Fact]
    public void Setter_replaces_the_first_entry_in_place_and_drops_later_duplicates()
    {
        var flow = new Flow();
        var control = new ControlFlowProperties();
        var sim = new SimulationFlowProperties();
        flow.FlowsDescriptors.Add(FlowSubmodelProperty.NewControlFlow(control));
        flow.FlowsDescriptors.Add(FlowSubmodelProperty.NewLoggingFlow(new LoggingFlowProperties()));
        flow.FlowsDescriptors.Add(FlowSubmodelProperty.NewSimulationFlow(sim));
        flow.FlowsDescriptors.Add(FlowSubmodelProperty.NewLoggingFlow(new LoggingFlowProperties()));
        flow.FlowsDescriptors.Add(FlowSubmodelProperty.NewLoggingFlow(new LoggingFlowProperties()));

        var v = new LoggingFlowProperties { MinSampleSize = 11 };
        // Logging entries sit at positions 1, 3 and 4. v replaces position 1 and the two later
        // ones are dropped, which leaves control, logging, simulation.
        flow.SetLoggingProperties(v);

        Assert.Equal(3, flow.FlowsDescriptors.Count);
        Assert.True(flow.FlowsDescriptors[0].IsControlFlow);
        Assert.True(flow.FlowsDescriptors[1].IsLoggingFlow);
        Assert.True(flow.FlowsDescriptors[2].IsSimulationFlow);
        Assert.Same(v, flow.GetLoggingProperties().Value);
        Assert.Same(control, flow.ControlFlow.Value);
        Assert.Same(sim, flow.SimulationFlow.Value);
    }
}
