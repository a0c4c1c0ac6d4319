using Resto.Front.Api;

namespace Plugin.Ixtano
{
    /// <summary>
    /// The business module's own handle on the host, taken once at start so the module does not
    /// reach into the host's static context everywhere.
    /// </summary>
    public static class PluginContext
    {
        public static IOperationService Operations { get; private set; }

        public static void Initialize()
        {
            Operations = Resto.Front.Api.PluginContext.Operations;
        }
    }
}
