/*
 * Data access contract for FormConfig records: a LINQ query source, plus save, update and delete,
 * where the writes hand back a FormConfig.
 */
using System.Linq;

namespace PELDEBEX.ServerCluster.Server.Config
{
    public interface IFormConfigDao
    {
        IQueryable<FormConfig> GetQuery();

        FormConfig SaveOrUpdate(FormConfig formConfig);

        FormConfig Save(FormConfig formConfig);

        FormConfig Update(FormConfig formConfig);

        void Delete(FormConfig formConfig);
    }
}
