using Alrinor.Spider.MonitoringFramework.Abstractions;

namespace Alrinor.Spider.MonitoringFramework.Memory
{
    /// <summary>
    /// Implementation of <see cref="IMonitoringElement"/> that counts in memory.
    /// </summary>
    public class InMemoryMonitoringElement : IMonitoringElement
    {
        /// <summary>
        /// Guards the counting so that concurrent changes of the value are not lost.
        /// </summary>
        private readonly object _sync = new object();

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="path">Key / unique path of monitoring element.</param>
        public InMemoryMonitoringElement(string path)
        {
            Path = path;
        }

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="path">Key / unique path of monitoring element.</param>
        /// <param name="unit">Unit of the monitoring element.</param>
        public InMemoryMonitoringElement(string path, string unit) : this(path)
        {
            Uint = unit;
        }

        /// <inheritdoc />
        public string Path { get; }

        /// <inheritdoc />
        public double Value { get; set; }

        /// <inheritdoc />
        public string Uint { get; set; }

        /// <inheritdoc />
        public void Increment()
        {
            // Value is a plain double property, so concurrent increments on the same element can
            // lose updates without the lock.
            lock (_sync)
            {
                Value++;
            }
        }

        /// <inheritdoc />
        public void Increment(int num)
        {
            // Negative numbers are accepted and lower the value; large integer sums lose precision
            // only beyond the exact range of a double.
            lock (_sync)
            {
                Value += num;
            }
        }

        /// <inheritdoc />
        public void Decrement()
        {
            lock (_sync)
            {
                Value--;
            }
        }

        /// <inheritdoc />
        public void Decrement(int num)
        {
            lock (_sync)
            {
                Value -= num;
            }
        }

        /// <inheritdoc />
        public void Reset()
        {
            // Only the value is reset; the path and unit stay as they are.
            lock (_sync)
            {
                Value = 0;
            }
        }
    }
}
