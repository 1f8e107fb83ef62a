// The one short example: does the host's part (starts the platform stand-in; the server is the one
// that TORVOVO_API_URL names), then uses the libraries as the app would.
//   dotnet run --project example -- KEYWORD [PHONE PASSWORD]
using System;
using System.Linq;
using Microsoft.AppCenter;
using Stubs.Platform;
using Torvovo.Services.Account;
using Torvovo.Services.Home;
using Torvovo.Services.Title;
using WELLATRO.App.Util.DataAccess;
using WELLATRO.App.Util.DataAccess.Models;

namespace Torvovo.Example
{
    public static class Program
    {
        /// <summary>
        /// Returns 0 once the run finishes and 1 when sign-in fails. The phone login is used only
        /// when both a phone and a password follow the keyword, that is, with three or more
        /// arguments. With only a keyword, or a keyword and a phone, it signs in as a guest, and
        /// with no arguments the keyword is "lantern".
        /// </summary>
        public static int Main(string[] args)
        {
            PlatformStandIn.Start();
            var keyword = args.Length > 0 ? args[0] : "lantern";

            var accounts = new AccountService();
            // Each .Result and .Wait() in Main blocks until its task ends, so the requests run one
            // after another in the order written.
            var signIn = args.Length > 2 ? accounts.Login(args[1], args[2]).Result : accounts.LoginGuest().Result;
            if (signIn == null || !signIn.IsPass)
            {
                // A null answer has no ErrorMessage, so the text names the TORVOVO_API_URL
                // variable instead; if that variable is unset, the line ends at "no answer from ".
                Console.WriteLine($"Sign-in failed: {signIn?.ErrorMessage ?? "no answer from " + Environment.GetEnvironmentVariable("TORVOVO_API_URL")}");
                return 1;
            }
            var session = signIn.User.SessionId;
            Console.WriteLine($"Signed in as {signIn.User.FullName}, session {session}");

            var installId = AppCenter.GetInstallIdAsync().Result?.ToString();
            var home = new HomeService();
            var titles = new TitleService();
            // Both services get the same session, language and install id before their first
            // request. Only the home service gets a callback, which prints the type name and
            // UserFullName of each result passed to it; the title service gets null.
            home.SetDefaultValue(session, "en", installId, result => Console.WriteLine($"  ({result.GetType().Name} for {result.UserFullName})"));
            titles.SetDefaultValue(session, "en", installId, null);

            var page = home.GetHomePage().Result;
            Console.WriteLine("Home: " + string.Join(", ", page.MainSliders.Select(t => t.SliderTitle)));
            foreach (var category in page.OtherCategories)
                Console.WriteLine($"  {category.CategoryName}: {category.ItemCount} titles");

            var search = titles.GetSearchPage(keyword).Result;
            Console.WriteLine($"Search '{search.SearchKeyword}': {search.Titles.Count()} titles, {search.Actors.Count()} actors, {search.Directors.Count()} directors");
            foreach (var title in search.Titles)
                Console.WriteLine($"  {title.SliderId} {title.SliderTitle} ({title.SliderSubTitle}, {title.SliderDuration})");

            var found = search.Titles.FirstOrDefault();
            // Toggling is skipped when the search returns no titles, and IsAdded picks the
            // wording.
            if (found != null)
            {
                var toggled = titles.ToggleMyList(found.SliderId).Result;
                Console.WriteLine($"{found.SliderTitle} {(toggled.IsAdded ? "added to" : "removed from")} my list");
            }
            var myList = titles.GetMyListPage().Result;
            Console.WriteLine($"{myList.Title}: {string.Join(", ", myList.Titles.Select(t => t.SliderTitle))}");

            var dataContext = new DataContext();
            // The stored row for this user id is reused when one is found, otherwise a new User is
            // made; either way the fields below come from the sign-in answer before Save.
            var user = dataContext.Repository<User>().Where(u => u.UserId == signIn.User.UserId).FirstOrDefaultAsync().Result ?? new User();
            user.SessionId = session;
            user.UserId = signIn.User.UserId;
            user.FullName = signIn.User.FullName;
            user.Package = signIn.User.Package;
            user.Language = "en";
            user.SyncedOn = DateTime.Now;
            dataContext.Save(user).Wait();
            Console.WriteLine($"Saved user {user.Id} ({user.FullName}) in the local database");
            return 0;
        }
    }
}
