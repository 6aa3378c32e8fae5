/*
 * Five levels, ordered from least to most severe with Debug first.
 */
namespace DeepL.NativeMessagingHost.Logging
{
    public enum Severity
    {
        Debug,
        Info,
        Warning,
        Error,
        Fatal,
    }
}
