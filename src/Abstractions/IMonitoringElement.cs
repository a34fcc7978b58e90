namespace Alrinor.Spider.MonitoringFramework.Abstractions
{
    /// <summary>
    /// A named counter that a monitoring container hands out.
    /// </summary>
    public interface IMonitoringElement
    {
        /// <summary>
        /// Gets the key / unique path of the element.
        /// </summary>
        string Path { get; }

        /// <summary>
        /// Gets or sets the current value.
        /// </summary>
        double Value { get; set; }

        /// <summary>
        /// Gets or sets the unit of the value.
        /// </summary>
        string Uint { get; set; }

        /// <summary>
        /// Raises the value by one.
        /// </summary>
        void Increment();

        /// <summary>
        /// Raises the value by the given number.
        /// </summary>
        /// <param name="num">The number to add.</param>
        void Increment(int num);

        /// <summary>
        /// Lowers the value by one.
        /// </summary>
        void Decrement();

        /// <summary>
        /// Lowers the value by the given number.
        /// </summary>
        /// <param name="num">The number to subtract.</param>
        void Decrement(int num);

        /// <summary>
        /// Sets the value back to zero.
        /// </summary>
        void Reset();
    }
}
