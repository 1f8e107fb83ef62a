// Stand-in for the app's Android or iOS project at start: Forms.Init's platform services, the
// platform's IFileHelper, IUIViewHelper and IAppVersionAndBuild, and the app's colour resources.
// Phones don't run here; this does what the platform does at start, and no more.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Plugin.DeviceInfo;
using SQLite;
using Stubs.Packages;
using WELLATRO.App.Util.Consts;
using WELLATRO.App.Util.DataAccess;
using WELLATRO.App.Util.DataAccess.Models;
using WELLATRO.App.Util.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Stubs.Platform
{
    /// <summary>
    /// Runs the action at once on the calling thread, whereas the Android and iOS platform services
    /// post it to the UI thread's queue.
    /// </summary>
    public static class PlatformStandIn
    {
        private static readonly object StartLock = new object();
        private static bool _started;

        /// <summary>
        /// Safe to call more than once: only the first call sets things up.
        /// </summary>
        public static void Start()
        {
            lock (StartLock)
            {
                if (_started)
                    return;

                Device.PlatformServices = new PlatformServices();
                DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
                DependencyService.Register<IFileHelper, FileHelper>();
                DependencyService.Register<IUIViewHelper, UIViewHelper>();
                DependencyService.Register<IAppVersionAndBuild, AppVersionAndBuild>();

                var app = new Application();
                foreach (var name in new[] { "BlackColor", "BackgroundColor", "SecondaryBackgroundColor", "BackgroundGrayColor",
                    "MenuBackgroundColor", "MenuTextColor", "SubMenuTextColor", "WhiteColor", "PrimaryColor", "SecondaryColor",
                    "PopupBackgroundColor", "GrayTextColor", "DarkGrayTextColor", "DefaultLabelColor", "ErrorLabelColor",
                    "ErrorBackgroundColor", "SuccessLabelColor", "SuccessBackgroundColor", "EntryTextColor", "EntryBackgroundColor",
                    "EntryPlaceholderColor", "EntryErrorBackgroundColor", "FormLabelTextColor" })
                {
                    app.Resources[name] = Color.FromHex(ColourOf(name));
                }
                Application.Current = app;
                _started = true;
            }
        }

        private static string ColourOf(string name)
        {
            if (name.StartsWith("Error") || name == "EntryErrorBackgroundColor") return "#FFD6D6";
            if (name.StartsWith("Success")) return "#D6FFD6";
            if (name.Contains("Background") || name == "BlackColor") return "#141414";
            if (name.Contains("Gray")) return "#808080";
            if (name == "PrimaryColor") return "#E50914";
            return "#FFFFFF";
        }

        private class PlatformServices : IPlatformServices
        {
            /// <summary>
            /// Reports false on every thread, whereas the platforms report true off the UI thread.
            /// </summary>
            public bool IsInvokeRequired => false;
            public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;
            /// <summary>
            /// Reports "Linux", whereas the platforms report Device.Android or Device.iOS.
            /// </summary>
            public string RuntimePlatform => "Linux";

            public void BeginInvokeOnMainThread(Action action) => action();
            public Ticker CreateTicker() => throw new NotSupportedException("No animations without a screen.");
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            public string GetHash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input)));
            public string GetMD5Hash(string input) => GetHash(input);
            /// <summary>
            /// Gives 14 for every NamedSize and element type, whereas the platforms give a size
            /// that depends on the NamedSize asked for.
            /// </summary>
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
            public Color GetNamedColor(string name) => Color.Default;
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
            public void OpenUriAction(Uri uri) => throw new NotSupportedException();
            /// <summary>
            /// Throws, whereas the platforms call the callback on the UI thread at each interval
            /// until it returns false.
            /// </summary>
            public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
            public void QuitApplication() { }
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();
        }

        private class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        /// <summary>
        /// The database lies in the user's folder (TORVOVO_DATA_DIR moves it), and is made with the
        /// User table when it is not there yet, as the app ships it.
        /// </summary>
        private class FileHelper : IFileHelper
        {
            public string GetLocalDbPath()
            {
                var path = StandInFiles.PathOf(AppConsts.DbName);
                if (!File.Exists(path))
                {
                    using (var connection = new SQLiteConnection(path))
                        connection.CreateTable<User>();
                }
                return path;
            }
        }

        /// <summary>
        /// The session is the one of the signed-in user stored in the local database.
        /// </summary>
        private class UIViewHelper : IUIViewHelper
        {
            public string GetUserSessionId() => new DataContext().Repository<User>().FirstOrDefaultAsync().Result?.SessionId;
            public string GetDeviceId() => CrossDeviceInfo.Current.Id;
            public string GetUserAgent()
            {
                var app = new AppVersionAndBuild();
                return $"{RuntimeInformation.OSDescription} - torvovo_v{app.GetVersionNumber()}_b{app.GetBuildNumber()}";
            }
            public void UpdateNowPlayingInfo(string title, string imageUrl) { }
            public bool IsAirPlayConnected() => false;
        }

        private class AppVersionAndBuild : IAppVersionAndBuild
        {
            private static readonly Version Version = (Assembly.GetEntryAssembly() ?? typeof(PlatformStandIn).Assembly).GetName().Version;
            public string GetVersionNumber() => $"{Version.Major}.{Version.Minor}";
            public string GetBuildNumber() => Version.Build.ToString();
        }
    }
}
