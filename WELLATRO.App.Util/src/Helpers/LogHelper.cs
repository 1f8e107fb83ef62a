/*
 * Reports events to App Center Analytics and exceptions to App Center Crashes, tagging each with
 * the session id, device id and user agent from the platform's IUIViewHelper service.
 */
using System;
using System.Collections.Generic;
using WELLATRO.App.Util.Interfaces;
using Xamarin.Forms;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;

namespace WELLATRO.App.Util.Helpers
{
    public static class LogHelper
    {
        /// <summary>
        /// Being async void, it cannot be awaited; the event name joins the arguments, so ("Login",
        /// "Submit", "ok") becomes "Login-Submit : ok".
        /// </summary>
        public static async void SendToAnalytics(string moduleName, string functionName, string message)
        {
            var sessionId = DependencyService.Get<IUIViewHelper>().GetUserSessionId();
            var deviceId = DependencyService.Get<IUIViewHelper>().GetDeviceId();
            var userAgent = DependencyService.Get<IUIViewHelper>().GetUserAgent();

            var properties = new Dictionary<string, string>
            {
                { "sessionId", sessionId},
                { "deviceId", deviceId},
                { "userAgent", userAgent}
            };
            // If the install id cannot be read, the error goes to the console and the event is
            // still sent without it.
            try
            {
                properties.Add("InstallId", (await AppCenter.GetInstallIdAsync())?.ToString());                
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            Analytics.TrackEvent($"{moduleName}-{functionName} : {message}", properties);            
        }

        public static void LogInfo(string moduleName, string functionName, string message)
        {
        }

        public static void LogDebug(string moduleName, string functionName, string message)
        {
        }

        public static void Error(string moduleName, string functionName, Exception ex)
        {
            var sessionId = DependencyService.Get<IUIViewHelper>().GetUserSessionId();
            var deviceId = DependencyService.Get<IUIViewHelper>().GetDeviceId();
            var userAgent = DependencyService.Get<IUIViewHelper>().GetUserAgent();

            var properties = new Dictionary<string, string>
            {
                { "sessionId", sessionId},
                { "deviceId", deviceId},
                { "userAgent", userAgent}
            };

            // Carries the same three properties as SendToAnalytics but no install id.
            Crashes.TrackError(ex, properties);            
        }        
    }
}
