/*
 * Facebook login and logout; login reports the user, a string and a Success, Cancelled or Error
 * state through one callback.
 */
using System;
using WELLATRO.App.Util.Models;

namespace WELLATRO.App.Util.Interfaces
{
    public interface IFacebookManager
    {
        void Login(Action<FacebookUser, string, FacebookLoginState> onLoginComplete);
        void Logout();
    }

    public enum FacebookLoginState
    {
        Success,
        Cancelled,
        Error
    }
}
