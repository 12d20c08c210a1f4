/*
 * A read-only view of the local settings file. Get returns one raw entry by key, and each property
 * gives one setting already turned into a switch, count, interval, number, date or credential. The
 * tests change the file after the DAO is made and expect both Get and the properties to show the
 * change.
 */
using System;

namespace PELDEBEX.ServerCluster.Server.Config
{
    public interface ILocalAppSettingsDao
    {
        /// <summary>
        /// The tests expect null for a null, empty or unknown key.
        /// </summary>
        LocalAppSettings Get(string key);

        bool DownloadEmailFromServer { get; }
        bool RunIndex { get; }
        /// <summary>
        /// Built from SettingIndexInterval in seconds.
        /// </summary>
        TimeSpan IndexSleepInterval { get; }
        bool SendEventLogMessageToClient { get; }
        bool TaskSortByLastName { get; }
        int MaxInboxEmailCaptureWorker { get; }
        int MaxOtherEmailCaptureWorker { get; }
        string GoogleOAuthClientId { get; }
        string GoogleOAuthClientSecret { get; }
        bool StartEmailCaptureServer { get; }
        bool StartAudioVisualServer { get; }
        bool StartGoogleSync { get; }
        bool StartFormSyncService { get; }
        bool StartInfoFloInvoiceFormSyncService { get; }
        bool StartClipadSync { get; }
        bool StartInvoiceStatusMonitor { get; }
        bool StartWordPressSync { get; }
        bool StartSMSInitService { get; }
        bool StartMicrosoftSync { get; }
        bool SaveNumberOfUsersToContactPriority { get; }
        bool StartDocumentSync { get; }
        bool StartQuickBooksSync { get; }
        string QuickBooksOAuthConsumerKey { get; }
        string QuickBooksOAuthConsumerSecret { get; }
        string Microsoft365OAuthClientId { get; }
        string Microsoft365OAuthClientSecret { get; }
        /// <summary>
        /// DateTime.MinValue when the stored text is not in Constant.Formatting.DATE_TIME_FORMAT.
        /// </summary>
        DateTime Microsoft365OAuthClientSecretExpires { get; }
        string PublicSubscriptionAccessKey { get; }
        string PublicSubscriptionAccessSecret { get; }
        double MessageMaxCachedTime { get; }
        double MessageTimeCheckInterval { get; }
        double ClientMessageMaxCachedTime { get; }
        double ClientMessageTimeCheckInterval { get; }
        string InternalEmailDomain { get; }
        bool SkipProcessInternalEmail { get; }
        bool ShowInternalPhoneCalls { get; }
        bool ProcessBBLEmail { get; }
        bool StartHealthyBabyProjectStatusMonitor { get; }
    }
}
