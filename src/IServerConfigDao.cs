/*
 * Stores server configurations and finds one by its ServerType; Read gives null when none matches.
 */
namespace PELDEBEX.ServerCluster.Server.Config
{
    public interface IServerConfigDao
    {
        void SaveOrUpdate(ServerConfig serverConfig);

        ServerConfig Read(ServerType serverType);
    }
}
