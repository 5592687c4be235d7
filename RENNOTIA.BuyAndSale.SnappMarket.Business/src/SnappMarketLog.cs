/*
 * Formats a message with an optional sub-tag and optional arguments, then passes it to SgLogger as
 * an Enterprise Library LogEntry with priority 3. Each public method fixes one TraceEventType
 * severity.
 */
using System.Diagnostics;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using RENNOTIA.Framework.Logging;

namespace RENNOTIA.BuyAndSale.SnappMarket.Business
{
    internal static class SnappMarketLog
    {
        private const string Prefix = "SnappMarket";

        public static void Error(string sub, string message, params object[] args)
        {
            Write(TraceEventType.Error, sub, message, args);
        }

        public static void Warning(string sub, string message, params object[] args)
        {
            Write(TraceEventType.Warning, sub, message, args);
        }

        public static void Info(string sub, string message, params object[] args)
        {
            Write(TraceEventType.Information, sub, message, args);
        }

        public static void Debug(string sub, string message, params object[] args)
        {
            Write(TraceEventType.Verbose, sub, message, args);
        }

        private static void Write(TraceEventType severity, string sub, string message, params object[] args)
        {
            // Only Verbose entries go to the "Debug" category; every other severity goes to
            // "General".
            string category = severity == TraceEventType.Verbose ? "Debug" : "General";
            SgLogger.Log(new LogEntry
            {
                Message = FormatMessage(sub, message, args),
                Severity = severity,
                Priority = 3,
                Categories = { category }
            });
        }

        private static string FormatMessage(string sub, string message, params object[] args)
        {
            // Formatting uses the invariant culture and happens only when arguments are given, so
            // a message containing braces but no arguments is logged unchanged.
            string body = args == null || args.Length == 0
                ? message
                : string.Format(CultureInfo.InvariantCulture, message, args);

            // Example: sub "Sync", message "page {0}", args 2 gives "SnappMarket[Sync]: page 2";
            // an empty sub gives "SnappMarket: page 2".
            return string.IsNullOrEmpty(sub)
                ? Prefix + ": " + body
                : Prefix + "[" + sub + "]: " + body;
        }
    }
}
