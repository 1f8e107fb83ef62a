using SQLite;
using System.Collections.Generic;
using System.Threading.Tasks;
using WELLATRO.App.Util.DataAccess.Models;

namespace WELLATRO.App.Util.DataAccess
{
    /// <summary>
    /// Local database access over SQLite; every type must derive from BaseModelClass.
    /// </summary>
    public interface IDataContext
    {
        /// <summary>
        /// Dynamically creates a repository based on the given type.
        /// </summary>
        AsyncTableQuery<T> Repository<T>() where T : BaseModelClass, new();

        /// <summary>
        /// Queries a repository with the given SQL and arguments.
        /// </summary>
        List<T> Query<T>(string sql, params object[] args) where T : BaseModelClass, new();

        /// <summary>
        /// Inserts an item in the repository.
        /// </summary>
        Task<int> Insert<T>(T item) where T : BaseModelClass;

        /// <summary>
        /// Updates an item in the repository.
        /// </summary>
        Task<int> Update<T>(T item) where T : BaseModelClass;

        /// <summary>
        /// Saves an item in the repository.
        /// </summary>
        Task<int> Save<T>(T item) where T : BaseModelClass;

        /// <summary>
        /// Deletes an item in the repository.
        /// </summary>
        Task<int> Delete<T>(T item) where T : BaseModelClass;

        /// <summary>
        /// Delete a bunch of items in the repository.
        /// </summary>
        void DeleteAll<T>(IEnumerable<T> items) where T : BaseModelClass;
    }
}
