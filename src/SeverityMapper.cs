/*
 * Translates Severity to Serilog's LogEventLevel one to one, renaming Info to Information.
 */
using Serilog.Events;

namespace DeepL.NativeMessagingHost.Logging
{
    internal static class SeverityMapper
    {
        public static LogEventLevel Map(Severity severity)
        {
            switch (severity)
            {
                case Severity.Debug: return LogEventLevel.Debug;
                case Severity.Info: return LogEventLevel.Information;
                case Severity.Warning: return LogEventLevel.Warning;
                case Severity.Error: return LogEventLevel.Error;
                case Severity.Fatal: return LogEventLevel.Fatal;
                // Values outside the enum, such as (Severity)7, fall back to Verbose, the lowest
                // Serilog level.
                default: return LogEventLevel.Verbose;
            }
        }
    }
}
