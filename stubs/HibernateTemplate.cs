// Stand-in for Spring.NET's HibernateTemplate, which no registry here serves. It hands the work on
// to NHibernate: made from a session factory, it holds one session, and runs each write in its own
// NHibernate transaction.
using System;
using NHibernate;

namespace Spring.Data.NHibernate
{
    public class HibernateTemplate
    {
        public HibernateTemplate(ISessionFactory sessionFactory)
        {
            Session = sessionFactory.OpenSession();
        }

        public ISession Session { get; }

        public void Save(object entity) => InTransaction(() => Session.Save(entity));

        public void SaveOrUpdate(object entity) => InTransaction(() => Session.SaveOrUpdate(entity));

        public void Update(object entity) => InTransaction(() => Session.Update(entity));

        public void Delete(object entity) => InTransaction(() => Session.Delete(entity));

        private void InTransaction(Action write)
        {
            using (ITransaction transaction = Session.BeginTransaction())
            {
                write();
                transaction.Commit();
            }
        }
    }
}
