/*
 * Two-letter ISO 639-1 codes for the two supported languages, Thai and English.
 */
namespace WELLATRO.App.Util.Consts
{
    public static class Language
    {
        public static readonly string Thai = "th";
        public static readonly string English = "en"; 
    }
}
