/*
 * Helpers shared by the tests: they make unique phone numbers, read one-time codes from the test
 * server's SMS log, sign in as a guest or as a fully verified user, and bind a service to a user's
 * session.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using Torvovo.DataModels;
using Torvovo.DataModels.Base;
using Torvovo.Services.Account;
using Torvovo.Services.Base;
using Xunit;

namespace Torvovo.Tests
{
    /// <summary>
    /// Signs in as the app does, and hands the session on to the services under test.
    /// </summary>
    internal static class Clients
    {
        /// <summary>
        /// One counter for every test, and Interlocked keeps the numbers unique when test classes
        /// run in parallel; the first number given is "0810000001".
        /// </summary>
        private static int _lastPhone = 10000000;

        internal static string NewPhoneNo() => "08" + Interlocked.Increment(ref _lastPhone);

        /// <summary>
        /// Takes the first run of six digits in the latest SMS to the number; when there is none,
        /// the match on "" gives an empty string.
        /// </summary>
        internal static string CodeSentTo(string phoneNo) => Regex.Match(TestEnvironment.Server.LastSmsTo(phoneNo) ?? "", @"\d{6}").Value;

        internal static UserInfoModel Guest()
        {
            var result = new AccountService().LoginGuest().Result;
            Assert.True(result.IsPass);
            return result.User;
        }

        internal static UserInfoModel Registered(string phoneNo, string password)
        {
            var accounts = new AccountService();
            var registered = accounts.Register(phoneNo, "ann@example.com", password, password).Result;
            // A new registration has to be waiting for verification before the sent code is used.
            Assert.True(registered.NotVerify);
            var verified = accounts.RegisterVerify(registered.User.UserId, CodeSentTo(phoneNo)).Result;
            Assert.True(verified.IsPass);
            return verified.User;
        }

        internal static T With<T>(this T service, UserInfoModel user, List<BaseApiResultModel> results = null) where T : IBaseService
        {
            // When a list is given, its Add method is passed on as the callback for results;
            // otherwise null is passed.
            service.SetDefaultValue(user.SessionId, "en", "install-1", results == null ? null : results.Add);
            return service;
        }
    }
}
