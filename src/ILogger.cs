/*
 * Defines the logging contract. Implementers supply Log and CloseAndFlush, and the default
 * interface methods Debug through Fatal pass their template and arguments to Log with a fixed
 * severity.
 */
namespace DeepL.NativeMessagingHost.Logging
{
    public interface ILogger
    {
        /// <summary>
        /// The template and args are handed on unchanged, so the placeholder syntax depends on the
        /// implementation.
        /// </summary>
        void Log(Severity severity, string template, params object[] args);

        void CloseAndFlush();

        void Debug(string template, params object[] args)
        {
            Log(Severity.Debug, template, args);
        }

        void Info(string template, params object[] args)
        {
            Log(Severity.Info, template, args);
        }

        void Warning(string template, params object[] args)
        {
            Log(Severity.Warning, template, args);
        }

        void Error(string template, params object[] args)
        {
            Log(Severity.Error, template, args);
        }

        void Fatal(string template, params object[] args)
        {
            Log(Severity.Fatal, template, args);
        }
    }
}
