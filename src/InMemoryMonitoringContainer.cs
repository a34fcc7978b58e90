using System;
using System.Collections.Concurrent;
using Alrinor.Spider.MonitoringFramework.Abstractions;

namespace Alrinor.Spider.MonitoringFramework.Memory
{
    /// <summary>
    /// Implementation of <see cref="IMonitoringElementContainer"/> which works in memory only.
    /// </summary>
    public class InMemoryMonitoringContainer : IMonitoringElementContainer, IDisposable
    {
        /// <summary>
        /// The dictionary is handed in by the provider and shared by every container it creates, so
        /// clearing here removes only the keys under this container's base path.
        /// </summary>
        private readonly ConcurrentDictionary<string, InMemoryMonitoringElement> _elementRepository;

        /// <summary>
        /// Gets the base path, e.g. "containerName/".
        /// </summary>
        public string BasePath { get; }

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public InMemoryMonitoringContainer(ConcurrentDictionary<string, InMemoryMonitoringElement> elementRepository, string basePath)
        {
            _elementRepository = elementRepository;
            BasePath = basePath;
        }

        /// <summary>
        /// Called when the object's lifetime ends.
        /// </summary>
        public void Dispose()
        {
            // removing this container's entries in internal repository of the class InMemoryMonitoringElementProvider
            Clear();
        }

        /// <inheritdoc />
        public IMonitoringElement Add(string name)
        {
            var key = $"{BasePath}{name}";

            var element = new InMemoryMonitoringElement(key);
            // If the key already exists, the stored element is returned, so its counts are the ones
            // seen through the repository.
            element = _elementRepository.GetOrAdd(key, element);
            return element;
        }

        /// <inheritdoc />
        public IMonitoringElement Add(string name, string unit)
        {
            var key = $"{BasePath}{name}";

            var element = new InMemoryMonitoringElement(key, unit);
            element = _elementRepository.GetOrAdd(key, element);
            return element;
        }

        /// <inheritdoc />
        public IMonitoringElement Add(string name, string unit, bool removeOnDestruction)
        {
            // The removeOnDestruction flag is accepted but has no effect on what is stored.
            var key = $"{BasePath}{name}";

            var element = new InMemoryMonitoringElement(key, unit);
            element = _elementRepository.GetOrAdd(key, element);
            return element;
        }

        /// <inheritdoc />
        public IMonitoringElement FindOrAdd(string name)
        {
            var key = $"{BasePath}{name}";

            // GetOrAdd returns the element already stored under the key, so repeated calls share
            // one counter; the factory may run more than once under contention, but only one
            // result is kept.
            var foundElement = _elementRepository.GetOrAdd(key, k => new InMemoryMonitoringElement(k));
            return foundElement;
        }

        /// <inheritdoc />
        public IMonitoringElement FindOrAdd(string name, string unit)
        {
            var key = $"{BasePath}{name}";

            // An existing element keeps its original unit; the unit given here only applies when
            // the element is created.
            var foundElement = _elementRepository.GetOrAdd(key, k => new InMemoryMonitoringElement(k, unit));
            return foundElement;
        }

        /// <inheritdoc />
        public IMonitoringElement FindOrAdd(string name, string unit, bool removeOnDestruction)
        {
            var key = $"{BasePath}{name}";

            var foundElement = _elementRepository.GetOrAdd(key, k => new InMemoryMonitoringElement(k, unit));
            return foundElement;
        }

        /// <inheritdoc />
        public void Clear()
        {
            foreach (var key in _elementRepository.Keys)
            {
                if (key.StartsWith(BasePath, StringComparison.Ordinal))
                {
                    _elementRepository.TryRemove(key, out _);
                }
            }
        }
    }
}
