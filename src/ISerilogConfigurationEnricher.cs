/*
 * Hook for other components to extend the Serilog configuration before the logger is created.
 */
using Serilog;

namespace DeepL.NativeMessagingHost.Logging
{
    public interface ISerilogConfigurationEnricher
    {
        LoggerConfiguration Enrich(LoggerConfiguration config);
    }
}
