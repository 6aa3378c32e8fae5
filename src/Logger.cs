/*
 * Builds one Serilog logger at construction and sends every Log call through SeverityMapper to it.
 * The configuration writes to the debug output and, on a background queue, to a rolling log file
 * under the user's application data folder. Registered enrichers then receive the configuration in
 * sequence and may add or override settings before the logger is created. CloseAndFlush and
 * Dispose both dispose that logger, which flushes queued file writes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using DeepL.NativeMessagingHost.Common;
using Serilog;
using Serilog.Events;

namespace DeepL.NativeMessagingHost.Logging
{
    internal sealed class Logger : ILogger, IContainerInstance, IDisposable
    {
        private readonly Serilog.ILogger logger;

        public Logger(IEnumerable<ISerilogConfigurationEnricher> configEnrichers)
        {
            string logFilePath = Path.Combine(logDirectoryFullPath, "deepl-windows-native-messaging-host.log");
            LoggerConfiguration config = new LoggerConfiguration();
            // Without this, Serilog's default minimum of Information drops Debug events from both
            // sinks.
            if (Debugger.IsAttached)
            {
                config = config.MinimumLevel.Debug();
            }

            config = config.Enrich.WithProperty("ProcessId", Process.GetCurrentProcess().Id)
                .WriteTo.Debug(LogEventLevel.Debug,
                               "[{Timestamp:HH:mm:ss} {Level:u3}] {Message:lj}{NewLine}{Exception}")
                .WriteTo.Async(c => c.File(logFilePath, LogEventLevel.Verbose,
                                           "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] [{ProcessId}] {Message:lj}{NewLine}{Exception}",
                                           formatProvider: CultureInfo.InvariantCulture,
                                           fileSizeLimitBytes: fileSizeLimitBytes,
                                           shared: true,
                                           rollOnFileSizeLimit: true,
                                           retainedFileCountLimit: retainedFileCountLimit));

            // Each enricher receives the configuration returned by the previous one, so later
            // enrichers see earlier changes.
            foreach (ISerilogConfigurationEnricher enricher in configEnrichers.ToList())
            {
                config = enricher.Enrich(config);
            }

            this.logger = config.CreateLogger();
        }

        public void Log(Severity severity, string template, params object[] args)
        {
            this.logger.Write(SeverityMapper.Map(severity), template, args);
        }

        public void CloseAndFlush()
        {
            Dispose();
        }

        public void Dispose()
        {
            (this.logger as IDisposable)?.Dispose();
        }

        private static readonly string logDirectoryFullPath =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DeepL_SE", "logs");

        private static readonly int fileSizeLimitBytes = 3 * 1024 * 1024;

        private static readonly int retainedFileCountLimit = 3;
    }
}
