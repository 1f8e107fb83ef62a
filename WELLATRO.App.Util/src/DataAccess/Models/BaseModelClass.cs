/*
 * Empty abstract base that DataContext's generic constraints require of every stored model.
 */
using SQLite;

namespace WELLATRO.App.Util.DataAccess.Models
{
    public abstract class BaseModelClass
    {    
        protected BaseModelClass()
        {                    
        }
    }
}
