using System.Linq;
using NHibernate;
using Spring.Data.NHibernate;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// Base of the data access classes: stores and queries records of type T through the
    /// HibernateTemplate that the host sets.
    /// </summary>
    public class ObjectDao<T> where T : class
    {
        public HibernateTemplate HibernateTemplate { get; set; }

        public IQueryable<T> GetQuery()
        {
            return HibernateTemplate.Session.Query<T>();
        }

        public virtual T SaveOrUpdate(T obj)
        {
            HibernateTemplate.SaveOrUpdate(obj);
            return obj;
        }

        public T Save(T obj)
        {
            HibernateTemplate.Save(obj);
            return obj;
        }

        public T Update(T obj)
        {
            HibernateTemplate.Update(obj);
            return obj;
        }

        public void Delete(T obj)
        {
            HibernateTemplate.Delete(obj);
        }
    }
}
