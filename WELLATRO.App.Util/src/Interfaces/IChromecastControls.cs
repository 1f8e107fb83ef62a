/*
 * Controls for media on a connected cast device: read mute, volume, position, duration, state and
 * track lists, and change playback, volume, position and tracks.
 */
using System;
using System.Collections.Generic;
using WELLATRO.App.Util.Models;

namespace WELLATRO.App.Util.Interfaces
{
    public interface IChromecastControls
    {
        bool IsMuted { get; }
        int CurrentVolume { get; }
        double CurrentStreamPosition { get; }
        double CurrentStreamDuration { get; }
        CastMediaPlayerState CurrentPlayerState { get; }

        List<TrackItemModel> CurrentAudioTracks { get; }
        List<TrackItemModel> CurrentSubtitles { get; }

        void PlayAndPause();
        /// <summary>
        /// Mute, volume and seek report completion through a bool callback; play/pause and track
        /// changes return nothing.
        /// </summary>
        void ToggleMute(Action<bool> onComplete);
        void SetVolume(int volume, Action<bool> onComplete);
        void Seek(long newPosition, Action<bool> onComplete);
        void SetAudioTrack(int trackId);
        void SetSubtitle(int trackId);
    }
}
