// Part of the API server stand-in: the api/Title and api/LiveTv paths.
using System;
using System.Collections.Generic;
using System.Linq;
using Torvovo.DataModels;
using Torvovo.DataModels.LiveTv;
using Torvovo.DataModels.Title;

namespace Torvovo.ApiServer
{
    public partial class ApiServer
    {
        private void AddTitleAndLiveTvRoutes()
        {
            Route("api/Title/GetDetailPage", (call, account) =>
            {
                var title = _catalog.TitleById(call.Number("Id") ?? 0);
                if (title == null)
                    return new DetailPageResult { ErrorMessage = "Unknown title." };
                List<PersonInfoItemModel> people(string role) => PeopleOf(title).Where(p => p.PersonRoleName == role).ToList();
                string names(List<PersonInfoItemModel> list) => string.Join(", ", list.Select(p => p.PersonName));
                var (actors, directors, writers, creators) = (people("actor"), people("director"), people("writer"), people("creator"));
                return new DetailPageResult
                {
                    TitleId = title.Id,
                    TitleName = title.Name,
                    CategoryType = title.Type,
                    CategoryTypeText = title.Type == "series" ? "Series" : "Movie",
                    Year = title.Year,
                    DurationText = DurationText(title.Duration),
                    Description = title.Description,
                    PosterImageUrl = title.Image,
                    BackgroundImageUrl = title.Image,
                    ContentHash = title.Hash,
                    IsFavorite = account.MyList.Contains(title.Id),
                    Actors = actors, ActorsText = names(actors),
                    Directors = directors, DirectorsText = names(directors),
                    Writers = writers, WritersText = names(writers),
                    Creators = creators, CreatorsText = names(creators),
                    RelatedTitles = Titles(account, t => t.Type == title.Type && t.Id != title.Id),
                    Seasons = title.Seasons?.Select(s => new SeriesSeasonItemModel
                    {
                        Title = $"Season {s.Number}",
                        ItemCount = s.Episodes.Count,
                        ItemCountText = $"{s.Episodes.Count} episodes",
                        Episodes = s.Episodes.Select(e => EpisodeCard(title, e, account)).ToList()
                    }).ToList()
                };
            });

            Route("api/Title/GetSearchPage", (call, account) =>
            {
                var keyword = call.Plain("Keyword")?.Trim();
                bool matches(string text) => !string.IsNullOrEmpty(keyword) && text.Contains(keyword, StringComparison.OrdinalIgnoreCase);
                var people = _catalog.People.Where(p => matches(p.PersonName)).Select(Person).ToList();
                return new SearchPageResult
                {
                    SearchKeyword = keyword,
                    Titles = Titles(account, t => matches(t.Name)),
                    Actors = people.Where(p => p.PersonRoleName == "actor").ToList(),
                    Directors = people.Where(p => p.PersonRoleName == "director").ToList()
                };
            });

            Route("api/Title/ToggleMyList", (call, account) =>
            {
                var title = _catalog.TitleById(call.Number("TitleId") ?? 0);
                if (title == null)
                    return new ToggleMyListResult { ErrorMessage = "Unknown title." };
                var removed = account.MyList.Remove(title.Id);
                if (!removed)
                    account.MyList.Add(title.Id);
                return new ToggleMyListResult { IsPass = true, IsAdded = !removed, IsRemoved = removed };
            });
            Route("api/Title/GetMyListPage", (call, account) => MyListPage(account));
            Route("api/Title/RemoveMyListItems", (call, account) =>
            {
                account.MyList.RemoveAll(Ids(call.Plain("RemoveItemIds")).Contains);
                return MyListPage(account);
            });

            Route("api/LiveTv/GetLiveTvPage", (call, account) => new LiveTvPageResult
            {
                TorvovoCategory = ChannelCategory("torvovo", "Torvovo channels", account, c => c.Own),
                PoppularCategory = ChannelCategory("popular", "Popular channels", account, c => c.Popular),
                Channels = Channels(account, c => true)
            });
            Route("api/LiveTv/GetLivePlayerPage", (call, account) =>
            {
                var channel = _catalog.Channels.FirstOrDefault(c => c.Hash == call.Plain("ContentHash"));
                if (channel == null)
                    return new LivePlayerPageResult { ErrorMessage = "Unknown channel." };
                return new LivePlayerPageResult
                {
                    Id = channel.Id,
                    TitleName = channel.Name,
                    ContentHash = channel.Hash,
                    VideoUrl = $"https://live.torvovo.example/{channel.Hash}/master.m3u8",
                    ChannelIcon = channel.Icon,
                    IsFavorite = account.Favorites.Contains(channel.Id)
                };
            });
            Route("api/LiveTv/ToggleFavorite", (call, account) =>
            {
                var channel = _catalog.Channels.FirstOrDefault(c => c.Id == call.Number("ChannelId"));
                if (channel == null)
                    return new ToggleFavoriteResult { ErrorMessage = "Unknown channel." };
                var removed = account.Favorites.Remove(channel.Id);
                if (!removed)
                    account.Favorites.Add(channel.Id);
                return new ToggleFavoriteResult { IsPass = true, IsAdded = !removed, IsRemoved = removed, IsFavorite = !removed };
            });
            Route("api/LiveTv/GetMyFavoriteTvPage", (call, account) => MyFavoriteTvPage(account));
            Route("api/LiveTv/RemoveFavoriteTvItems", (call, account) =>
            {
                account.Favorites.RemoveAll(Ids(call.Plain("RemoveItemIds")).Contains);
                return MyFavoriteTvPage(account);
            });
        }

        private MyListPageResult MyListPage(Account account)
        {
            return new MyListPageResult { Title = "My List", Titles = account.MyList.Select(id => TitleCard(_catalog.TitleById(id), account)).ToList() };
        }

        private MyFavoriteTvPageResult MyFavoriteTvPage(Account account)
        {
            return new MyFavoriteTvPageResult { MyFavorite = ChannelCategory("favorite", "My favourite channels", account, c => account.Favorites.Contains(c.Id)) };
        }

        private CategoryItemModel ChannelCategory(string id, string name, Account account, Func<ChannelData, bool> filter)
        {
            var channels = Channels(account, filter);
            return new CategoryItemModel { CategoryId = id, CategoryType = "livetv", DisplayType = "channel", CategoryName = name, ItemCount = channels.Count, Channels = channels };
        }

        private List<LiveTvSliderContentItemModel> Channels(Account account, Func<ChannelData, bool> filter)
        {
            return _catalog.Channels.Where(filter).Select(c => new LiveTvSliderContentItemModel
            {
                SliderId = c.Id,
                SliderTitle = c.Name,
                SliderImage = c.Icon,
                SliderLogo = c.Icon,
                SliderContentHash = c.Hash,
                CategoryType = "livetv",
                IsFavorite = account.Favorites.Contains(c.Id),
                IsAllowed = true
            }).ToList();
        }

        private IEnumerable<PersonInfoItemModel> PeopleOf(TitleData title)
        {
            return title.People.Select(id => Person(_catalog.People.First(p => p.PersonId == id)));
        }

        private static PersonInfoItemModel Person(Person person)
        {
            return new PersonInfoItemModel { PersonId = person.PersonId, PersonName = person.PersonName, PersonRoleName = person.Role };
        }

        /// <summary>
        /// Ids come as one string, separated by commas (spaces or semicolons are taken too).
        /// </summary>
        private static List<int> Ids(string ids)
        {
            return (ids ?? string.Empty).Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(id => int.TryParse(id, out var value) ? value : 0).ToList();
        }
    }
}
