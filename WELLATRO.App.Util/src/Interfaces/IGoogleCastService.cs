/*
 * Discovery, connection and media loading for cast devices, with each asynchronous operation
 * reporting a GoogleCastState through its callback; synchronous members report connection status,
 * the connected device and the media being cast.
 */
using System;
using System.Collections.Generic;
using WELLATRO.App.Util.Models;

namespace WELLATRO.App.Util.Interfaces
{
    public interface IGoogleCastService
    {
        bool Connected { get; }
        bool HasChromeCast { get; }

        GoogleCastState GetCurrentState();
        ChromecastDevice GetConnectedDevice();
        ChromecastCustomData GetCurrentCastingMedia();

        void FindChromeCastDevices(Action<GoogleCastState, List<ChromecastDevice>> onComplete);
        /// <summary>
        /// Takes two identifiers for the device and hands back the resulting device alongside the
        /// state.
        /// </summary>
        void ConnectToDevice(string deviceId, string uniqueId, Action<GoogleCastState, ChromecastDevice> onComplete);
        void DisconnectDevice(Action<GoogleCastState> onComplete);
        void StopCasting(Action<GoogleCastState> onComplete);
        void LoadMedia(ChromecastCustomData media, Action<GoogleCastState> onComplete);
    }

    /// <summary>
    /// NoDevicesAvailable and HasDevicesAvailable describe discovery; the rest describe a
    /// connection or an error.
    /// </summary>
    public enum GoogleCastState
    {
        NoDevicesAvailable,
        Connected,
        Connecting,
        NotConnected,
        HasDevicesAvailable,
        Error
    }
}
