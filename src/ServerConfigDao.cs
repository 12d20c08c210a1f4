/*
 * Saves server configuration records and reads the one matching a server type; writes run in
 * repeatable-read transactions and reads in read-only ones.
 */
#pragma warning disable RCS1036

using System;
using Spring.Transaction.Interceptor;
using System.Linq;

namespace PELDEBEX.ServerCluster.Server.Config
{
    public class ServerConfigDao : Object.ObjectDao<ServerConfig>, IServerConfigDao
    {
        [Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public void SaveOrUpdate(ServerConfig serverConfig)
        {
            HibernateTemplate.SaveOrUpdate(serverConfig);
        }

        [Transaction(ReadOnly = true)]
        public ServerConfig Read(ServerType serverType)
        {
            var query = from r in GetQuery()
                        where r.ServerType == serverType
                        select r;

            // Yields null when no configuration has this server type; if several match, the first
            // row the query returns wins.
            return query.FirstOrDefault();
        }
    }
}
