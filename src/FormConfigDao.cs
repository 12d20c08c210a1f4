/*
 * Gives FormConfig the generic ObjectDao storage behaviour, adding nothing of its own.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Server.Config
{
    public class FormConfigDao : ObjectDao<FormConfig>, IFormConfigDao
    {

    }
}
