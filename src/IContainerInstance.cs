namespace DeepL.NativeMessagingHost.Common
{
    /// <summary>
    /// Classes marked with it are registered in the host's container as the interfaces they implement.
    /// </summary>
    public interface IContainerInstance
    {
    }
}
