namespace WELLATRO.App.Util.Consts
{
    /// <summary>
    /// Coupon targets; the value tells whether a code applies to a package or a single title.
    /// </summary>
    public class CouponType
    {
        public CouponType()
        {
        }

        /// <summary>
        /// สำหรับ package
        /// </summary>
        public static readonly string Package = "package";
        /// <summary>
        /// สำหรับ movie/series
        /// </summary>
        public static readonly string Title = "title";
    }
}
