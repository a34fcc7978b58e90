namespace Alrinor.Spider.MonitoringFramework.Abstractions
{
    /// <summary>
    /// Adds and finds the monitoring elements below one base path.
    /// </summary>
    public interface IMonitoringElementContainer
    {
        /// <summary>
        /// Adds an element with the given name.
        /// </summary>
        /// <param name="name">Name of the element below the base path.</param>
        IMonitoringElement Add(string name);

        /// <summary>
        /// Adds an element with the given name and unit.
        /// </summary>
        /// <param name="name">Name of the element below the base path.</param>
        /// <param name="unit">Unit of the element.</param>
        IMonitoringElement Add(string name, string unit);

        /// <summary>
        /// Adds an element with the given name and unit.
        /// </summary>
        /// <param name="name">Name of the element below the base path.</param>
        /// <param name="unit">Unit of the element.</param>
        /// <param name="removeOnDestruction">Whether the element is removed when the container ends.</param>
        IMonitoringElement Add(string name, string unit, bool removeOnDestruction);

        /// <summary>
        /// Finds the element with the given name, or adds it.
        /// </summary>
        /// <param name="name">Name of the element below the base path.</param>
        IMonitoringElement FindOrAdd(string name);

        /// <summary>
        /// Finds the element with the given name, or adds it with the given unit.
        /// </summary>
        /// <param name="name">Name of the element below the base path.</param>
        /// <param name="unit">Unit of the element.</param>
        IMonitoringElement FindOrAdd(string name, string unit);

        /// <summary>
        /// Finds the element with the given name, or adds it with the given unit.
        /// </summary>
        /// <param name="name">Name of the element below the base path.</param>
        /// <param name="unit">Unit of the element.</param>
        /// <param name="removeOnDestruction">Whether the element is removed when the container ends.</param>
        IMonitoringElement FindOrAdd(string name, string unit, bool removeOnDestruction);

        /// <summary>
        /// Removes the stored elements.
        /// </summary>
        void Clear();
    }
}
