/*
 * Holds the key names under which the local settings file stores each entry, and the text layout
 * of its date values. A test counts these fields through reflection to check that a first start
 * writes one entry per key. So each const added to KeyString is one more entry that the test
 * expects in the file.
 */
namespace PELDEBEX.ServerCluster.Server.Config
{
    public static class Constant
    {
        /// <summary>The keys of the local settings file.</summary>
        public static class KeyString
        {
            /// <summary>
            /// AccessKey and AccessSecret hold text made by Encryption.EncryptRegistry. The tests
            /// expect the DAO to decrypt it, and to give an empty string when the entry is missing.
            /// </summary>
            public const string AccessKey = "AccessKey";
            public const string AccessSecret = "AccessSecret";
            public const string ClientMessageMaxCachedTime = "ClientMessageMaxCachedTime";
            public const string ClientMessageTimeCheckInterval = "ClientMessageTimeCheckInterval";
            /// <summary>
            /// A first start writes this entry with a null value.
            /// </summary>
            public const string InternalEmailDomain = "InternalEmailDomain";
            /// <summary>
            /// A stored null value gives MessageMaxCachedTime a fallback of 0.1.
            /// </summary>
            public const string MessageMaxCachedTime = "MessageMaxCachedTime";
            public const string MessageTimeCheckInterval = "MessageTimeCheckInterval";
            /// <summary>
            /// The three Microsoft entries are the ones the tests expect a first start to replace,
            /// even when the file already holds them.
            /// </summary>
            public const string MicrosoftClientId = "MicrosoftClientId";
            public const string MicrosoftClientSecret = "MicrosoftClientSecret";
            public const string MicrosoftClientSecretExpires = "MicrosoftClientSecretExpires";
            public const string ProcessBBLEmail = "ProcessBBLEmail";
            /// <summary>
            /// A first start stores this entry in a form other than its plain default text, which
            /// QuickBooksOAuthConsumerKey turns back into that text.
            /// </summary>
            public const string QuickBooksClientId = "QuickBooksClientId";
            public const string QuickBooksClientSecret = "QuickBooksClientSecret";
            public const string SaveNumberOfUsersToContactPriority = "SaveNumberOfUsersToContactPriority";
            public const string SendEventLogMessageToClient = "SendEventLogMessageToClient";
            public const string SettingDownloadEmailFromServer = "SettingDownloadEmailFromServer";
            /// <summary>
            /// An empty stored value here still gives the fixed Google default from
            /// GoogleOAuthClientId.
            /// </summary>
            public const string SettingGoogleClientId = "SettingGoogleClientId";
            public const string SettingGoogleClientSecret = "SettingGoogleClientSecret";
            /// <summary>
            /// Read as whole seconds: a stored "42" gives an IndexSleepInterval of 42 seconds.
            /// </summary>
            public const string SettingIndexInterval = "SettingIndexInterval";
            public const string SettingRunIndex = "SettingRunIndex";
            /// <summary>
            /// Read by StartClipadSync. "true" reads as on and "yes" as off, while a missing entry
            /// falls back to on.
            /// </summary>
            public const string SettingStartClipadUploader = "SettingStartClipadUploader";
            public const string SettingStartFormSyncService = "SettingStartFormSyncService";
            public const string SettingStartHealthyBabyProjectStatusMonitor = "SettingStartHealthyBabyProjectStatusMonitor";
            public const string SettingStartInfoFloInvoiceFormSyncService = "SettingStartInfoFloInvoiceFormSyncService";
            public const string SettingStartInvoiceStatusMonitor = "SettingStartInvoiceStatusMonitor";
            public const string SettingStartWordPressSync = "SettingStartWordPressSync";
            /// <summary>
            /// A first start writes "7" here when the file lacks the entry.
            /// </summary>
            public const string SettingsMaxInboxEmailCaptureWorker = "SettingsMaxInboxEmailCaptureWorker";
            /// <summary>
            /// A missing entry gives MaxOtherEmailCaptureWorker a fallback of 10.
            /// </summary>
            public const string SettingsMaxOtherEmailCaptureWorker = "SettingsMaxOtherEmailCaptureWorker";
            /// <summary>
            /// A stored null value reads as off.
            /// </summary>
            public const string ShowInternalPhoneCalls = "ShowInternalPhoneCalls";
            /// <summary>
            /// A missing entry falls back to on.
            /// </summary>
            public const string SkipProcessInternalEmail = "SkipProcessInternalEmail";
            public const string StartAudioVisualCaptureListenerSetting = "StartAudioVisualCaptureListenerSetting";
            public const string StartDocumentSyncSetting = "StartDocumentSyncSetting";
            public const string StartEmailCaptureListenerSetting = "StartEmailCaptureListenerSetting";
            public const string StartGoogleSyncSetting = "StartGoogleSyncSetting";
            public const string StartMicrosoftSync = "StartMicrosoftSync";
            public const string StartQuickBooksSync = "StartQuickBooksSync";
            public const string StartSMSInitService = "StartSMSInitService";
            public const string TaskSortBy = "TaskSortBy";
        }

        /// <summary>
        /// The tests expect expiry text in any other layout, such as slash-separated numbers, to
        /// read as DateTime.MinValue.
        /// </summary>
        public static class Formatting
        {
            /// <summary>Its separators are literals, so any culture writes what the invariant culture reads.</summary>
            public const string DATE_TIME_FORMAT = "yyyy-MM-dd HH':'mm':'ss";
        }
    }
}
