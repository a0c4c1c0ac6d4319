// Plain stand-in for Awesome.Iiko.ViewSession: the real library runs the plug-in's WPF views, which
// cannot run here, so this one only reports its start and shutdown to the host log.
using Resto.Front.Api;

namespace Awesome.Iiko.ViewSession
{
    public static class ViewSession
    {
        public static void Initialize()
        {
            PluginContext.Log.Info("View session started.");
        }

        public static void Shutdown()
        {
            PluginContext.Log.Info("View session shut down.");
        }
    }
}
