// Stands in for the value text codec of the in-house PLC library Ev2.PLC.Common: the text a PLC
// value is sent to the hub as. Only toHubString, the member the PLC back end calls.
using System;
using System.Globalization;
using Microsoft.FSharp.Core;

namespace Ev2.PLC.Common
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class PlcValueIo
    {
        /// <summary>Bools as "true"/"false", numbers in invariant culture (floats round-trip).</summary>
        public static string toHubString(CoreDataTypesModule.PlcValue value) => value.Value switch
        {
            bool b => b ? "true" : "false",
            float f => f.ToString("R", CultureInfo.InvariantCulture),
            double d => d.ToString("R", CultureInfo.InvariantCulture),
            IFormattable n => n.ToString(null, CultureInfo.InvariantCulture),
            null => "",
            var o => o.ToString(),
        };
    }
}
