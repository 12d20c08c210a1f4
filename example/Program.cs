/*
 * Runs each data access class once against the database named in hibernate.cfg.xml, then reads the
 * local settings file. Every DAO gets its own HibernateTemplate, and so its own session on the one
 * shared session factory. Each write commits in its own transaction, so later reads through any
 * DAO see it. The console shows the result of each round trip.
 */
using System;
using System.Linq;
using NHibernate.Cfg;
using PELDEBEX.ServerCluster.Server.Config;
using Spring.Data.NHibernate;

// Wires the DAOs as the host does: one session factory from the shipped hibernate.cfg.xml, and a
// HibernateTemplate on it for each DAO.
var sessionFactory = new Configuration().Configure().BuildSessionFactory();

var serverConfigDao = new ServerConfigDao { HibernateTemplate = new HibernateTemplate(sessionFactory) };
// Read gives null when no row has this type, so the first run stores a new record and later runs
// save the found one again.
serverConfigDao.SaveOrUpdate(serverConfigDao.Read(ServerType.EmailCapture) ?? new ServerConfig { ServerType = ServerType.EmailCapture });
Console.WriteLine($"Server config of {ServerType.EmailCapture}: {serverConfigDao.Read(ServerType.EmailCapture)?.Id}");

var serverSettingDao = new ServerSettingDao { HibernateTemplate = new HibernateTemplate(sessionFactory) };
serverSettingDao.SaveOrUpdate(new ServerSetting { Key = "ExampleKey", Value = "Example value" });
Console.WriteLine($"Server setting ExampleKey: {serverSettingDao.Get("ExampleKey").Value}");
serverSettingDao.Delete("ExampleKey");
// The tests expect Get of a deleted key to still return an object with a null Value, so only Value
// needs the null fallback.
Console.WriteLine($"After Delete: {serverSettingDao.Get("ExampleKey").Value ?? "(null)"}");

var userSettingDao = new UserSettingDao { HibernateTemplate = new HibernateTemplate(sessionFactory) };
var userId = Guid.NewGuid();
var id = userSettingDao.SaveOrUpdate(new UserSetting { UserId = userId, Key = "Theme", Value = "Light" });
// The tests expect the second save for the same user and key to return the first save's id, since
// one row is kept per user and key.
Console.WriteLine($"User setting Theme saved as {id}; again: {userSettingDao.SaveOrUpdate(new UserSetting { UserId = userId, Key = "Theme", Value = "Dark" })}");
userSettingDao.SaveOrUpdate(new UserSetting { UserId = userId, Key = "Language", Value = "en" });
Console.WriteLine($"User settings: {string.Join(", ", userSettingDao.LoadAll(userId).Select(s => $"{s.Key}={s.Value}"))}");
userSettingDao.Remove(userId, "Theme");
// After Remove, Get returns null, hence the ?. before Value.
Console.WriteLine($"After Remove, Theme: {userSettingDao.Get(userId, "Theme")?.Value ?? "(null)"}");

var formConfigDao = new FormConfigDao { HibernateTemplate = new HibernateTemplate(sessionFactory) };
var formConfig = formConfigDao.Save(new FormConfig());
// Count runs as a database query through the session's LINQ provider.
Console.WriteLine($"Form configs: {formConfigDao.GetQuery().Count()}, with {formConfig.Id}");
formConfigDao.Delete(formConfig);
Console.WriteLine($"After Delete: {formConfigDao.GetQuery().Count()}");

// The first start of LocalAppSettingsDao writes AppSettings.xml beside the program.
var localSettings = new LocalAppSettingsDao();
Console.WriteLine($"Local settings: RunIndex={localSettings.RunIndex}, IndexSleepInterval={localSettings.IndexSleepInterval}, " +
    $"MaxInboxEmailCaptureWorker={localSettings.MaxInboxEmailCaptureWorker}, GoogleOAuthClientId={localSettings.GoogleOAuthClientId}");
