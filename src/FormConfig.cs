/*
 * A persisted record with only a Guid Id; its virtual members let NHibernate proxy it.
 */
using System;

namespace PELDEBEX.ServerCluster.Server.Config
{
    public class FormConfig
    {
        public virtual Guid Id { get; set; }
    }
}
