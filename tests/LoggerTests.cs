/*
 * Tests the library's ILogger as resolved through Autofac, with the test class itself acting as a
 * Serilog sink that captures events. Every message carries a fresh GUID, so only this run's lines
 * are read back from the log file under the application data folder. Resolve builds a new
 * container on each call, registering the library's IContainerInstance classes as singletons plus
 * any enrichers given. Each test calls CloseAndFlush before it reads the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using DeepL.NativeMessagingHost.Common;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using Xunit;
using ILogger = DeepL.NativeMessagingHost.Logging.ILogger;

namespace DeepL.NativeMessagingHost.Logging.Tests
{
    public class LoggerTests : ILogEventSink
    {
        private readonly List<LogEvent> events = new List<LogEvent>();

        /// <summary>
        /// xUnit creates a new class instance per test, so each test gets its own id and its own
        /// event list.
        /// </summary>
        private readonly string id = Guid.NewGuid().ToString();

        void ILogEventSink.Emit(LogEvent logEvent) => events.Add(logEvent);

        [Fact]
        public void EachSeverityIsWrittenToTheFileByCloseAndFlush()
        {
            ILogger logger = Resolve();
            logger.Debug("debug {Id}", id);
            logger.Info("info {Id}", id);
            logger.Warning("warning {Id}", id);
            logger.Error("error {Id}", id);
            logger.Fatal("fatal {Id}", id);
            logger.CloseAndFlush();

            string pid = $"[{Environment.ProcessId}]";
            // The debug message is not expected in the file under the default setup. Cutting each
            // line at its first '[' drops whatever precedes the level tag.
            Assert.Equal(new[] { $"[INF] {pid} info {id}", $"[WRN] {pid} warning {id}", $"[ERR] {pid} error {id}", $"[FTL] {pid} fatal {id}" },
                         Lines().Select(line => line.Substring(line.IndexOf('['))));
        }

        [Fact]
        public void EnrichersExtendTheSetupInOrderAndEachSeverityMaps()
        {
            var order = new List<int>();
            ILogger logger = Resolve(new Enricher(c => { order.Add(1); return c.MinimumLevel.Verbose(); }),
                                     new Enricher(c => { order.Add(2); return c.WriteTo.Sink(this); }));
            // 42 names no Severity member; the assertion below expects it to be logged at Verbose.
            foreach (Severity severity in Enum.GetValues<Severity>().Append((Severity)42))
            {
                logger.Log(severity, "{Id}", id);
            }
            logger.CloseAndFlush();

            // Enrichers are expected to run in registration order.
            Assert.Equal(new[] { 1, 2 }, order);
            Assert.Equal(new[] { LogEventLevel.Debug, LogEventLevel.Information, LogEventLevel.Warning, LogEventLevel.Error, LogEventLevel.Fatal, LogEventLevel.Verbose },
                         events.Select(e => e.Level));
            // With the minimum level lowered to Verbose, verbose output also reaches the file.
            Assert.Contains(Lines(), line => line.Contains("[VRB]"));
        }

        private IEnumerable<string> Lines() =>
            File.ReadLines(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DeepL_SE", "logs",
                                        "deepl-windows-native-messaging-host.log")).Where(line => line.Contains(id));

        private static ILogger Resolve(params ISerilogConfigurationEnricher[] enrichers)
        {
            var builder = new ContainerBuilder();
            builder.RegisterAssemblyTypes(typeof(ILogger).Assembly).AssignableTo<IContainerInstance>().AsImplementedInterfaces().SingleInstance();
            foreach (ISerilogConfigurationEnricher enricher in enrichers)
            {
                builder.RegisterInstance(enricher);
            }
            return builder.Build().Resolve<ILogger>();
        }

        private sealed class Enricher(Func<LoggerConfiguration, LoggerConfiguration> enrich) : ISerilogConfigurationEnricher
        {
            public LoggerConfiguration Enrich(LoggerConfiguration config) => enrich(config);
        }
    }
}
