/*
 * Tests the home, title and live TV services against the catalogue that the test server holds,
 * each service signed in as a new guest through Clients.With. The expected names, ids and hashes
 * are those of the server's data, so changing that data means changing these values. Some steps
 * depend on the order of calls: fetching the notification list marks its messages read, and the
 * positions reported through Listener appear later in continue watching and on the player page.
 */
using System.Linq;
using Torvovo.Services.Home;
using Torvovo.Services.LiveTv;
using Torvovo.Services.Title;
using Xunit;

namespace Torvovo.Tests
{
    public class CatalogueTests
    {
        [Fact]
        public void Home_and_discovery_pages_return_their_categories_and_items()
        {
            var home = new HomeService().With(Clients.Guest());

            var page = home.GetHomePage().Result;
            Assert.Equal(new[] { "River of Lanterns", "Night Market", "The Lantern Keepers" }, page.MainSliders.Select(t => t.SliderTitle));
            Assert.Equal(new[] { "Movies", "Series" }, page.OtherCategories.Select(c => c.CategoryName));
            Assert.Equal(3, page.OtherCategories.First().ItemCount);
            // A new guest has watched nothing, so continue watching starts empty.
            Assert.Equal(0, page.ContinueWatching.ItemCount);

            // The slider endpoint has to return the home page's sliders, in the same order.
            Assert.Equal(page.MainSliders.Select(t => t.SliderId), home.GetMainSliders().Result.MainSliders.Select(t => t.SliderId));
            Assert.Equal(new[] { 101, 103 }, home.GetRecommendedList().Result.DataItem.Titles.Select(t => t.SliderId));
            Assert.Equal("resume", home.GetContinueWatching().Result.DataItem.CategoryType);
            var releases = home.GetNewReleases().Result;
            Assert.Equal("Night Market", Assert.Single(releases.NewMovie.Titles).SliderTitle);
            Assert.Equal("s201e201", Assert.Single(releases.NewEpisode.Titles).SliderContentHash);
            Assert.Equal(new[] { 101, 201 }, home.GetExclusivePage().Result.Categories.SelectMany(c => c.Titles).Select(t => t.SliderId));
        }

        [Fact]
        public void Notification_count_and_lists_agree()
        {
            var home = new HomeService().With(Clients.Guest());

            Assert.Equal("2", home.GetUserNotificationsCount().Result.UnreadCount);
            var first = home.GetUserNotificationsList().Result;
            Assert.Equal(2, first.NewMessages.Count);
            Assert.Empty(first.ReadMessages);

            // The earlier list fetch marked the messages read: the count, which is a string, falls
            // from "2" to "0", and the same messages come back under ReadMessages in the same
            // order.
            Assert.Equal("0", home.GetUserNotificationsCount().Result.UnreadCount);
            var second = home.GetUserNotificationsList().Result;
            Assert.Empty(second.NewMessages);
            Assert.Equal(first.NewMessages.Select(m => m.NotificateTitle), second.ReadMessages.Select(m => m.NotificateTitle));
        }

        [Fact]
        public void Player_page_reported_position_and_problem_report()
        {
            var home = new HomeService().With(Clients.Guest());

            var player = home.GetPlayerPage("s201e101").Result;
            Assert.Equal(201, player.Id);
            Assert.Equal("s201e102", player.MovieItem.NextEpHash);
            Assert.True(player.Seasons[0].Episodes[0].IsCurrent);
            // An unknown hash gives a result that carries ErrorMessage rather than an exception.
            Assert.Equal("Unknown content.", home.GetPlayerPage("nope").Result.ErrorMessage);

            // The third argument is the position that GetPlayerPage later returns as LastPosition,
            // as the check on 600 below shows.
            home.Listener("m103", 0, 300).Wait();
            home.Listener("s201e101", 0, 600).Wait();

            Assert.Equal(600, home.GetPlayerPage("s201e101").Result.LastPosition);
            var resume = home.GetContinueWatching().Result.DataItem.Titles.ToList();
            // The item reported last comes first: series 201 is ahead of movie 103.
            Assert.Equal(new[] { 201, 103 }, resume.Select(t => t.SliderId));
            Assert.Equal(1, resume[0].ResumeEpisode);
            // These percentages follow from the positions reported above and the lengths the
            // server holds for those two items.
            Assert.Equal(20, resume[0].SliderPositionPercentage);
            Assert.Equal(11, resume[1].SliderPositionPercentage);

            // A report with one problem flag set passes, and the same report with all four flags
            // false is refused.
            Assert.True(home.ReportPlayerProblem("m103", 300, false, true, false, false).Result.IsPass);
            Assert.False(home.ReportPlayerProblem("m103", 300, false, false, false, false).Result.IsPass);
        }

        [Fact]
        public void Title_detail_and_search_by_keyword()
        {
            var titles = new TitleService().With(Clients.Guest());

            var detail = titles.GetDetailPage(101).Result;
            Assert.Equal("River of Lanterns", detail.TitleName);
            Assert.Equal("Somchai Rattana, Mali Srisuk", detail.ActorsText);
            Assert.Equal("Anan Wongsa", Assert.Single(detail.Directors).PersonName);
            Assert.Equal(2, titles.GetDetailPage(201).Result.Seasons.Count);

            // The search ignores case: "LANTERN", "harper" and "anan" each find mixed-case names.
            var search = titles.GetSearchPage("LANTERN").Result;
            Assert.Equal(new[] { 101, 201 }, search.Titles.Select(t => t.SliderId));
            Assert.Equal("Tom Harper", Assert.Single(titles.GetSearchPage("harper").Result.Actors).PersonName);
            Assert.Equal("Anan Wongsa", Assert.Single(titles.GetSearchPage("anan").Result.Directors).PersonName);

            var nothing = titles.GetSearchPage("zebra").Result;
            // A search that finds nothing still echoes its keyword and gives empty lists, not null
            // ones.
            Assert.Equal("zebra", nothing.SearchKeyword);
            Assert.Empty(nothing.Titles);
            Assert.Empty(nothing.Actors);
        }

        [Fact]
        public void My_list_toggles_shows_and_removes_several_at_once()
        {
            var titles = new TitleService().With(Clients.Guest());

            var added = titles.ToggleMyList(101).Result;
            Assert.True(added.IsAdded);
            Assert.Equal(101, Assert.Single(titles.GetMyListPage().Result.Titles).SliderId);
            // A second toggle of the same id removes the title again.
            Assert.True(titles.ToggleMyList(101).Result.IsRemoved);
            Assert.Empty(titles.GetMyListPage().Result.Titles);

            titles.ToggleMyList(101).Wait();
            titles.ToggleMyList(102).Wait();
            titles.ToggleMyList(201).Wait();
            // Ids to remove are passed as one comma-separated string, and the result is the list
            // that remains.
            Assert.Equal(102, Assert.Single(titles.RemoveMyListItems("101,201").Result.Titles).SliderId);
            // An id that is not in the catalogue is refused.
            Assert.False(titles.ToggleMyList(999).Result.IsPass);
        }

        [Fact]
        public void Live_tv_channels_and_the_player_page_of_a_channel()
        {
            var liveTv = new LiveTvService().With(Clients.Guest());

            var page = liveTv.GetLiveTvPage().Result;
            Assert.Equal(3, page.Channels.Count);
            // TorvovoCategory holds two of the three channels.
            Assert.Equal(new[] { "Torvovo One", "Torvovo Kids" }, page.TorvovoCategory.Channels.Select(c => c.SliderTitle));

            var player = liveTv.GetLivePlayerPage(page.Channels[2].SliderContentHash).Result;
            Assert.Equal("News 24", player.TitleName);
            Assert.Contains("c3", player.VideoUrl);
        }

        [Fact]
        public void Favourite_channels_toggle_show_and_remove_several_at_once()
        {
            var liveTv = new LiveTvService().With(Clients.Guest());

            Assert.True(liveTv.ToggleFavorite(3).Result.IsFavorite);
            // The test takes "c3" as the content hash of channel 3, and the favourite set through
            // the toggle shows on its player page.
            Assert.True(liveTv.GetLivePlayerPage("c3").Result.IsFavorite);
            Assert.Equal(3, Assert.Single(liveTv.GetMyFavoriteTvPage().Result.MyFavorite.Channels).SliderId);
            Assert.True(liveTv.ToggleFavorite(3).Result.IsRemoved);

            liveTv.ToggleFavorite(1).Wait();
            liveTv.ToggleFavorite(2).Wait();
            liveTv.ToggleFavorite(3).Wait();
            // The comma-separated form works the same way for channels as for titles.
            Assert.Equal(2, Assert.Single(liveTv.RemoveMyChannelListItems("1,3").Result.MyFavorite.Channels).SliderId);
        }
    }
}
