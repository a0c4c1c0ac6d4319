/*
 * Groups the plugin's compile-time constants. Because they are const, their values are copied into
 * every referencing assembly at build time, so changing one means rebuilding those assemblies too.
 */
namespace Plugin.Extension
{
    public static class Consts
    {
        public const int PluginLicenseModuleId = 21016318;
        public const string IikoUserPin = "YOUR_USER_PIN";
        public const string SentryDsn = "https://YOUR_SENTRY_KEY@sentry.example/49";
        public const string ElkUrl = "https://crm4rest.elk.example";

        public const string ReleaseVersion = "0.3.2";
        public const string ReleaseType = "dev";

        public const string ProjectName = "iiko-ixtano";
        public const string SourceName = "plugin";
        public const string PluginName = "IxtanoPlugin";
    }
}
