/*
 * Four serializable property classes hold HMI settings for flow, work, call and device nodes. Each
 * class passes itself as the type argument to PropertiesBase. Values that may be missing use
 * FSharpOption, while names and colors are plain strings. None of the classes contains logic; they
 * only store values set by other code.
 */
using System;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    // Flow HMI Properties - for Flow nodes only
    [Serializable]
    public class HMIFlowProperties : PropertiesBase<HMIFlowProperties>
    {
        // Core Control Elements
        public bool EnableFlowHMI { get; set; }
        public bool ShowFlowControl { get; set; }
        public bool AllowManualStart { get; set; }
        public bool AllowManualStop { get; set; }

        // Visual Elements
        public FSharpOption<string> FlowIcon { get; set; }
        /// <summary>
        /// Unlike FlowIcon, the color is a plain string with no option wrapper, so an unset value
        /// is null.
        /// </summary>
        public string FlowColor { get; set; }
    }

    // Work HMI Properties - for Work nodes only
    [Serializable]
    public class HMIWorkProperties : PropertiesBase<HMIWorkProperties>
    {
        // Configuration inherited from Work node
        public FSharpOption<string> Motion { get; set; }
        public FSharpOption<string> Script { get; set; }
        public bool ExternalStart { get; set; }
        public bool IsFinished { get; set; }
        /// <summary>
        /// No initializer is given, so this starts at 0, and booleans in the class start false.
        /// </summary>
        public int NumRepeat { get; set; }
        public FSharpOption<TimeSpan> Duration { get; set; }

        // Work-specific HMI properties
        public int SequenceOrder { get; set; }
        public FSharpOption<string> OperationCode { get; set; }
        public bool EnableWorkHMI { get; set; }
        public bool ShowWorkControl { get; set; }
        public bool AllowManualTrigger { get; set; }
        public bool AllowSkip { get; set; }

        // Visual Elements
        public FSharpOption<string> WorkIcon { get; set; }
        /// <summary>
        /// The color is a plain string while the icon is optional, matching HMIFlowProperties.
        /// </summary>
        public string WorkColor { get; set; }
        public bool ShowDuration { get; set; }
        public bool ShowProgress { get; set; }
        public bool ShowStatus { get; set; }
    }

    // Call HMI Properties - for Call nodes only
    [Serializable]
    public class HMICallProperties : PropertiesBase<HMICallProperties>
    {
        // Call-specific configuration
        public string ObjectName { get; set; }
        public string ActionName { get; set; }
        public FSharpOption<string> RobotExecutable { get; set; }
        /// <summary>
        /// An optional TimeSpan lets an unset timeout be told apart from TimeSpan.Zero.
        /// </summary>
        public FSharpOption<TimeSpan> Timeout { get; set; }
        public FSharpOption<string> CallDirection { get; set; }

        // Call HMI properties
        public bool EnableCallHMI { get; set; }
        public bool ShowCallControl { get; set; }
        public bool AllowManualExecution { get; set; }
        public bool ShowIOValues { get; set; }
    }

	[Serializable]
	public class HMIDeviceProperties : PropertiesBase<HMIDeviceProperties>
	{
		public string DeviceName { get; set; }
		public string DeviceType { get; set; }
		public bool EnableDeviceControl { get; set; }
		public bool AllowManualMode { get; set; }
		public bool ShowDetailedStatus { get; set; }

		// Device-specific HMI elements
		public HMIButton[] ControlButtons { get; set; }
		public HMILamp[] StatusLamps { get; set; }
		public HMIGauge[] Gauges { get; set; }

	}
}
