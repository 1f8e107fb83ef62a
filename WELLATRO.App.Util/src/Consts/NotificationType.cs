/*
 * String tags naming what a notification points to, such as a title, genre, person, web link or
 * live TV.
 */
namespace WELLATRO.App.Util.Consts
{
    public class NotificationType
    {
        public NotificationType()
        {
        }

        /// <summary>
        /// Movie, Series and LiveTv use the same strings as the matching CategoryType fields.
        /// </summary>
        public static readonly string Movie = "movie";
        public static readonly string Series = "series";
        public static readonly string CategoryMovie = "genre_series"; //หากดู movie แต่มาเรียกใช้ category series
        public static readonly string CategorySeries = "genre_movie"; //หากดู series แต่มาเรียกใช้ category movie
        public static readonly string Person = "person";
        public static readonly string UrlLink = "url";
        public static readonly string LiveTv = "livetv";
    }
}
