/*
 * Keeps per-instance client state, namely session id, language, install id and a completion
 * callback, which SetDefaultValue sets and CreateParameter copies into each request object.
 * Derived services first call CreateParameter, then fill their own fields, then call the PostAsync
 * wrapper. The wrapper sends a user-agent string built from device info and the app version
 * service, passes results to the callback, and turns exceptions into a logged default result.
 * Because the state lives on the instance, each service object needs its own SetDefaultValue call.
 */
using Torvovo.DataModels.Base;
using Plugin.DeviceInfo;
using System;
using System.Threading.Tasks;
using WELLATRO.App.Util;
using WELLATRO.App.Util.Helpers;
using WELLATRO.App.Util.Interfaces;
using Xamarin.Forms;

namespace Torvovo.Services.Base
{
    /// <summary>
    /// Every feature service interface extends this, so any service can be given session defaults
    /// the same way.
    /// </summary>
    public interface IBaseService
    {
        string CurrentClientSessionId();

        void SetDefaultValue(string sessionId, string lang, string appCenterInstallId, Action<BaseApiResultModel> onPostAsyncComplete);
    }

    /// <summary>
    /// Every request goes to the host that TORVOVO_API_URL names, else the live host, and each call
    /// stamps the session, language and install id set through SetDefaultValue.
    /// </summary>
    public abstract class BaseService : BaseApiRequest
    {
        /// <summary>
        /// Null until SetDefaultValue supplies one; PostAsync invokes it with ?. so a null value
        /// means no notification.
        /// </summary>
        private Action<BaseApiResultModel> _onPostAsyncComplete;

        private const string ModuleName = "BaseService";

        /// <summary>
        /// The environment variable is read at construction, so changing it later affects only
        /// services created afterwards.
        /// </summary>
        protected BaseService()
            : base(Environment.GetEnvironmentVariable("TORVOVO_API_URL") ?? "https://appservices-live.videoapp.example/")
        {
        }

        /// <summary>
        /// These start as empty strings so that CreateParameter never copies null session, language
        /// or install values.
        /// </summary>
        private string _userSessionId = string.Empty;
        private string _userLanguage = string.Empty;
        private string _appCenterInstallId = string.Empty;

        /// <summary>
        /// The new() constraint lets the method build any parameter subclass. The user agent may be
        /// null if GetUserAgent fails, and the device id is read afresh on every call.
        /// </summary>
        protected T CreateParameter<T>()
            where T : BaseApiParameters, new()
        {
            var t = new T();
            t.UserAgent = GetUserAgent();
            t.SessionId = CurrentClientSessionId();
            t.DeviceId = CrossDeviceInfo.Current.Id;
            t.Language = CurrentUserLanguage();
            t.AppCenterInstallId = _appCenterInstallId;

            return t;
        }

        public string CurrentClientSessionId()
        {
            return _userSessionId;
        }

        public string CurrentUserLanguage()
        {
            return _userLanguage;
        }

        /// <summary>
        /// Overwrites all four values at once; passing a null callback turns notifications off.
        /// </summary>
        public void SetDefaultValue(string sessionId, string lang, string appCenterInstallId, Action<BaseApiResultModel> onPostAsyncComplete)
        {
            this._userSessionId = sessionId;
            this._userLanguage = lang;
            this._appCenterInstallId = appCenterInstallId;
            _onPostAsyncComplete = onPostAsyncComplete;
        }

        /// <summary>
        /// This hides the inherited two-argument PostAsync rather than overriding it. Only calls
        /// bound to BaseService or a derived type get the user agent, the callback and the
        /// exception handling.
        /// </summary>
        public async new Task<TResultData> PostAsync<TResultData, TParameter>(string url, TParameter parameters)
        {
            try
            {
                TResultData result = await base.PostAsync<TResultData, TParameter>(url, parameters, GetUserAgent());
                // A null result fails the pattern match, so the callback fires only for non-null
                // results of the base result type.
                if (result is BaseApiResultModel baseApiResult)
                {
                    _onPostAsyncComplete?.Invoke(baseApiResult);
                }

                return result;
            }
            catch (Exception ex)
            {
                // The exception is logged and then dropped, so callers receive
                // default(TResultData), which is null for reference types, and must check for it.
                LogHelper.Error(ModuleName, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }

            return default(TResultData);
        }

        /// <summary>
        /// Produces a string like "Android 9 - Maker Phone (Model) - torvovo_v1.2_b34"; it returns
        /// null if device info or the IAppVersionAndBuild service fails.
        /// </summary>
        private static string GetUserAgent()
        {
            try
            {
                CrossDeviceInfo crossDeviceInfo = CrossDeviceInfo.Current;
                var platform = crossDeviceInfo.Platform;
                var osversion = crossDeviceInfo.VersionNumber;
                var manufacturer = crossDeviceInfo.Manufacturer;
                var name = crossDeviceInfo.DeviceName;
                var model = crossDeviceInfo.Model;

                var appVersion = DependencyService.Get<IAppVersionAndBuild>().GetVersionNumber();
                var appBuild = DependencyService.Get<IAppVersionAndBuild>().GetBuildNumber();

                return $"{platform} {osversion} - {manufacturer} {name} ({model}) - torvovo_v{appVersion}_b{appBuild}";
            }
            catch (Exception ex)
            {
                LogHelper.Error(ModuleName, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }

            return null;
        }

        /// <summary>
        /// Adds no fields of its own, so requests built from it carry only the common values that
        /// CreateParameter sets.
        /// </summary>
        public class BasicApiParameters : BaseApiParameters
        {

        }
    }
}
