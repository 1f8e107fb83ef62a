/*
 * Wraps one async SQLite connection to the local database file supplied by the platform's
 * IFileHelper and offers generic CRUD over models derived from BaseModelClass. Most methods hand
 * back the connection's tasks, while Query and DeleteAll block until the work completes. Save
 * chooses between Insert and Update from the integer primary key.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WELLATRO.App.Util.DataAccess.Models;
using WELLATRO.App.Util.Interfaces;
using Xamarin.Forms;

namespace WELLATRO.App.Util.DataAccess
{
    public class DataContext: IDataContext, IDisposable
    {
        private readonly SQLiteAsyncConnection connection;
        public DataContext()
        {
            var fileHelper = DependencyService.Get<IFileHelper>();
            string localDbfile = fileHelper.GetLocalDbPath();
            
            // ReadWrite without the Create flag needs the database file to exist already at that
            // path; DateTime columns are stored as ticks.
            connection = new SQLiteAsyncConnection(localDbfile, SQLiteOpenFlags.ReadWrite, storeDateTimeAsTicks: true);
        }


        public AsyncTableQuery<T> Repository<T>() where T : BaseModelClass, new()
        {
           return connection.Table<T>();
           
        }
         
        public List<T> Query<T>(string sql, params object[] args) where T : BaseModelClass, new()
        {
            // Getting a task<List<T>> and calling result turns it into an List<T> 
            return connection.QueryAsync<T>(sql, args).Result;
        }
        
        public Task<int> Insert<T>(T item) where T : BaseModelClass
        {
            return connection.InsertAsync(item);
        }

        public Task<int> Update<T>(T item) where T : BaseModelClass
        {
            return connection.UpdateAsync(item);
        }

        public Task<int> Save<T>(T item) where T : BaseModelClass
        {
            var tableMapping = connection.GetConnection().GetMapping<T>();
            var hasPk = false;
            if (tableMapping.PK != null)
            {
                if (tableMapping.PK.ColumnType != typeof(int))
                {
                    throw new Exception("Only primary keys of type int are supported using the Save<> method!");
                }

                // A key of 0 means the row is unsaved: a User with Id 0 is inserted and gets its
                // AutoIncrement key, one with Id 7 is updated, and a model with no primary key is
                // always inserted.
                hasPk = (int)tableMapping.PK.GetValue(item) != 0;
            }
            return !hasPk ? this.Insert(item) : this.Update(item);
        }

        public Task<int> Delete<T>(T item) where T : BaseModelClass
        {
            return connection.DeleteAsync(item);            
        }
        
        public void DeleteAll<T>(IEnumerable<T> items) where T: BaseModelClass
        {
            // Deletes one row at a time, waiting for each; if one fails, rows already deleted stay
            // deleted.
            foreach (var item in items)
            {
                connection.DeleteAsync(item).GetAwaiter().GetResult();
            }
        }
        public void Dispose()
        {      
        }
    }
}
