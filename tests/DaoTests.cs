/*
 * Checks each database DAO through a real round trip. A test writes through one DAO, then asserts
 * through freshly made DAOs. Since each write commits in its own transaction, those reads see what
 * was committed. The tests share the database, so they either use random keys and user ids or
 * clear the table before asserting.
 */
using System;
using System.Linq;
using NHibernate;
using NHibernate.Cfg;
using Spring.Data.NHibernate;
using Xunit;

namespace PELDEBEX.ServerCluster.Server.Config.Tests
{
    /// <summary>
    /// Runs the database DAOs against the local PostgreSQL named in the shipped hibernate.cfg.xml.
    /// Each DAO made here has a HibernateTemplate of its own, so each reads through a new session.
    /// </summary>
    public class DaoTests
    {
        /// <summary>
        /// Configure reads hibernate.cfg.xml once for the class, and every template opens its
        /// session from this one factory.
        /// </summary>
        private static readonly ISessionFactory Factory = new Configuration().Configure().BuildSessionFactory();

        /// <summary>
        /// A new session per call means assertions check committed rows, not the writer session's
        /// first-level cache.
        /// </summary>
        private static HibernateTemplate Template() => new HibernateTemplate(Factory);

        [Fact]
        public void ServerConfigIsReadByItsType()
        {
            var dao = new ServerConfigDao { HibernateTemplate = Template() };
            // Every stored ServerConfig is deleted first, because rows left by earlier runs or by
            // the example program would make Read find a match.
            foreach (var stored in dao.GetQuery().ToList()) dao.Delete(stored);
            Assert.Null(dao.Read(ServerType.AudioVisual));

            var serverConfig = new ServerConfig { ServerType = ServerType.AudioVisual };
            dao.SaveOrUpdate(serverConfig);

            // SaveOrUpdate filled serverConfig.Id on the object itself, so a fresh session's Read
            // must return that same row.
            Assert.Equal(serverConfig.Id, new ServerConfigDao { HibernateTemplate = Template() }.Read(ServerType.AudioVisual).Id);
            Assert.Null(new ServerConfigDao { HibernateTemplate = Template() }.Read(ServerType.EmailCapture));
        }

        [Fact]
        public void ServerSettingIsKeptOneRowPerKey()
        {
            var dao = new ServerSettingDao { HibernateTemplate = Template() };
            // A random key keeps this test's rows apart from any other run on the shared database.
            string key = "key-" + Guid.NewGuid();
            dao.SaveOrUpdate(new ServerSetting { Key = key, Value = "1" });
            // The second save uses a new object with the same key. The assertions below expect it
            // to replace the value, not to add a row.
            dao.SaveOrUpdate(new ServerSetting { Key = key, Value = "2" });

            var reader = new ServerSettingDao { HibernateTemplate = Template() };
            Assert.Single(reader.GetQuery().Where(setting => setting.Key == key));
            Assert.Equal("2", reader.Get(key).Value);

            dao.Delete(key);
            var missing = new ServerSettingDao { HibernateTemplate = Template() }.Get(key);
            // A missing key yields a new object: empty Id, the asked key echoed back, and a null
            // Value.
            Assert.Equal(Guid.Empty, missing.Id);
            Assert.Equal(key, missing.Key);
            Assert.Null(missing.Value);
        }

        [Fact]
        public void UserSettingsAreSavedReadRemovedAndListedPerUser()
        {
            var dao = new UserSettingDao { HibernateTemplate = Template() };
            // A random user id makes LoadAll count only this test's rows.
            var userId = Guid.NewGuid();
            Guid id = dao.SaveOrUpdate(new UserSetting { UserId = userId, Key = "a", Value = "1" });
            dao.SaveOrUpdate(new UserSetting { UserId = userId, Key = "b", Value = "2" });

            var reader = new UserSettingDao { HibernateTemplate = Template() };
            Assert.Equal(id, reader.Get(userId, "a").Id);
            Assert.Equal(2, reader.LoadAll(userId).Count);

            dao.Remove(userId, "a");
            // After Remove, Get gives null, and LoadAll of this user drops the removed key.
            Assert.Null(new UserSettingDao { HibernateTemplate = Template() }.Get(userId, "a"));
            Assert.Single(new UserSettingDao { HibernateTemplate = Template() }.LoadAll(userId));
        }

        [Fact]
        public void UserSettingKeepsOneLiveRowPerUserAndKey()
        {
            var dao = new UserSettingDao { HibernateTemplate = Template() };
            var userId = Guid.NewGuid();
            // A null key gives back Guid.Empty.
            Assert.Equal(Guid.Empty, dao.SaveOrUpdate(new UserSetting { UserId = userId, Key = null }));

            Guid id = dao.SaveOrUpdate(new UserSetting { UserId = userId, Key = "a", Value = "1" });
            // A save from another session with the same user and key returns the first row's id
            // and replaces its value.
            Assert.Equal(id, new UserSettingDao { HibernateTemplate = Template() }.SaveOrUpdate(new UserSetting { UserId = userId, Key = "a", Value = "2" }));
            Assert.Equal("2", new UserSettingDao { HibernateTemplate = Template() }.Get(userId, "a").Value);

            dao.SaveOrUpdate(new UserSetting { UserId = userId, Key = "b", IsRemoved = true });
            dao.SaveOrUpdate(new UserSetting { UserId = Guid.NewGuid(), Key = "b" });
            // Get must skip both the row saved with IsRemoved set and the other user's row with
            // the same key.
            Assert.Null(new UserSettingDao { HibernateTemplate = Template() }.Get(userId, "b"));
            Assert.Equal(2, new UserSettingDao { HibernateTemplate = Template() }.LoadAll(userId).Count);
        }

        [Fact]
        public void FormConfigIsSavedUpdatedQueriedAndDeleted()
        {
            var dao = new FormConfigDao { HibernateTemplate = Template() };
            var formConfig = dao.Save(new FormConfig());
            // Update runs on the already saved object, in its own transaction.
            dao.Update(formConfig);
            Assert.Single(new FormConfigDao { HibernateTemplate = Template() }.GetQuery().Where(stored => stored.Id == formConfig.Id));

            dao.Delete(formConfig);
            Assert.Empty(new FormConfigDao { HibernateTemplate = Template() }.GetQuery().Where(stored => stored.Id == formConfig.Id));
        }
    }
}
