using System;
using Alrinor.Spider.MonitoringFramework.Abstractions;
using Alrinor.Spider.MonitoringFramework.Memory;
using Xunit;

namespace Alrinor.Spider.MonitoringFramework.Tests
{
    /// <summary>
    /// Tests of the in-memory provider, its containers and their elements.
    /// </summary>
    public class InMemoryMonitoringTests
    {
        /// <summary>
        /// Start and Stop empty the store; an element handed out before still counts.
        /// </summary>
        [Fact]
        public void StartAndStopDiscardStoredElements()
        {
            var provider = new InMemoryMonitoringElementProvider();
            var container = provider.CreateContainer("crawler/");
            container.FindOrAdd("pages").Increment();
            provider.Start();
            var before = container.FindOrAdd("pages");
            Assert.Equal(0, before.Value);

            provider.Stop();
            before.Increment();
            var after = container.FindOrAdd("pages");
            Assert.NotSame(before, after);
            Assert.Equal(0, after.Value);
            Assert.Equal(1, before.Value);
        }

        /// <summary>
        /// Containers of other base paths keep their own elements under one name.
        /// </summary>
        [Fact]
        public void ContainersWithOtherBasePathsKeepSeparateElements()
        {
            IMonitoringElementProvider provider = new InMemoryMonitoringElementProvider();
            var crawler = provider.CreateContainer("crawler/");
            var parser = provider.CreateContainer("parser/");
            crawler.FindOrAdd("pages").Increment(3);
            Assert.Equal(0, parser.FindOrAdd("pages").Value);
            Assert.Equal(3, crawler.FindOrAdd("pages").Value);
        }

        /// <summary>
        /// Each form of Add stores the element with its unit and keeps a stored one.
        /// </summary>
        [Fact]
        public void AddRegistersTheElementWithItsUnit()
        {
            IMonitoringElementContainer container = new InMemoryMonitoringElementProvider().CreateContainer("crawler/");
            var pages = container.Add("pages");
            var bytes = container.Add("bytes", "B");
            var errors = container.Add("errors", "count", true);
            Assert.Null(pages.Uint);
            Assert.Equal("B", bytes.Uint);
            Assert.Equal("count", errors.Uint);
            Assert.Equal("crawler/pages", pages.Path);
            Assert.Same(pages, container.FindOrAdd("pages"));
            Assert.Same(bytes, container.FindOrAdd("bytes"));
            Assert.Same(errors, container.FindOrAdd("errors"));

            Assert.Same(pages, container.Add("pages", "other"));
        }

        /// <summary>
        /// Each form of FindOrAdd returns the one stored element with its first unit.
        /// </summary>
        [Fact]
        public void FindOrAddSharesOneElementAndKeepsTheFirstUnit()
        {
            IMonitoringElementContainer container = new InMemoryMonitoringElementProvider().CreateContainer("crawler/");
            container.FindOrAdd("pages", "pages").Increment();
            container.FindOrAdd("pages").Increment();
            var pages = container.FindOrAdd("pages", "other", true);
            pages.Increment();
            Assert.Equal(3, pages.Value);
            Assert.Equal("pages", pages.Uint);
            Assert.Equal("crawler/pages", pages.Path);
        }

        /// <summary>
        /// Counting and Reset give the expected value.
        /// </summary>
        [Fact]
        public void CountingChangesTheValue()
        {
            IMonitoringElement element = new InMemoryMonitoringElementProvider().CreateContainer("crawler/").FindOrAdd("pages");
            element.Increment();
            element.Increment(5);
            element.Decrement();
            element.Decrement(2);
            Assert.Equal(3, element.Value);
            element.Reset();
            Assert.Equal(0, element.Value);
        }

        /// <summary>
        /// Clear and Dispose of one container remove its elements and keep those of other containers.
        /// </summary>
        [Fact]
        public void ClearAndDisposeRemoveOnlyTheirOwnElements()
        {
            var provider = new InMemoryMonitoringElementProvider();
            var crawler = provider.CreateContainer("crawler/");
            var parser = provider.CreateContainer("parser/");
            var pages = parser.FindOrAdd("pages");
            var crawled = crawler.FindOrAdd("pages");
            crawler.Clear();
            Assert.Same(pages, parser.FindOrAdd("pages"));
            Assert.NotSame(crawled, crawler.FindOrAdd("pages"));

            crawled = crawler.FindOrAdd("pages");
            ((IDisposable)crawler).Dispose();
            Assert.Same(pages, parser.FindOrAdd("pages"));
            Assert.NotSame(crawled, crawler.FindOrAdd("pages"));
        }
    }
}
