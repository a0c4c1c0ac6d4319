/*
 * Checks, through the host log, what the plug-in reports when it is created and disposed. The
 * constructor puts a RecordingLog into the host's static context, and each test sets a TestHost;
 * one expects three start lines then three stop lines, the other makes the restaurant lookup throw
 * and expects a single error carrying that same exception.
 */
using System;
using Resto.Front.Api;
using Xunit;

namespace Plugin.Tests
{
    public class EntryPointTests
    {
        private readonly RecordingLog _log = new RecordingLog();

        public EntryPointTests()
        {
            PluginContext.Log = _log;
        }

        [Fact]
        public void StartAndStopAreReportedInOrder()
        {
            PluginContext.Operations = new TestHost();

            var plugin = new EntryPoint();
            Assert.Equal(new[]
            {
                "INFO View session started.",
                "INFO Module started on terminal \"Bar 1\"",
                "WARN Start project:\"iiko-ixtano\", version:\"0.3.2\", env:\"dev\"",
            }, _log.Lines);

            plugin.Dispose();
            // Skips the three start lines, so with six lines in all it compares indices 3 to 5.
            Assert.Equal(new[] { "INFO Module stopped.", "INFO View session shut down.", "INFO Plugin stopped." },
                _log.Lines.GetRange(3, _log.Lines.Count - 3));
        }

        [Fact]
        public void StartFailureIsLoggedAndStopStillCompletes()
        {
            var failure = new InvalidOperationException("no restaurant");
            PluginContext.Operations = new TestHost(failure);

            var plugin = new EntryPoint();
            Assert.Equal(new[] { "ERROR no restaurant" }, _log.Lines);
            Assert.Same(failure, _log.Exceptions[0]);

            plugin.Dispose();
            Assert.Equal("INFO Plugin stopped.", _log.Lines[_log.Lines.Count - 1]);
        }
    }
}
