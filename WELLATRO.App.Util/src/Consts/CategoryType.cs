/*
 * String keys for content categories, including a resume category alongside home, live TV, movie,
 * series and special.
 */
namespace WELLATRO.App.Util.Consts
{
    public class CategoryType
    {
        /// <summary>
        /// Instances carry no state, because every member of this class is static.
        /// </summary>
        public CategoryType()
        {
        }

        public static readonly string Home = "home";
        public static readonly string LiveTv = "livetv";
        public static readonly string Movie = "movie";
        public static readonly string Series = "series";
        public static readonly string Special = "special";
        public static readonly string Resume = "resume";
    }
}
