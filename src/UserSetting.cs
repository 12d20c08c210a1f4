/*
 * An NHibernate record of one setting for one user. The tests expect Get to skip a row saved with
 * IsRemoved set.
 */
using System;

namespace PELDEBEX.ServerCluster.Server.Config
{
    public class UserSetting
    {
        public virtual Guid Id { get; set; }

        public virtual Guid UserId { get; set; }

        public virtual string Key { get; set; }

        public virtual string Value { get; set; }

        public virtual bool IsRemoved { get; set; }
    }
}
