/*
 * Tests the local SQLite store through DataContext, the log output of LogHelper, and Settings.
 * EmptyDatabase deletes every stored user so that each test starts with none, and the logging test
 * calls it again at its end so the user it saved is gone.
 */
using System;
using WELLATRO.App.Util.DataAccess;
using WELLATRO.App.Util.DataAccess.Models;
using WELLATRO.App.Util.Helpers;
using Xunit;

namespace Torvovo.Tests
{
    public class LocalDeviceTests
    {
        private static DataContext EmptyDatabase()
        {
            var dataContext = new DataContext();
            // Deletes the rows but keeps the table, so the saves that follow have somewhere to
            // write.
            dataContext.DeleteAll(dataContext.Repository<User>().ToListAsync().Result);
            return dataContext;
        }

        [Fact]
        public void Signed_in_user_is_saved_updated_read_queried_and_deleted()
        {
            var dataContext = EmptyDatabase();
            var user = new User { SessionId = "s-1", UserId = "1001", FullName = "Ann Lee", Language = "en", SyncedOn = new DateTime(2026, 1, 2) };

            // Save returns the number of rows written. The first save gives the user an Id, so the
            // second save updates that row, and only one row for "1001" is found later.
            Assert.Equal(1, dataContext.Save(user).Result);
            Assert.NotEqual(0, user.Id);
            user.Package = "premium";
            Assert.Equal(1, dataContext.Save(user).Result);
            dataContext.Save(new User { SessionId = "s-2", UserId = "1002" }).Wait();

            var stored = dataContext.Repository<User>().Where(u => u.UserId == "1001").ToListAsync().Result;
            Assert.Equal("premium", Assert.Single(stored).Package);
            // The DateTime has to come back with the value it was saved with.
            Assert.Equal(new DateTime(2026, 1, 2), stored[0].SyncedOn);
            // A raw SQL query with a "?" parameter has to give the same rows as the repository.
            Assert.Equal("1002", Assert.Single(dataContext.Query<User>("select * from User where SessionId = ?", "s-2")).UserId);

            Assert.Equal(1, dataContext.Delete(user).Result);
            Assert.Equal(1, dataContext.Repository<User>().CountAsync().Result);
            dataContext.DeleteAll(dataContext.Repository<User>().ToListAsync().Result);
            Assert.Equal(0, dataContext.Repository<User>().CountAsync().Result);
        }

        [Fact]
        public void Events_and_errors_go_out_with_session_device_and_user_agent()
        {
            var dataContext = EmptyDatabase();
            // Both log lines take their sessionId from the stored user, so the user is saved
            // before logging.
            dataContext.Save(new User { SessionId = "log-session", UserId = "1001" }).Wait();

            var output = TestEnvironment.CaptureConsole(() =>
            {
                LogHelper.SendToAnalytics("Home", "Open", "viewed");
                LogHelper.Error("Home", "Load", new InvalidOperationException("no page"));
            });

            // The analytics line comes first and the crash line second, in the order of the calls.
            var lines = output.Split(Environment.NewLine);
            Assert.StartsWith("[Analytics] Home-Open : viewed {sessionId=log-session, deviceId=", lines[0]);
            Assert.Contains("userAgent=", lines[0]);
            // Analytics lines carry InstallId as a 36-character GUID, and crash lines must not
            // carry it.
            Assert.Matches("InstallId=[0-9a-f-]{36}", lines[0]);
            Assert.StartsWith("[Crashes] InvalidOperationException: no page {sessionId=log-session, deviceId=", lines[1]);
            Assert.Contains("torvovo_v", lines[1]);
            Assert.DoesNotContain("InstallId", lines[1]);
            EmptyDatabase();
        }

        [Fact]
        public void General_settings_are_empty_until_set_then_read_back()
        {
            // This expects that nothing earlier in the run has set GeneralSettings.
            Assert.Equal(string.Empty, Settings.GeneralSettings);
            Settings.GeneralSettings = "dark-mode";
            Assert.Equal("dark-mode", Settings.GeneralSettings);
        }
    }
}
