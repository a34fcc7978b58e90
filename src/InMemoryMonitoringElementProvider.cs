using System.Collections.Concurrent;
using Alrinor.Spider.MonitoringFramework.Abstractions;

namespace Alrinor.Spider.MonitoringFramework.Memory
{
    /// <summary>
    /// Implementation of <see cref="IMonitoringElementProvider"/> which works in memory only.
    /// </summary>
    public class InMemoryMonitoringElementProvider : IMonitoringElementProvider
    {
        /// <summary>
        /// Internal repository to store the key / value pairs.
        /// </summary>
        private readonly ConcurrentDictionary<string, InMemoryMonitoringElement> _elements = new ConcurrentDictionary<string, InMemoryMonitoringElement>();

        /// <inheritdoc />
        public IMonitoringElementContainer CreateContainer(string basePath)
        {
            // Every container gets the same dictionary, so keys from different base paths live
            // side by side; a container's Clear and Dispose remove only its own base path.
            return new InMemoryMonitoringContainer(_elements, basePath);
        }

        /// <summary>
        /// Called when the shutdown should start.
        /// </summary>
        public void Stop()
        {
            // Elements already handed out keep working but are no longer reachable through
            // FindOrAdd, which creates fresh ones.
            _elements.Clear();
        }

        /// <summary>
        /// Called after the constructor.
        /// </summary>
        public void Start()
        {
            // Clearing on start discards anything added before the service starts.
            _elements.Clear();
        }
    }
}
