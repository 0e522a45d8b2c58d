using System;
using Microsoft.FSharp.Core;

namespace Peltemex.IOList;

/// <summary>
/// Records the signal matcher hands out; SignalRowHelpers converts them to CsIoBatchRow and
/// CsUnmatchedSignal for C# callers. The matcher itself is not part of this library.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class SignalMatching
{
    /// <summary>
    /// One matched I/O list row: the call and API call it belongs to, where it sits, and its input
    /// and output address, symbol and data type.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class IoBatchRow
    {
        public Guid CallId { get; }
        public Guid ApiCallId { get; }
        public string FlowName { get; }
        public string DeviceName { get; }
        public string ApiName { get; }
        public string InAddress { get; }
        public string InSymbol { get; }
        public string OutAddress { get; }
        public string OutSymbol { get; }
        public string InDataType { get; }
        public string OutDataType { get; }

        public IoBatchRow(Guid callId, Guid apiCallId, string flowName, string deviceName, string apiName, string inAddress, string inSymbol, string outAddress, string outSymbol, string inDataType, string outDataType)
        {
            CallId = callId;
            ApiCallId = apiCallId;
            FlowName = flowName;
            DeviceName = deviceName;
            ApiName = apiName;
            InAddress = inAddress;
            InSymbol = inSymbol;
            OutAddress = outAddress;
            OutSymbol = outSymbol;
            InDataType = inDataType;
            OutDataType = outDataType;
        }
    }

    /// <summary>
    /// A signal the matcher could not place, with the reason.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class UnmatchedSignal
    {
        public string FlowName { get; }
        public string DeviceName { get; }
        public string ApiName { get; }
        public string InSymbol { get; }
        public string InAddress { get; }
        public string OutSymbol { get; }
        public string OutAddress { get; }
        public string FailureReason { get; }

        public UnmatchedSignal(string flowName, string deviceName, string apiName, string inSymbol, string inAddress, string outSymbol, string outAddress, string failureReason)
        {
            FlowName = flowName;
            DeviceName = deviceName;
            ApiName = apiName;
            InSymbol = inSymbol;
            InAddress = inAddress;
            OutSymbol = outSymbol;
            OutAddress = outAddress;
            FailureReason = failureReason;
        }
    }
}
