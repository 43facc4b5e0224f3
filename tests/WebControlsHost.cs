using System.Web.Util;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: TestFramework("Tests.WebControlsHost", "Tests")]

namespace Tests
{
    /// <summary>
    /// The tests host the library as a page's process would, but outside ASP.NET: under Mono the first HTML encoding
    /// (a GridView binding rows) would read the web configuration and put it in place of the tests' App.config for the
    /// whole process, after which no named connection string is found. A plain encoder set once up front keeps App.config.
    /// </summary>
    public class WebControlsHost : XunitTestFramework
    {
        public WebControlsHost(IMessageSink messageSink) : base(messageSink)
        {
            HttpEncoder.Current = new HttpEncoder();
        }
    }
}
