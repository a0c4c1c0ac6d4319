/*
 * Routes a Serilog logger through the IikoSink extension into a RecordingLog set as the host's
 * static log, checking which host call each level reaches and how messages are rendered. Parallel
 * runs are off for the whole assembly because every test replaces the shared static
 * PluginContext.Log.
 */
using System;
using System.Globalization;
using Plugin.Extension;
using Resto.Front.Api;
using Serilog;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Plugin.Tests
{
    public class IikoSinkTests
    {
        [Fact]
        public void EachLevelReachesItsHostLogCall()
        {
            var log = new RecordingLog();
            PluginContext.Log = log;
            var failure = new InvalidOperationException("boom");

            using (var logger = new LoggerConfiguration().MinimumLevel.Verbose().WriteTo.IikoSink().CreateLogger())
            {
                logger.Error(failure, "failed");
                logger.Error("plain error");
                logger.Information("info");
                logger.Warning("warning");
                logger.Debug("debug");
                logger.Fatal(failure, "fatal");
            }

            // Debug is expected as WARN and Fatal as ERROR, and an exception is recorded only for
            // the two calls that passed one.
            Assert.Equal(new[] { "ERROR failed", "ERROR plain error", "INFO info", "WARN warning", "WARN debug", "ERROR fatal" }, log.Lines);
            Assert.Equal(new Exception[] { failure, null, null, null, null, failure }, log.Exceptions);
        }

        [Fact]
        public void MessageIsRenderedWithTheGivenFormatProvider()
        {
            var log = new RecordingLog();
            PluginContext.Log = log;

            using (var logger = new LoggerConfiguration().WriteTo.IikoSink(new CultureInfo("de-DE")).CreateLogger())
            {
                // German formatting uses a comma for decimals, so 1.5 must come out as "1,5".
                logger.Information("{Value}", 1.5);
            }

            Assert.Equal(new[] { "INFO 1,5" }, log.Lines);
        }
    }
}
