// Part of the API server stand-in: the api/Home paths and the cards that pages are made of.
using System;
using System.Collections.Generic;
using System.Linq;
using Torvovo.DataModels;
using Torvovo.DataModels.Home;

namespace Torvovo.ApiServer
{
    public partial class ApiServer
    {
        private void AddHomeRoutes()
        {
            Route("api/Home/GetHomePage", (call, account) => new HomePageResult
            {
                MainSliders = Titles(account, t => t.Slider),
                PopularItems = Titles(account, t => t.Popular),
                ContinueWatching = ContinueWatching(account),
                Recommended = Recommended(account),
                HighLight = Category("exclusive", "special", "Only on Torvovo", Titles(account, t => t.Exclusive)),
                OtherCategories = new[]
                {
                    Category("movies", "movie", "Movies", Titles(account, t => t.Type == "movie")),
                    Category("series", "series", "Series", Titles(account, t => t.Type == "series"))
                }
            });
            Route("api/Home/GetMainSliders", (call, account) => new GetMainSlidersResult { MainSliders = Titles(account, t => t.Slider) });
            Route("api/Home/GetContinueWatching", (call, account) => new GetCategoryResult { DataItem = ContinueWatching(account) });
            Route("api/Home/GetRecommendedList", (call, account) => new GetCategoryResult { DataItem = Recommended(account) });
            Route("api/Home/GetNewReleases", (call, account) => new GetNewReleasesResult
            {
                NewMovie = Category("newmovie", "movie", "New movies", Titles(account, t => t.New && t.Type == "movie")),
                NewEpisode = Category("newepisode", "series", "New episodes", _catalog.Titles
                    .SelectMany(t => t.AllEpisodes().Where(e => e.New).Select(e => EpisodeCard(t, e, account))).ToList())
            });
            Route("api/Home/GetExclusivePage", (call, account) => new ExclusivePageResult
            {
                Categories = new[] { "movie", "series" }.Select(type => Category("exclusive-" + type, type, "Only on Torvovo: " + type,
                    Titles(account, t => t.Exclusive && t.Type == type))).Where(c => c.ItemCount > 0).ToList()
            });

            Route("api/Home/GetUserNotificationsCount", (call, account) => new UserNotificationsCountResult
            {
                IsPass = true,
                UnreadCount = (_catalog.Notifications.Count - account.ReadNotifications).ToString()
            });
            Route("api/Home/GetUserNotificationsList", (call, account) =>
            {
                var messages = _catalog.Notifications.Select(n => new NotificationItemModel
                {
                    NotificateTitle = n.Title,
                    NotificateText = n.Text,
                    NotificateImage = n.Image,
                    NotificateLinkType = n.LinkType,
                    NotificateLinkTarget = n.LinkTarget,
                    NotificateDate = n.Date
                }).ToList();
                var result = new UserNotificationsListResult
                {
                    ReadMessages = messages.Take(account.ReadNotifications).ToList(),
                    NewMessages = messages.Skip(account.ReadNotifications).ToList()
                };
                account.ReadNotifications = messages.Count;
                return result;
            });
            Route("api/Home/GetUserProfilePage", (call, account) =>
            {
                var package = PackageOf(account);
                return new UserProfilePageResult
                {
                    IsPass = true,
                    UserId = account.NumericUserId,
                    FirstName = account.FirstName,
                    LastName = account.LastName,
                    Email = account.Email,
                    PhoneNo = account.PhoneNo,
                    ReceiveNewsletter = account.ReceiveNewsletter,
                    PaymentMethod = account.PaymentMethod,
                    CouponCode = account.CouponCode,
                    PackageName = package.Name,
                    PackageType = package.PackageId,
                    PackageRecurring = account.AutoRenew,
                    NextBillingDate = account.AutoRenew ? DateText(account.PackageExpiry) : null,
                    PackageDaysLeft = DaysLeft(account),
                    PackageExpiry = DateText(account.PackageExpiry),
                    PackageStatus = account.PackageStatus
                };
            });

            Route("api/Home/GetPlayerPage", (call, account) => PlayerPage(call.Plain("ContentHash"), account));
            Route("api/Home/Listener", (call, account) =>
            {
                var hash = call.Plain("ContentHash");
                if (_catalog.FindContent(hash).Title == null)
                    return new ListenerResult { ErrorMessage = "Unknown content." };
                account.Positions.RemoveAll(p => p.Hash == hash);
                account.Positions.Add((hash, call.Number("LastPosition") ?? call.Number("StartTime") ?? 0));
                return new ListenerResult();
            });
            Route("api/Home/ReportPlayerProblem", (call, account) =>
            {
                var hash = call.Plain("ContentHash");
                var problems = new[] { "VideoProblem", "SoundProblem", "SubtitlesProblem", "ConnectionProblem" }.Where(call.Flag).ToList();
                if (_catalog.FindContent(hash).Title == null || problems.Count == 0)
                    return new ReportPlayerProblemResult { ErrorMessage = "Please choose a problem with a known title." };
                Console.WriteLine($"[Report] {hash} at {call.Number("LastPosition")}: {string.Join(", ", problems)}");
                return new ReportPlayerProblemResult { IsPass = true, SuccessMessesge = "Thank you, the problem has been reported." };
            });
        }

        private PlayerPageResult PlayerPage(string hash, Account account)
        {
            var (title, episode) = _catalog.FindContent(hash);
            if (title == null)
                return new PlayerPageResult { ErrorMessage = "Unknown content." };
            var playing = episode?.Hash ?? title.Hash;
            var duration = episode?.Duration ?? title.Duration;
            var next = episode == null ? null : title.AllEpisodes().SkipWhile(e => e != episode).Skip(1).FirstOrDefault();
            return new PlayerPageResult
            {
                Id = title.Id,
                TitleName = episode == null ? title.Name : $"{title.Name} S{title.SeasonOf(episode).Number} E{episode.Number}: {episode.Name}",
                ContentHash = playing,
                VideoUrl = $"https://video.torvovo.example/{playing}/master.m3u8",
                LastPosition = Position(account, playing),
                MovieItem = new MovieAndSeriesExtendItemModel
                {
                    ThumbUrl = title.Image,
                    PosterUrl = title.Image,
                    LastPosition = Position(account, playing),
                    Duration = duration,
                    DurationText = DurationText(duration),
                    Description = title.Description,
                    NextEpName = next?.Name,
                    NextEpHash = next?.Hash,
                    NextEpThumb = next == null ? null : title.Image
                },
                Seasons = title.Seasons?.Select(s => new MenuSeasonItemModel
                {
                    Title = $"Season {s.Number}",
                    SeasonNumber = s.Number,
                    EpisodesNumber = $"{s.Episodes.Count} episodes",
                    IsCurrent = s.Episodes.Contains(episode),
                    Episodes = s.Episodes.Select(e => new MenuEpisodeItemModel
                    {
                        Title = e.Name,
                        EpisodeNumber = e.Number.ToString(),
                        IsCurrent = e == episode,
                        LastPosition = Position(account, e.Hash),
                        IsWatched = Percent(account, e.Hash, e.Duration) >= 90,
                        EpisodeContentHash = e.Hash
                    }).ToList()
                }).ToList(),
                Cuepoint = new CuepointItemModel { IntroStart = 0, IntroEnd = 60, CreditsStart = Math.Max(duration * 60 - 120, 0) },
                AspectRatio = 16.0 / 9.0,
                AudioList = new List<string> { "th", "en" }
            };
        }

        /// <summary>
        /// Titles with a reported position, the latest first; a series resumes at its episode.
        /// </summary>
        private CategoryItemModel ContinueWatching(Account account)
        {
            var cards = account.Positions.Select(p => p.Hash).Reverse().Select(hash =>
            {
                var (title, episode) = _catalog.FindContent(hash);
                return episode == null ? TitleCard(title, account) : EpisodeCard(title, episode, account);
            }).GroupBy(card => card.SliderId).Select(g => g.First()).ToList();
            return Category("resume", "resume", "Continue watching", cards);
        }

        private CategoryItemModel Recommended(Account account)
        {
            return Category("recommended", "home", "Recommended", Titles(account, t => t.Recommended));
        }

        private List<SliderContentItemModel> Titles(Account account, Func<TitleData, bool> filter)
        {
            return _catalog.Titles.Where(filter).Select(t => TitleCard(t, account)).ToList();
        }

        private SliderContentItemModel TitleCard(TitleData title, Account account)
        {
            return new SliderContentItemModel
            {
                SliderId = title.Id,
                SliderImage = title.Image,
                SliderThumbImage = title.Image,
                SliderPosterImage = title.Image,
                SliderContentHash = title.Hash,
                SliderTitle = title.Name,
                SliderSubTitle = title.Year,
                SliderDesc = title.Description,
                SliderDuration = DurationText(title.Duration),
                SliderPositionPercentage = Percent(account, title.Hash, title.Duration),
                ExclusiveTag = title.Exclusive ? "exclusive" : null,
                IsRecommended = title.Recommended,
                IsNewReleases = title.New,
                IsFavorite = account.MyList.Contains(title.Id),
                IsWatched = Percent(account, title.Hash, title.Duration) >= 90,
                CategoryType = title.Type
            };
        }

        private SliderContentItemModel EpisodeCard(TitleData title, EpisodeData episode, Account account)
        {
            var card = TitleCard(title, account);
            var season = title.SeasonOf(episode);
            card.SliderContentHash = episode.Hash;
            card.SliderSubTitle = $"S{season.Number} E{episode.Number}: {episode.Name}";
            card.SliderDuration = DurationText(episode.Duration);
            card.SliderPositionPercentage = Percent(account, episode.Hash, episode.Duration);
            card.IsWatched = card.SliderPositionPercentage >= 90;
            card.IsNewReleases = episode.New;
            card.ResumeSeason = season.Number;
            card.ResumeSeasonName = $"Season {season.Number}";
            card.ResumeEpisode = episode.Number;
            card.ResumeEpisodeName = episode.Name;
            return card;
        }

        private static CategoryItemModel Category(string id, string type, string name, IEnumerable<SliderContentItemModel> titles)
        {
            var list = titles.ToList();
            return new CategoryItemModel { CategoryId = id, CategoryType = type, DisplayType = "slider", CategoryName = name, ItemCount = list.Count, Titles = list };
        }

        private static int Position(Account account, string hash) => account.Positions.Find(p => p.Hash == hash).Seconds;

        private static int Percent(Account account, string hash, int minutes) => minutes <= 0 ? 0 : Math.Min(100, Position(account, hash) * 100 / (minutes * 60));

        private static string DurationText(int minutes) => minutes >= 60 ? $"{minutes / 60}h{minutes % 60}m" : $"{minutes}mins";
    }
}
