/*
 * Marks a class for MEF export under the IAnalyticsEventSource contract, so composition can
 * discover it.
 */
using System.ComponentModel.Composition;

namespace Devart.Shell {
    public sealed class AnalyticsEventSourceAttribute : ExportAttribute {
	    
        public AnalyticsEventSourceAttribute() 
            : base(typeof(IAnalyticsEventSource)) {
        }
    }
}
