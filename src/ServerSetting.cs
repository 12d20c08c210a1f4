/*
 * An NHibernate record of one server-wide setting: a Guid Id, a key and its text value.
 */
using System;

namespace PELDEBEX.ServerCluster.Server.Config
{
    public class ServerSetting
    {
        public virtual Guid Id { get; set; }

        public virtual string Key { get; set; }

        public virtual string Value { get; set; }
    }
}
