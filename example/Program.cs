/*
 * Sets up an in-memory provider with a container for the base path "crawler/", and counts pages,
 * bytes and errors through it. It then prints each element's path, value and unit and stops the
 * provider.
 */
using System;
using Alrinor.Spider.MonitoringFramework.Abstractions;
using Alrinor.Spider.MonitoringFramework.Memory;

namespace Alrinor.Spider.MonitoringFramework.Example
{
    /// <summary>
    /// Counts a few elements in memory and prints them.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Runs the example.
        /// </summary>
        public static void Main()
        {
            var provider = new InMemoryMonitoringElementProvider();
            // Start empties the store, so elements are added only after it.
            provider.Start();
            var container = provider.CreateContainer("crawler/");

            var pages = container.Add("pages", "pages");
            var bytes = container.FindOrAdd("bytes", "B");
            var errors = container.FindOrAdd("errors", "count");
            pages.Increment();
            pages.Increment();
            bytes.Increment(2048);
            // FindOrAdd returns the stored "bytes" element, giving 2048 + 1024 = 3072.
            container.FindOrAdd("bytes").Increment(1024);
            errors.Increment(3);
            errors.Decrement();

            foreach (IMonitoringElement element in new[] { pages, bytes, errors })
            {
                // Prints, for example, "crawler/pages: 2 pages".
                Console.WriteLine($"{element.Path}: {element.Value} {element.Uint}");
            }

            provider.Stop();
        }
    }
}
