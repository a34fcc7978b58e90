namespace Alrinor.Spider.MonitoringFramework.Abstractions
{
    /// <summary>
    /// Hands out monitoring element containers.
    /// </summary>
    public interface IMonitoringElementProvider
    {
        /// <summary>
        /// Creates a container for the elements below the given base path.
        /// </summary>
        /// <param name="basePath">The base path, e.g. "containerName/".</param>
        IMonitoringElementContainer CreateContainer(string basePath);
    }
}
