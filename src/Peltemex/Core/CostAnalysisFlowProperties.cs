/*
 * Serializable property holder keeping one name string, exposed through a read-write Name property
 * with no validation.
 */
using System;
using Peltemex.Core;

namespace Peltemex.Core {
    [Serializable]
    public class CostAnalysisFlowProperties : PropertiesBase<CostAnalysisFlowProperties> {
        internal string name;
        public string Name { get { return name; } set { name = value; } }
    }
}
