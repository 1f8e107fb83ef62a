/*
 * SQLite row holding a signed-in user's session, identity, package, language and last sync time.
 */
using System;
using SQLite;

namespace WELLATRO.App.Util.DataAccess.Models
{
    public class User: BaseModelClass
    {
        /// <summary>
        /// Left at 0 on new rows so DataContext.Save inserts and SQLite assigns the key.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public string SessionId { get; set; }

        public string UserId { get; set; }

        public string FullName { get; set; }

        public string Package { get; set; }

        public string Language { get; set; }

        public DateTime? SyncedOn { get; set; }
    }
}
