/*
 * Internal SQLite repository for PushNotification records; all of its storage behaviour comes from
 * BaseSqliteRepository, and its constructors only forward an optional database name.
 */
using System;

using System.Linq.Expressions;
using SQLite.Net;
using SQLite.Net.Async;

using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite
{
    internal class PushNotificationRepository : BaseSqliteRepository<PushNotification>, IPushNotificationRepository
    {
        public PushNotificationRepository() : base() { }
        public PushNotificationRepository(String dbname) : base(dbname) { }
    }
}
