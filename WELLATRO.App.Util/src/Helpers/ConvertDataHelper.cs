/*
 * Small conversion helpers that turn protocol-relative image paths into HTTPS URLs, sequences into
 * observable collections and minute counts into display text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace WELLATRO.App.Util.Helpers
{
    public static class ConvertDataHelper
    {
        public static Uri ToImageUri(this string path)
        {
            return new Uri(ToImageUrl(path));
        }
        public static string ToImageUrl(this string path)
        {
            return "https:" + path;
        }
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> datas)
        {
            return new ObservableCollection<T>(datas);
        }
        public static string StringNotNull(string string1, string string2)
        {
            return !string.IsNullOrEmpty(string1) ? string1 : string2;
        }

        /// <summary>
        /// A null year with duration 90 gives " - 1h30m"; a null duration adds nothing, but 0 still
        /// appends " - 0mins".
        /// </summary>
        public static string YearAndDurationText(string year, int? duration)
        {
            var result = string.Empty;
            if (!string.IsNullOrEmpty(year))
            {
                result = year;
            }
            var durationText = duration.HasValue ? DurationText(duration) : string.Empty;
            if (!string.IsNullOrEmpty(durationText))
            {
                result += " - " + durationText;
            }
            return result;
        }
        public static string DurationText(int? duration)
        {
            // 125 gives minutes 5 and hour 2, so "2h5m"; 45 gives "45mins"; null counts as 0 and
            // gives "0mins".
            var minutes = (duration ?? 0) % 60;
            var hour = ((duration ?? 0) - minutes) / 60;
            return hour > 0 ? $"{hour}h{minutes}m" : $"{minutes}mins";
        }
    }
}
