/*
 * Per-user key-value settings: SaveOrUpdate returns the row's Guid, and after Remove, Get gives
 * null for that user and key.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Server.Config
{
    public interface IUserSettingDao
    {
        Guid SaveOrUpdate(UserSetting userSetting);

        UserSetting Get(Guid userId, string key);

        void Remove(Guid userId, string key);

        IList<UserSetting> LoadAll(Guid userId);
    }
}
