/*
 * Serializable property holder describing a call to an object's action: the object and action
 * names, an optional robot executable, timeout and call direction, plus a quality-check flag and
 * an inspection type. Each public property reads and writes its internal backing field directly,
 * with no validation.
 */
using System;
using Peltemex.Core;
using Microsoft.FSharp.Core;

namespace Peltemex.Core {
    [Serializable]
    public class QualityCallProperties : PropertiesBase<QualityCallProperties> {
        internal string objectName;
        public string ObjectName { get { return objectName; } set { objectName = value; } }
        internal string actionName;
        public string ActionName { get { return actionName; } set { actionName = value; } }
        /// <summary>
        /// The optional settings use F# option types, where None is represented at runtime as null,
        /// so an unset value reads back as null rather than as an empty string.
        /// </summary>
        internal FSharpOption<string> robotExecutable;
        public FSharpOption<string> RobotExecutable { get { return robotExecutable; } set { robotExecutable = value; } }
        internal FSharpOption<TimeSpan> timeout;
        public FSharpOption<TimeSpan> Timeout { get { return timeout; } set { timeout = value; } }
        internal FSharpOption<string> callDirection;
        public FSharpOption<string> CallDirection { get { return callDirection; } set { callDirection = value; } }
        /// <summary>
        /// Defaults to false when unset, and nothing here links it to InspectionType.
        /// </summary>
        internal bool enableQualityCheck;
        public bool EnableQualityCheck { get { return enableQualityCheck; } set { enableQualityCheck = value; } }
        internal string inspectionType;
        public string InspectionType { get { return inspectionType; } set { inspectionType = value; } }
    }
}
