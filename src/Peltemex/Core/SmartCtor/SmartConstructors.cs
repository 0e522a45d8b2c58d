/*
 * Builds each SensingType and ActionType variant once, passing null to its factory, and returns
 * that same shared instance on every property read.
 */
using System;
using Peltemex.Core;

namespace Peltemex.Core.SmartCtor
{
    public static class Sensing
    {
        private static readonly SensingType normalValue = SensingType.NewNormal(null);

        public static SensingType normal => normalValue;
    }

    public static class Action
    {
        private static readonly ActionType normalValue = ActionType.NewNormal(null);
        /// <summary>
        /// The pulse property likewise returns this single stored instance on every read.
        /// </summary>
        private static readonly ActionType pulseValue = ActionType.NewPulse(null);

        public static ActionType normal => normalValue;
        public static ActionType pulse => pulseValue;
    }
}
