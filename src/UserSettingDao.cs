/*
 * Stores per-user settings identified by user id and key. SaveOrUpdate and Remove both find the
 * row through Get, which skips rows flagged IsRemoved. LoadAll returns every row for a user.
 */
#pragma warning disable RCS1036

using System;
using System.Collections.Generic;
using System.Linq;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Server.Config
{
    public class UserSettingDao : Object.ObjectDao<UserSetting>, IUserSettingDao
    {
        [Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public Guid SaveOrUpdate(UserSetting userSetting)
        {
            // A null key is neither looked up nor saved, and Guid.Empty tells the caller nothing
            // was written.
            if (userSetting.Key == null) return Guid.Empty;

            var dbUserSetting = Get(userSetting.UserId, userSetting.Key);
            // If a different active row already holds this user and key, the value moves onto that
            // row and it is saved instead of a duplicate, so the returned Id is the stored row's.
            if (dbUserSetting != null && dbUserSetting.Id != userSetting.Id)
            {
                dbUserSetting.Value = userSetting.Value;
                userSetting = dbUserSetting;
            }
            base.SaveOrUpdate(userSetting);
            return userSetting.Id;
        }

        [Transaction(ReadOnly = true)]
        public UserSetting Get(Guid userId, string key)
        {
            if (key == null) return null;

            var query = from r in GetQuery()
                        where r.UserId == userId
                        && r.Key == key
                        && !r.IsRemoved
                        select r;

            return query.FirstOrDefault();
        }

        [Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public void Remove(Guid userId, string key)
        {
            var dbUserSetting = Get(userId, key);
            if (dbUserSetting != null)
            {
                Delete(dbUserSetting);
            }
        }

        [Transaction(ReadOnly = true)]
        public IList<UserSetting> LoadAll(Guid userId)
        {
            // Unlike Get, this does not leave out rows with IsRemoved set.
            var query = from r in GetQuery()
                        where r.UserId == userId
                        select r;

            return query.ToList();
        }
    }
}
