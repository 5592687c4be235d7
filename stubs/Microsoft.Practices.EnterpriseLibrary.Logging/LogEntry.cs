// Stand-in for Enterprise Library Logging's LogEntry: the members the plug-in's loggers set.
using System.Collections.Generic;
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public class LogEntry
    {
        public string Message { get; set; }
        public TraceEventType Severity { get; set; }
        public int Priority { get; set; }
        public ICollection<string> Categories { get; } = new List<string>();

        public override string ToString() => Severity + " [" + string.Join(",", Categories) + "] " + Message;
    }
}
