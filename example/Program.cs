// Plays the host program's part: registers the library's IContainerInstance classes and one enricher
// that adds the console sink, resolves ILogger and logs each further argument at the severity given.
using System;
using System.Linq;
using Autofac;
using DeepL.NativeMessagingHost.Common;
using DeepL.NativeMessagingHost.Logging;
using Serilog;
using ILogger = DeepL.NativeMessagingHost.Logging.ILogger;

var builder = new ContainerBuilder();
builder.RegisterAssemblyTypes(typeof(ILogger).Assembly).AssignableTo<IContainerInstance>().AsImplementedInterfaces().SingleInstance();
builder.RegisterType<ConsoleEnricher>().As<ISerilogConfigurationEnricher>();
ILogger logger = builder.Build().Resolve<ILogger>();
Severity severity = Enum.Parse<Severity>(args[0]);
foreach (string text in args.Skip(1))
{
    logger.Log(severity, "{Text}", text);
}
logger.CloseAndFlush();

internal sealed class ConsoleEnricher : ISerilogConfigurationEnricher
{
    public LoggerConfiguration Enrich(LoggerConfiguration config) => config.WriteTo.Console();
}
