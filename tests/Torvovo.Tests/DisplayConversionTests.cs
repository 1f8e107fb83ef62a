/*
 * Fixes the display helpers to exact outputs: image URLs without a scheme, duration texts,
 * fallbacks for empty strings, and continue watching tile heights with and without a width.
 */
using System;
using System.Collections.Generic;
using WELLATRO.App.Util.Helpers;
using Xunit;

namespace Torvovo.Tests
{
    public class DisplayConversionTests
    {
        [Fact]
        public void Texts_uris_and_sizes_are_as_their_comments_give()
        {
            Assert.Equal("https://cdn.example/a.jpg", "//cdn.example/a.jpg".ToImageUrl());
            Assert.Equal(new Uri("https://cdn.example/a.jpg"), "//cdn.example/a.jpg".ToImageUri());
            Assert.Equal(new[] { 1, 2 }, new List<int> { 1, 2 }.ToObservableCollection());
            // 135 minutes becomes "2h15m", joined to the year with " - ".
            Assert.Equal("2019 - 2h15m", ConvertDataHelper.YearAndDurationText("2019", 135));
            // With no width given, the height is 109.6875 plus 35.
            Assert.Equal(109.6875 + 35, UIHelpers.GetContinueWatchingItemHeight(true, null));
        }

        [Fact]
        public void Durations_under_an_hour_and_missing_parts()
        {
            Assert.Equal("45mins", ConvertDataHelper.DurationText(45));
            // Exactly 60 minutes already switches to the hours form, and the minutes are not
            // padded.
            Assert.Equal("1h0m", ConvertDataHelper.DurationText(60));
            Assert.Equal("0mins", ConvertDataHelper.DurationText(null));
            // A null year leaves nothing before the separator.
            Assert.Equal(" - 1h30m", ConvertDataHelper.YearAndDurationText(null, 90));
            Assert.Equal("second", ConvertDataHelper.StringNotNull("", "second"));
            Assert.Equal("first", ConvertDataHelper.StringNotNull("first", "second"));
            Assert.Throws<UriFormatException>(() => "not a path".ToImageUri());
        }

        [Fact]
        public void Continue_watching_tiles_fall_back_to_the_device_width()
        {
            // A width of 0 gives the same result as having no width, and the false flag adds 50
            // where true adds 35.
            Assert.Equal(135 + 50, UIHelpers.GetContinueWatchingItemHeight(false, 0));
            Assert.Equal(180 + 35, UIHelpers.GetContinueWatchingItemHeight(true, 320));
            Assert.Equal(135, UIHelpers.GetContinueWatchingImageHeight(false, -1));
        }
    }
}
