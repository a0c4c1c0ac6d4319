// Stands in for the POS host, which does not run here: it fills the host's PluginContext with a
// console log and a terminal and restaurant named by the arguments, creates the plug-in and
// disposes it on Enter. It starts behind the real host's licence check and checks none itself.
using System;
using Resto.Front.Api;

namespace FrontHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            PluginContext.Log = new ConsoleLog();
            PluginContext.Operations = new Host(args);

            var plugin = new Plugin.EntryPoint();
            Console.ReadLine();
            plugin.Dispose();
            return 0;
        }

        private sealed class ConsoleLog : ILog
        {
            public void Info(string message) => Console.WriteLine("INFO " + message);
            public void Warn(string message) => Console.WriteLine("WARN " + message);
            public void Error(string message) => Console.WriteLine("ERROR " + message);
            public void Error(string message, Exception exception) => Console.WriteLine("ERROR " + message + " " + exception);
        }

        /// <summary>
        /// Reads the arguments only when the plug-in asks, as the host answers from its own state.
        /// </summary>
        private sealed class Host : IOperationService, ITerminal, IRestaurant
        {
            private readonly string[] _args;

            public Host(string[] args)
            {
                _args = args;
            }

            public Guid Id { get; } = Guid.NewGuid();
            string ITerminal.Name => _args[0];
            string IRestaurant.Name => _args[1];
            public string DepartmentCode => _args[2];

            public ITerminal GetHostTerminal() => this;
            public IRestaurant GetHostRestaurant() => this;
        }
    }
}
