namespace PELDEBEX.ServerCluster.Server.Config
{
    /// <summary>One entry of the local settings file.</summary>
    public class LocalAppSettings
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
