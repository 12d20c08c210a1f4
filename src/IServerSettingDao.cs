/*
 * Key-value server settings kept one row per key; Get of a missing key still returns an object.
 */
namespace PELDEBEX.ServerCluster.Server.Config
{
    public interface IServerSettingDao
    {
        ServerSetting SaveOrUpdate(ServerSetting serverSetting);

        ServerSetting Get(string key);

        void Delete(string key);
    }
}
