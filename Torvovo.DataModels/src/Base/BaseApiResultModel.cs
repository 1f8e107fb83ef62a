/*
 * Gives each subclass a status code, session and user context, message texts and logout flags.
 * Because the class is abstract, these values only exist on derived results. Each string starts
 * null and each bool starts false.
 */
using System;

namespace Torvovo.DataModels.Base
{
    public abstract class BaseApiResultModel
    {
        #region Properties

        // ResultCode
        public ResultCodes ResultCode { get; set; }

        /// <summary>
        /// Nested in the base, so outside code names it BaseApiResultModel.ResultCodes. Values run
        /// 0, 1, 2 and then jump to 99. Since 0 is Registered, a ResultCode that is never set reads
        /// as Registered.
        /// </summary>
        public enum ResultCodes
        {
            Registered = 0,
            NonExisting,
            NotRegistered,
            Error = 99
        }

        // Session
        public string SessionId { get; set; }

        // CurrentUser Info
        public string CurrentLanguage { get; set; }
        public string CurrentPhoneNo { get; set; }
        public string CurrentUserAgent { get; set; }
        public string CurrentUserIPAddress { get; set; }

        public string UserFullName { get; set; }
        public string UserFirstName { get; set; }
        public string UserPackage { get; set; }
        public bool IsAuthenticated { get; set; }

        // Messages
        public string SuccessMessesge { get; set; }
        public string ErrorMessage { get; set; }
        public string WarningMessage { get; set; }
        public string Message { get; set; }

        // Exception
        public bool IsForceLogout { get; set; }
        public bool IsSessionTimeOut { get; set; }

        #endregion
    }
}
