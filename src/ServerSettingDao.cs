/*
 * Keeps server settings as key/value rows, and each public method runs in its own declared
 * transaction. Saving looks up the stored row by key and copies only the new value onto it.
 * Reading by key never yields null.
 */
#pragma warning disable RCS1036

using System;
using System.Linq;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Server.Config
{
    public class ServerSettingDao : Object.ObjectDao<ServerSetting>, IServerSettingDao
    {
        [Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public override ServerSetting SaveOrUpdate(ServerSetting serverSetting)
        {
            ServerSetting dbServerSetting = FindByKey(serverSetting.Key);

            if (dbServerSetting != null)
            {
                dbServerSetting.Value = serverSetting.Value;
                return Update(dbServerSetting);
            }
            else
            {
                return Save(serverSetting);
            }
        }

        private ServerSetting FindByKey(string key)
        {
            // A null key matches nothing, so SaveOrUpdate falls through to Save and Get builds a
            // placeholder with a null key.
            if (key == null) return null;

            var query = from r in GetQuery()
                        where r.Key == key
                        select r;

            return query.FirstOrDefault();
        }

        [Transaction(ReadOnly = true)]
        public ServerSetting Get(string key)
        {
            var serverSetting = FindByKey(key);
            if (serverSetting == null)
            {
                // The placeholder is not persisted, so callers cannot tell a missing setting from
                // a stored one whose value is null.
                serverSetting = new ServerSetting();
                serverSetting.Key = key;
                serverSetting.Value = null;
            }
            return serverSetting;
        }

        [Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public void Delete(string key)
        {
            var serverSetting = FindByKey(key);
            base.Delete(serverSetting);
        }
    }
}
