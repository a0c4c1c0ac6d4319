using System;
using System.Collections.Generic;
using Serilog;

namespace Plugin.Ixtano
{
    /// <summary>
    /// The business module's start and stop; subscriptions it makes go on the plug-in's stack so
    /// the entry point disposes them.
    /// </summary>
    public static class Main
    {
        public static void Run(Stack<IDisposable> subscriptions)
        {
            Log.Information("Module started on terminal {TerminalName}",
                PluginContext.Operations.GetHostTerminal().Name);
        }

        public static void Stop()
        {
            Log.Information("Module stopped.");
        }
    }
}
