/*
 * An NHibernate record that ties a Guid Id to one ServerType; its members are virtual so
 * NHibernate can proxy it.
 */
using System;

namespace PELDEBEX.ServerCluster.Server.Config
{
    public class ServerConfig
    {
        public virtual Guid Id { get; set; }

        public virtual ServerType ServerType { get; set; }
    }
}
