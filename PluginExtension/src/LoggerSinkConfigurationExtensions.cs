/*
 * Adds a fluent Serilog extension that registers an IikoSink on a logger configuration.
 */
using Plugin.Extension.LogEventSinks;
using Serilog;
using Serilog.Configuration;
using Serilog.Core;
using System;

namespace Plugin.Extension
{
    public static class LoggerSinkConfigurationExtensions
    {
        public static LoggerConfiguration IikoSink(
            this LoggerSinkConfiguration loggerConfiguration,
            IFormatProvider formatProvider = null)
        {
            // Sink returns the parent LoggerConfiguration, so further configuration calls can be
            // chained.
            return loggerConfiguration.Sink(new IikoSink(formatProvider));
        }
    }
}
