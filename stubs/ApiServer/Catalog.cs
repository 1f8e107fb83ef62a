// Part of the API server stand-in: the catalogue that it reads from data.json beside it, and the
// state it keeps for each account in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Torvovo.ApiServer
{
    public class Catalog
    {
        public List<Person> People { get; set; }
        public List<TitleData> Titles { get; set; }
        public List<ChannelData> Channels { get; set; }
        public List<PackageData> Packages { get; set; }
        public List<CouponData> Coupons { get; set; }
        public List<NotificationData> Notifications { get; set; }

        public static Catalog Load(string path)
        {
            return JsonConvert.DeserializeObject<Catalog>(File.ReadAllText(path));
        }

        public TitleData TitleById(int id) => Titles.FirstOrDefault(t => t.Id == id);

        /// <summary>
        /// A content hash names a movie, a series (its first episode) or one episode.
        /// </summary>
        public (TitleData Title, EpisodeData Episode) FindContent(string hash)
        {
            foreach (var title in Titles)
            {
                if (title.Hash == hash)
                    return (title, title.Seasons?.First().Episodes.First());
                var episode = title.AllEpisodes().FirstOrDefault(e => e.Hash == hash);
                if (episode != null)
                    return (title, episode);
            }
            return (null, null);
        }
    }

    public class Person
    {
        public int PersonId { get; set; }
        public string PersonName { get; set; }
        public string Role { get; set; }
    }

    public class TitleData
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Year { get; set; }
        public int Duration { get; set; }
        public string Hash { get; set; }
        public string Description { get; set; }
        public string Image { get; set; }
        public bool Slider { get; set; }
        public bool Popular { get; set; }
        public bool Recommended { get; set; }
        public bool Exclusive { get; set; }
        public bool New { get; set; }
        public List<int> People { get; set; }
        public List<SeasonData> Seasons { get; set; }

        public IEnumerable<EpisodeData> AllEpisodes() => Seasons?.SelectMany(s => s.Episodes) ?? Enumerable.Empty<EpisodeData>();

        public SeasonData SeasonOf(EpisodeData episode) => Seasons?.First(s => s.Episodes.Contains(episode));
    }

    public class SeasonData
    {
        public int Number { get; set; }
        public List<EpisodeData> Episodes { get; set; }
    }

    public class EpisodeData
    {
        public int Number { get; set; }
        public string Name { get; set; }
        public string Hash { get; set; }
        public int Duration { get; set; }
        public bool New { get; set; }
    }

    public class ChannelData
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Hash { get; set; }
        public string Icon { get; set; }
        public bool Own { get; set; }
        public bool Popular { get; set; }
    }

    public class PackageData
    {
        public string PackageId { get; set; }
        public string Name { get; set; }
        public string Desc { get; set; }
        public string Price { get; set; }
        public string Unit { get; set; }
        public int Days { get; set; }
        public string InAppId { get; set; }
        public bool Recommended { get; set; }
        public bool IsAis { get; set; }
    }

    public class CouponData
    {
        public string Code { get; set; }
        public string Type { get; set; }
        public string PackageId { get; set; }
        public int? TitleId { get; set; }
        public int Days { get; set; }
    }

    public class NotificationData
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public string Image { get; set; }
        public string LinkType { get; set; }
        public string LinkTarget { get; set; }
        public string Date { get; set; }
    }

    /// <summary>
    /// A registered account, or a guest's (no phone, no Facebook id), with what it has done.
    /// </summary>
    public class Account
    {
        public string UserId { get; set; }
        public string PhoneNo { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string FacebookId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public bool Verified { get; set; }
        public bool ReceiveNewsletter { get; set; }
        public string Otp { get; set; }
        public string ResetCode { get; set; }
        public string AisOtp { get; set; }

        public string PackageId { get; set; } = "free";
        public DateTime? PackageExpiry { get; set; }
        public bool AutoRenew { get; set; }
        public string PackageStatus { get; set; } = "active";
        public string PaymentMethod { get; set; }
        public string CouponCode { get; set; }

        public List<int> MyList { get; } = new List<int>();
        public List<int> Favorites { get; } = new List<int>();
        /// <summary>
        /// Reported positions in seconds, one per content hash, the latest report last.
        /// </summary>
        public List<(string Hash, int Seconds)> Positions { get; } = new List<(string Hash, int Seconds)>();
        public int ReadNotifications { get; set; }

        public int? NumericUserId => int.TryParse(UserId, out var id) ? id : (int?)null;

        public bool IsGuest => PhoneNo == null && FacebookId == null;
        public string FullName => IsGuest ? "Guest" : $"{FirstName} {LastName}".Trim();
    }
}
