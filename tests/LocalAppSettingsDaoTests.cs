/*
 * Checks how LocalAppSettingsDao turns the settings file into typed values. The file is a list of
 * key-value entries written and read through the XML helpers in Extensions. Remove and Store
 * rewrite it between assertions, and the DAO is expected to see each change at once. Each test
 * gets a new class instance, but all of them edit the same file beside the program. So what a test
 * reads can depend on entries that earlier tests left behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Server.Config.Common.Xml;
using PELDEBEX.Utils.Common;
using Xunit;

namespace PELDEBEX.ServerCluster.Server.Config.Tests
{
    /// <summary>
    /// The only test class that touches LocalAppSettingsDao, whose static constructor runs once a
    /// process: this class's own static constructor writes the settings file before it does.
    /// </summary>
    public class LocalAppSettingsDaoTests
    {
        /// <summary>
        /// The same path that the DAO reads and writes.
        /// </summary>
        private static readonly string FilePath = FileLocation.XML_FILE_APP_SETTINGS;
        private readonly LocalAppSettingsDao _dao;

        static LocalAppSettingsDaoTests()
        {
            new List<LocalAppSettings>
            {
                // Seeds a stored interval and stored Microsoft entries, so the first-start test
                // can tell kept values from replaced ones.
                new LocalAppSettings { Key = Constant.KeyString.SettingIndexInterval, Value = "42" },
                new LocalAppSettings { Key = Constant.KeyString.MicrosoftClientId, Value = Encryption.EncryptRegistry("old-id") },
                new LocalAppSettings { Key = Constant.KeyString.MicrosoftClientSecret, Value = Encryption.EncryptRegistry("old-secret") },
                new LocalAppSettings { Key = Constant.KeyString.MicrosoftClientSecretExpires, Value = "2028-03-03 00:00:00" },
            }.ToXmlFile(FilePath);
        }

        public LocalAppSettingsDaoTests()
        {
            // A new DAO for each test instance. The DAO's once-per-process first start has already
            // run by the time any later test makes one.
            _dao = new LocalAppSettingsDao();
        }

        private static void Remove(string key)
        {
            // Reads the whole list, drops every entry with that key, and writes the list back.
            var list = FilePath.FromXmlFile<List<LocalAppSettings>>();
            list.RemoveAll(setting => setting.Key == key);
            list.ToXmlFile(FilePath);
        }

        private static void Store(string key, string value)
        {
            // Removing first leaves the key in the file exactly once after the append.
            Remove(key);
            var list = FilePath.FromXmlFile<List<LocalAppSettings>>();
            list.Add(new LocalAppSettings { Key = key, Value = value });
            list.ToXmlFile(FilePath);
        }

        [Fact]
        public void FirstStartKeepsStoredValuesReplacesExpiredMicrosoftEntriesAndWritesDefaults()
        {
            // The seeded "42" survives the first start and reads as 42 seconds.
            Assert.Equal(TimeSpan.FromSeconds(42), _dao.IndexSleepInterval);
            // The Microsoft id and secret no longer match the seeded ones, so the first start
            // replaced them.
            Assert.Equal("MICROSOFT365_OAUTH_CLIENT_ID_PLACEHOLDER", _dao.Microsoft365OAuthClientId);
            Assert.Equal("MICROSOFT365_OAUTH_CLIENT_SECRET_PLACEHOLDER", _dao.Microsoft365OAuthClientSecret);

            var stored = FilePath.FromXmlFile<List<LocalAppSettings>>().ToDictionary(setting => setting.Key);
            // GetFields counts every public const in KeyString, so the file must hold one entry
            // per key.
            Assert.Equal(typeof(Constant.KeyString).GetFields().Length, stored.Count);
            Assert.Equal("7", stored[Constant.KeyString.SettingsMaxInboxEmailCaptureWorker].Value);
            Assert.Null(stored[Constant.KeyString.InternalEmailDomain].Value);
            // The QuickBooks id is stored in some form other than its plain default text, yet the
            // property gives that text back.
            Assert.NotEqual("QUICKBOOKS_OAUTH_CONSUMER_KEY_PLACEHOLDER", stored[Constant.KeyString.QuickBooksClientId].Value);
            Assert.Equal("QUICKBOOKS_OAUTH_CONSUMER_KEY_PLACEHOLDER", _dao.QuickBooksOAuthConsumerKey);
        }

        [Fact]
        public void GetRereadsTheFileAndGivesNullForNoKey()
        {
            // Null, empty and unknown keys all give null rather than throwing.
            Assert.Null(_dao.Get(null));
            Assert.Null(_dao.Get(""));
            Assert.Null(_dao.Get("NoSuchKey"));

            Store(Constant.KeyString.InternalEmailDomain, "example.org");
            // The value stored after the DAO was made is seen, so Get reads the file again on each
            // call.
            Assert.Equal("example.org", _dao.Get(Constant.KeyString.InternalEmailDomain).Value);
        }

        [Fact]
        public void SwitchesAndNumbersPreferTheStoredValueElseTheirOwnFallback()
        {
            Store(Constant.KeyString.SettingStartClipadUploader, "true");
            Assert.True(_dao.StartClipadSync);
            Store(Constant.KeyString.SettingStartClipadUploader, "yes");
            // Only the stored text decides the switch, and "yes" is not taken as on.
            Assert.False(_dao.StartClipadSync);
            Store(Constant.KeyString.ShowInternalPhoneCalls, null);
            Assert.False(_dao.ShowInternalPhoneCalls);
            Store(Constant.KeyString.MessageMaxCachedTime, null);
            // A stored null value gives each property its own fallback: off for the switch, and
            // 0.1 for the number.
            Assert.Equal(0.1d, _dao.MessageMaxCachedTime);

            Remove(Constant.KeyString.SettingStartClipadUploader);
            Remove(Constant.KeyString.SkipProcessInternalEmail);
            Remove(Constant.KeyString.SettingsMaxOtherEmailCaptureWorker);
            Assert.True(_dao.StartClipadSync);
            Assert.True(_dao.SkipProcessInternalEmail);
            // A missing entry also gives each property its own fallback: on for both switches and
            // 10 for the worker count.
            Assert.Equal(10, _dao.MaxOtherEmailCaptureWorker);
        }

        [Fact]
        public void CredentialsDecryptElseGiveEmptyOrTheGoogleDefault()
        {
            Store(Constant.KeyString.AccessKey, Encryption.EncryptRegistry("access-key"));
            // Text made by EncryptRegistry comes back decrypted.
            Assert.Equal("access-key", _dao.PublicSubscriptionAccessKey);
            Store(Constant.KeyString.QuickBooksClientSecret, "not encrypted");
            // Text that EncryptRegistry did not make gives an empty string, not an exception.
            Assert.Equal(string.Empty, _dao.QuickBooksOAuthConsumerSecret);
            Remove(Constant.KeyString.AccessSecret);
            Assert.Equal(string.Empty, _dao.PublicSubscriptionAccessSecret);
            Store(Constant.KeyString.SettingGoogleClientId, "");
            // An empty Google client id gives the fixed Google default, not an empty string.
            Assert.Equal("GOOGLE_OAUTH_CLIENT_ID_PLACEHOLDER", _dao.GoogleOAuthClientId);
            Store(Constant.KeyString.SettingGoogleClientSecret, "not encrypted");
            Assert.Equal(string.Empty, _dao.GoogleOAuthClientSecret);

            // The expected value is one day later than the seeded expiry, which fits the first
            // start replacing the Microsoft entries.
            Assert.Equal(new DateTime(2028, 3, 4), _dao.Microsoft365OAuthClientSecretExpires);
            Store(Constant.KeyString.MicrosoftClientSecretExpires, "04/03/2028");
            // Slash-separated text does not fit DATE_TIME_FORMAT and reads as DateTime.MinValue.
            Assert.Equal(DateTime.MinValue, _dao.Microsoft365OAuthClientSecretExpires);
        }
    }
}
