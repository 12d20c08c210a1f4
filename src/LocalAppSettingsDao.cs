/*
 * Keeps application settings as key/value strings in a shared static dictionary mirrored to an XML
 * file, and exposes them as typed properties. The static constructor loads the file, drops
 * outdated Microsoft credentials, adds built-in defaults for any missing keys and writes the
 * result back. Every property read goes through Get, which reloads the whole file under a lock
 * before the lookup, so edits to the file are seen on the next read. Boolean, numeric and date
 * values are parsed from their stored strings, and credential values are stored encrypted and
 * decrypted on read.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Server.Config
{
    public class LocalAppSettingsDao : ILocalAppSettingsDao
    {
        /// <summary>
        /// Logger named after the declaring type, found by reflection so the line needs no type
        /// name.
        /// </summary>
        private static readonly ILogger Log = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// The one copy of all settings, shared by every instance; keys compare case-insensitively,
        /// so "Key" and "key" are the same entry.
        /// </summary>
        private static readonly IDictionary<string, LocalAppSettings> _data = new Dictionary<string, LocalAppSettings>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Guards the reload-and-lookup in Get; the static constructor, Load and Save do not take
        /// it themselves.
        /// </summary>
        private static readonly object _dictionaryLock = new object();

        /// <summary>
        /// Fallback credential values; the constructor stores them encrypted as defaults, and the
        /// Google getters return them as they are when the stored value is empty.
        /// </summary>
        private static readonly string _googleOAuthClientId_default = "GOOGLE_OAUTH_CLIENT_ID_PLACEHOLDER";
        private static readonly string _googleOAuthClientSecret_default = "GOOGLE_OAUTH_CLIENT_SECRET_PLACEHOLDER";
        private static readonly string _quickBooksOAuthConsumerKey_default = "QUICKBOOKS_OAUTH_CONSUMER_KEY_PLACEHOLDER";
        private static readonly string _quickBooksOAuthConsumerSecret_default = "QUICKBOOKS_OAUTH_CONSUMER_SECRET_PLACEHOLDER";
        private static readonly string _microsoft365OAuthClientId_default = "MICROSOFT365_OAUTH_CLIENT_ID_PLACEHOLDER";
        private static readonly string _microsoft365OAuthClientSecret_default = "MICROSOFT365_OAUTH_CLIENT_SECRET_PLACEHOLDER";

        /// <summary>
        /// Built-in expiry for the Microsoft secret; EnsureMSGracePeriod compares the stored expiry
        /// against it.
        /// </summary>
        private static readonly DateTime _microsoft365OAuthClientSecretExpires_default = new DateTime(2028, 03, 04);
        private static readonly string _publicSubscriptionAccessKey_default = "PUBLIC_SUBSCRIPTION_ACCESS_KEY_PLACEHOLDER";
        private static readonly string _publicSubscriptionAccessSecret_default = "PUBLIC_SUBSCRIPTION_ACCESS_SECRET_PLACEHOLDER";

        /// <summary>
        /// Runs once before first use: load, prune Microsoft entries, seed defaults, then save, so
        /// the file on disk always holds at least every default key afterwards.
        /// </summary>
        static LocalAppSettingsDao()
        {
            // Load checks for the file again itself; without a file the dictionary starts empty
            // and is filled only by the defaults.
            if (File.Exists(Config.Common.Xml.FileLocation.XML_FILE_APP_SETTINGS))
            {
                Load();
            }

            // Must run before the defaults are applied, because removing the Microsoft keys is
            // what lets SetIfNotExist put the built-in values back in their place.
            EnsureMSGracePeriod();

            // Values are objects so SetIfNotExist can choose a string format per type; the
            // credential entries are encrypted here, before storage.
            var defaults = new Dictionary<string, object>()
            {
                { Constant.KeyString.SettingIndexInterval, 300 },
                { Constant.KeyString.SettingRunIndex, true },
                { Constant.KeyString.SendEventLogMessageToClient, true },
                { Constant.KeyString.SettingDownloadEmailFromServer, true },
                { Constant.KeyString.TaskSortBy, false },
                { Constant.KeyString.SettingsMaxInboxEmailCaptureWorker, 7 },
                { Constant.KeyString.SettingsMaxOtherEmailCaptureWorker, 3 },
                { Constant.KeyString.SettingGoogleClientId, Encryption.EncryptRegistry(_googleOAuthClientId_default) },
                { Constant.KeyString.SettingGoogleClientSecret, Encryption.EncryptRegistry(_googleOAuthClientSecret_default) },
                { Constant.KeyString.StartEmailCaptureListenerSetting, true },
                { Constant.KeyString.StartAudioVisualCaptureListenerSetting, true },
                { Constant.KeyString.StartGoogleSyncSetting, true },
                { Constant.KeyString.SettingStartFormSyncService, true },
                { Constant.KeyString.SettingStartInfoFloInvoiceFormSyncService, false },
                { Constant.KeyString.SettingStartClipadUploader, false },
                { Constant.KeyString.SettingStartInvoiceStatusMonitor, true},
                { Constant.KeyString.SettingStartWordPressSync, true },
                { Constant.KeyString.StartDocumentSyncSetting, false },
                { Constant.KeyString.SaveNumberOfUsersToContactPriority, false },
                { Constant.KeyString.StartQuickBooksSync, true },
                { Constant.KeyString.QuickBooksClientId, Encryption.EncryptRegistry(_quickBooksOAuthConsumerKey_default) },
                { Constant.KeyString.QuickBooksClientSecret, Encryption.EncryptRegistry(_quickBooksOAuthConsumerSecret_default) },

                { Constant.KeyString.MessageMaxCachedTime, 0.1d },
                { Constant.KeyString.MessageTimeCheckInterval, 0.05d },

                { Constant.KeyString.ClientMessageMaxCachedTime, 0.5d },
                { Constant.KeyString.ClientMessageTimeCheckInterval, 0.3d },
                { Constant.KeyString.InternalEmailDomain, null }, // this must be null
                { Constant.KeyString.SkipProcessInternalEmail, false },
                { Constant.KeyString.ShowInternalPhoneCalls, true },
                { Constant.KeyString.ProcessBBLEmail, false },
                {Constant.KeyString.StartSMSInitService, true },
                { Constant.KeyString.SettingStartHealthyBabyProjectStatusMonitor, false },
                { Constant.KeyString.StartMicrosoftSync, true },
                { Constant.KeyString.MicrosoftClientId, Encryption.EncryptRegistry(_microsoft365OAuthClientId_default) },
                { Constant.KeyString.MicrosoftClientSecret, Encryption.EncryptRegistry(_microsoft365OAuthClientSecret_default) },
                { Constant.KeyString.MicrosoftClientSecretExpires, _microsoft365OAuthClientSecretExpires_default },
                { Constant.KeyString.AccessKey, Encryption.EncryptRegistry(_publicSubscriptionAccessKey_default)},
                { Constant.KeyString.AccessSecret, Encryption.EncryptRegistry(_publicSubscriptionAccessSecret_default)}
            };

            // SetIfNotExist skips keys already loaded from the file, so stored values win over
            // these defaults.
            foreach (string key in defaults.Keys)
            {
                SetIfNotExist(key, defaults[key]);
            }

            // Writes the merged set back, so newly added default keys appear in the file even if
            // it already existed.
            Save();
        }

        /// <summary>
        /// Replaces stored Microsoft credentials whose expiry is earlier than the built-in one, for
        /// example a stored expiry one day before the default is removed together with the id and
        /// secret, and the constructor then re-adds all three defaults.
        /// </summary>
        private static void EnsureMSGracePeriod()
        {
            // Stays MinValue if the key is absent or the text does not parse, and MinValue is
            // earlier than any real default, so those cases also lead to removal.
            var value = DateTime.MinValue;
            _data.TryGetValue(Constant.KeyString.MicrosoftClientSecretExpires, out LocalAppSettings selectedSetting);
            if (selectedSetting != null)
            {
                // Parsing uses the same format string that SetIfNotExist writes dates with.
                DateTime.TryParseExact(selectedSetting.Value, Constant.Formatting.DATE_TIME_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out value);

            }
            // All three keys go together, so the id, secret and expiry are never mixed from
            // different sources.
            if (_microsoft365OAuthClientSecretExpires_default > value)
            {
                _data.Remove(Constant.KeyString.MicrosoftClientSecret);
                _data.Remove(Constant.KeyString.MicrosoftClientSecretExpires);
                _data.Remove(Constant.KeyString.MicrosoftClientId);
            }

        }
        /// <summary>
        /// Adds a key only when absent, converting the value to the string form the typed getters
        /// parse back.
        /// </summary>
        private static void SetIfNotExist(string key, object value)
        {
            // Existing values, including ones loaded from the file, are never overwritten.
            if (_data.ContainsKey(key)) { return; }

            string valueString = null;
            // Dates use the shared format so EnsureMSGracePeriod and
            // Microsoft365OAuthClientSecretExpires can parse them exactly.
            if (value is DateTime dateTime)
            {
                valueString = dateTime.ToString(Constant.Formatting.DATE_TIME_FORMAT);
            }
            else if (value is int int32)
            {
                // Integers are written without culture formatting, so 300 is stored as "300" and
                // Convert.ToInt32 reads it back.
                valueString = int32.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                // Booleans become "True" or "False", matching the bool.TrueString comparison in
                // the getters; a null value is stored as a null Value, not as text.
                valueString = value == null ? null : value.ToString();
            }

            _data.Add(key, new LocalAppSettings() { Key = key, Value = valueString });
        }

        /// <summary>
        /// Returns the setting for a key after reloading the file, or null when the key is null,
        /// empty or unknown.
        /// </summary>
        public LocalAppSettings Get(string key)
        {
            LocalAppSettings selectedSetting;
            // Empty keys return early without taking the lock or touching the file.
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }
            else
            {
                using (TimedLock.Lock(_dictionaryLock))
                {
                    // Reloading on every lookup means each property read costs a file read; if the
                    // reload fails, the previous dictionary contents are used.
                    Load();
                    _data.TryGetValue(key, out selectedSetting);
                }
            }
            return selectedSetting;
        }

        /// <summary>
        /// Pattern shared by the boolean properties: a missing key gives the fallback, otherwise
        /// only a value equal to bool.TrueString counts as true.
        /// </summary>
        public bool DownloadEmailFromServer
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.SettingDownloadEmailFromServer);
                if (selectedSetting == null) { return true; }
                else { return selectedSetting.Value.EqualsInvariant(bool.TrueString); }
            }
        }

        public bool RunIndex
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.SettingRunIndex);
                if (selectedSetting == null) { return true; }
                else { return selectedSetting.Value.EqualsInvariant(bool.TrueString); }
            }
        }

        /// <summary>
        /// Stored as whole seconds; the seeded 300 gives five minutes, while a missing key gives 60
        /// seconds, and a non-numeric value makes Convert.ToInt32 throw to the caller.
        /// </summary>
        public TimeSpan IndexSleepInterval
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.SettingIndexInterval);
                if (selectedSetting == null) { return TimeSpan.FromSeconds(60); }
                else { return TimeSpan.FromSeconds(Convert.ToInt32(selectedSetting.Value)); }
            }
        }

        public bool SendEventLogMessageToClient
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.SendEventLogMessageToClient);
                if (selectedSetting == null) { return true; }
                else { return selectedSetting.Value.EqualsInvariant(bool.TrueString); }
            }
        }
        public bool TaskSortByLastName
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.TaskSortBy);
                if (selectedSetting == null) { return false; }
                else { return selectedSetting.Value.EqualsInvariant(bool.TrueString); }
            }
        }
        /// <summary>
        /// Falls back to 10 only when the key is missing from the reloaded data; the constructor
        /// seeds 7.
        /// </summary>
        public int MaxInboxEmailCaptureWorker
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.SettingsMaxInboxEmailCaptureWorker);
                return selectedSetting == null ? 10 : Convert.ToInt32(selectedSetting.Value);
            }
        }

        /// <summary>
        /// Falls back to 10 only when the key is missing; the constructor seeds 3.
        /// </summary>
        public int MaxOtherEmailCaptureWorker
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.SettingsMaxOtherEmailCaptureWorker);
                return selectedSetting == null ? 10 : Convert.ToInt32(selectedSetting.Value);
            }
        }

        /// <summary>
        /// A missing or empty stored value returns the fallback without decryption; a value that
        /// fails to decrypt is logged and gives an empty string.
        /// </summary>
        public string GoogleOAuthClientId
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.SettingGoogleClientId);
                if (selectedSetting == null || string.IsNullOrEmpty(selectedSetting.Value))
                {
                    return _googleOAuthClientId_default;
                }

                try
                {
                    // Calls Get again, so the file is reloaded a second time before the value is
                    // decrypted.
                    return Encryption.DecryptRegistry(Get(Constant.KeyString.SettingGoogleClientId).Value);
                }
                catch (Exception exc)
                {
                    Log.LogError(exc, $"Invalid Registry Encrypted content");
                    return string.Empty;
                }
            }
        }

        public string GoogleOAuthClientSecret
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.SettingGoogleClientSecret);
                if (selectedSetting == null || string.IsNullOrEmpty(selectedSetting.Value))
                {
                    return _googleOAuthClientSecret_default;
                }

                try
                {
                    return Encryption.DecryptRegistry(Get(Constant.KeyString.SettingGoogleClientSecret).Value);
                }
                catch (Exception exc)
                {
                    Log.LogError(exc, $"Invalid Registry Encrypted content");
                    return string.Empty;
                }
            }
        }


        public bool StartEmailCaptureServer
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.StartEmailCaptureListenerSetting);
                if (selectedSetting == null) { return true; }
                else { return selectedSetting.Value.EqualsInvariant(bool.TrueString); }
            }
        }

        public bool StartAudioVisualServer
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.StartAudioVisualCaptureListenerSetting);
                if (selectedSetting == null) { return true; }
                else { return selectedSetting.Value.EqualsInvariant(bool.TrueString); }
            }
        }

        public bool StartGoogleSync
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.StartGoogleSyncSetting);
                if (selectedSetting == null) { return true; }
                else { return selectedSetting.Value.EqualsInvariant(bool.TrueString); }
            }
        }

        public bool StartFormSyncService
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.SettingStartFormSyncService);
                if (selectedSetting == null) { return true; }
                else { return selectedSetting.Value.EqualsInvariant(bool.TrueString); }
            }
        }

        public bool StartInfoFloInvoiceFormSyncService
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.SettingStartInfoFloInvoiceFormSyncService);
                if (selectedSetting == null) { return false; }
                else { return selectedSetting.Value.EqualsInvariant(bool.TrueString); }
            }
        }

        /// <summary>
        /// The true fallback only applies when the key is absent from the reloaded file; the
        /// constructor seeds false.
        /// </summary>
        public bool StartClipadSync
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.SettingStartClipadUploader);
                if (selectedSetting == null) { return true; }
                else { return selectedSetting.Value.EqualsInvariant(bool.TrueString); }
            }
        }

        public bool StartInvoiceStatusMonitor
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.SettingStartInvoiceStatusMonitor);
                if (selectedSetting == null) { return true; }
                else { return selectedSetting.Value.EqualsInvariant(bool.TrueString); }
            }
        }

        public bool StartWordPressSync
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.SettingStartWordPressSync);
                if (selectedSetting == null) { return true; }
                else { return selectedSetting.Value.EqualsInvariant(bool.TrueString); }
            }
        }

        public bool StartSMSInitService
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.StartSMSInitService);
                if (selectedSetting == null) { return true; }
                else { return selectedSetting.Value.EqualsInvariant(bool.TrueString); }
            }
        }

        public bool StartMicrosoftSync
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.StartMicrosoftSync);
                if (selectedSetting == null) { return true; }
                else { return selectedSetting.Value.EqualsInvariant(bool.TrueString); }
            }
        }

        public bool SaveNumberOfUsersToContactPriority
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.SaveNumberOfUsersToContactPriority);
                if (selectedSetting == null) { return false; }
                else { return selectedSetting.Value.EqualsInvariant(bool.TrueString); }
            }
        }

        public bool StartDocumentSync
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.StartDocumentSyncSetting);
                if (selectedSetting == null) { return false; }
                else { return selectedSetting.Value.EqualsInvariant(bool.TrueString); }
            }
        }

        public bool StartQuickBooksSync
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.StartQuickBooksSync);
                // True when the key is missing or when its value equals bool.TrueString.
                return selectedSetting == null || selectedSetting.Value.EqualsInvariant(bool.TrueString);
            }
        }

        /// <summary>
        /// With no null check, a missing key makes Get return null, the .Value access throws, and
        /// the catch logs it and returns an empty string, as it does for a decryption failure.
        /// </summary>
        public string QuickBooksOAuthConsumerKey
        {
            get
            {
                try
                {
                    return Encryption.DecryptRegistry(Get(Constant.KeyString.QuickBooksClientId).Value);
                }
                catch (Exception ex)
                {
                    Log.LogError(ex, "Invalid Registry Encrypted content");
                }
                return string.Empty;
            }
        }

        public string QuickBooksOAuthConsumerSecret
        {
            get
            {
                try
                {
                    return Encryption.DecryptRegistry(Get(Constant.KeyString.QuickBooksClientSecret).Value);
                }
                catch (Exception ex)
                {
                    Log.LogError(ex, "Invalid Registry Encrypted content");
                }
                return string.Empty;
            }
        }

        public string Microsoft365OAuthClientId
        {
            get
            {
                try
                {
                    return Encryption.DecryptRegistry(Get(Constant.KeyString.MicrosoftClientId).Value);
                }
                catch (Exception ex)
                {
                    Log.LogError(ex, "Invalid Registry Encrypted content");
                }
                return string.Empty;
            }
        }

        public string Microsoft365OAuthClientSecret
        {
            get
            {
                try
                {
                    return Encryption.DecryptRegistry(Get(Constant.KeyString.MicrosoftClientSecret).Value);
                }
                catch (Exception ex)
                {
                    Log.LogError(ex, "Invalid Registry Encrypted content");
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// A missing key is logged and returns MinValue; an unparseable value also ends up as
        /// MinValue, because TryParseExact sets its out value to the default on failure.
        /// </summary>
        public DateTime Microsoft365OAuthClientSecretExpires
        {
            get
            {
                try
                {
                    DateTime.TryParseExact(Get(Constant.KeyString.MicrosoftClientSecretExpires).Value, Constant.Formatting.DATE_TIME_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime value);
                    return value;
                }
                catch (Exception ex)
                {
                    Log.LogError(ex, "Invalid Registry Encrypted content");
                }
                return DateTime.MinValue;
            }

        }

        public string PublicSubscriptionAccessKey
        {
            get
            {
                try
                {
                    return Encryption.DecryptRegistry(Get(Constant.KeyString.AccessKey).Value);
                }
                catch (Exception ex)
                {
                    Log.LogError(ex, "Invalid Registry Encrypted content");
                }
                return string.Empty;
            }
        }

        public string PublicSubscriptionAccessSecret
        {
            get
            {
                try
                {
                    return Encryption.DecryptRegistry(Get(Constant.KeyString.AccessSecret).Value);
                }
                catch (Exception ex)
                {
                    Log.LogError(ex, "Invalid Registry Encrypted content");
                }
                return string.Empty;
            }
        }

        public double MessageMaxCachedTime
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.MessageMaxCachedTime);
                return selectedSetting == null || selectedSetting.Value == null ? 0.1d : Convert.ToDouble(selectedSetting.Value);
            }
        }

        public double MessageTimeCheckInterval
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.MessageTimeCheckInterval);
                return selectedSetting == null || selectedSetting.Value == null ? 0.05d : Convert.ToDouble(selectedSetting.Value);
            }
        }
        public double ClientMessageMaxCachedTime
        {
            get
            {
                var selectedSetting = Get(Constant.KeyString.ClientMessageMaxCachedTime);
                return selectedSetting == null || selectedSetting.Value == null ? 0.5d : Convert.ToDouble(selectedSetting.Value);
            }
        }

        public double ClientMessageTimeCheckInterval
        {
            get
            {
                var selectedSetting = Get(Constant.KeyString.ClientMessageTimeCheckInterval);
                return selectedSetting == null || selectedSetting.Value == null ? 0.3d : Convert.ToDouble(selectedSetting.Value);
            }
        }
        /// <summary>
        /// Returns null both when the key is missing and when it holds the seeded null value, so
        /// callers cannot tell these cases apart.
        /// </summary>
        public string InternalEmailDomain
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.InternalEmailDomain);
                return selectedSetting?.Value;
            }
        }

        /// <summary>
        /// The true fallback only applies when the key is absent from the reloaded file; the
        /// constructor seeds false.
        /// </summary>
        public bool SkipProcessInternalEmail
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.SkipProcessInternalEmail);
                if (selectedSetting == null) { return true; }
                else { return selectedSetting.Value.EqualsInvariant(bool.TrueString); }
            }
        }

        public bool ShowInternalPhoneCalls
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.ShowInternalPhoneCalls);
                if (selectedSetting == null) { return true; }
                else { return selectedSetting.Value.EqualsInvariant(bool.TrueString); }
            }
        }
        public bool ProcessBBLEmail
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.ProcessBBLEmail);
                if (selectedSetting == null) { return false; }
                else { return selectedSetting.Value.EqualsInvariant(bool.TrueString); }
            }
        }
        public bool StartHealthyBabyProjectStatusMonitor
        {
            get
            {
                LocalAppSettings selectedSetting = Get(Constant.KeyString.SettingStartHealthyBabyProjectStatusMonitor);
                if (selectedSetting == null) { return false; }
                else { return selectedSetting.Value.EqualsInvariant(bool.TrueString); }
            }
        }

        /// <summary>
        /// Overwrites the file with every entry currently in the dictionary; it takes no lock and
        /// is called only from the static constructor.
        /// </summary>
        private static void Save()
        {
            List<LocalAppSettings> list = new List<LocalAppSettings>(_data.Values);
            list.ToXmlFile(Config.Common.Xml.FileLocation.XML_FILE_APP_SETTINGS);
        }
        /// <summary>
        /// Replaces the dictionary contents with the file's entries; if the file is absent, the
        /// current contents are kept.
        /// </summary>
        private static void Load()
        {
            if (File.Exists(Config.Common.Xml.FileLocation.XML_FILE_APP_SETTINGS))
            {
                try
                {
                    // Deserialisation happens before Clear, so a file that fails to parse leaves
                    // the previous settings in place.
                    List<LocalAppSettings> list = Config.Common.Xml.FileLocation.XML_FILE_APP_SETTINGS.FromXmlFile<List<LocalAppSettings>>();
                    _data.Clear();
                    foreach (var item in list)
                    {
                        // The indexer is used instead of Add, so when keys repeat or differ only
                        // by case, the last one in the file wins instead of throwing.
                        _data[item.Key] = item;
                    }

                }
                catch (Exception exc)
                {
                    // Errors are logged and not rethrown, so Get and the constructor carry on with
                    // whatever the dictionary holds.
                    Log.LogError(exc, "NOT_LOGGING");
                }
            }
        }
    }
}
