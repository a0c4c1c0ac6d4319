using System;
using System.Collections.Generic;
using Resto.Front.Api;

namespace Plugin.Tests
{
    /// <summary>
    /// Host log that keeps each call as "LEVEL message", so tests can read what the host was told.
    /// </summary>
    internal sealed class RecordingLog : ILog
    {
        public List<string> Lines { get; } = new List<string>();
        public List<Exception> Exceptions { get; } = new List<Exception>();

        public void Info(string message) => Add("INFO", message, null);
        public void Warn(string message) => Add("WARN", message, null);
        public void Error(string message) => Add("ERROR", message, null);
        public void Error(string message, Exception exception) => Add("ERROR", message, exception);

        private void Add(string level, string message, Exception exception)
        {
            Lines.Add(level + " " + message);
            Exceptions.Add(exception);
        }
    }
}
