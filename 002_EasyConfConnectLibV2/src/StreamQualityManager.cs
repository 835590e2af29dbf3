using System;
using EasyConfConnectLibV2.Net.Models.Api;
using GlobalSharedDataLib.GalmeTo.Extensions;
using GlobalSharedDataLib.GalmeTo.Models.Enums;

namespace EasyConfConnectLibV2
{
    /// <summary>
    /// The stream qualities this client prefers to send, kept within the server's maximum.
    /// </summary>
    public class StreamQualityManager
    {
        private const int Framerate = 25;
        private const int ScreenShareFramerate = 10;

        public StreamQuality PreferredStreamQuality { get; private set; } = For(EasyConfConnectSupportedResolutions._1280x720, Framerate);
        public StreamQuality PreferredStreamQualityScreenShare { get; private set; } = For(EasyConfConnectSupportedResolutions._1920x1080, ScreenShareFramerate);

        public event Action<StreamQuality> OnStreamQualityChanged;
        public event Action<StreamQuality> OnStreamQualityScreenShareChanged;

        public StreamQualityManager(EasyConfConnectLib owner)
        {
        }

        /// <summary>
        /// Lowers each preference that is above the given resolution to it.
        /// </summary>
        public void SetMaxQuality(EasyConfConnectSupportedResolutions maximum)
        {
            StreamQuality max = For(maximum, Framerate);
            if (PreferredStreamQuality > max)
            {
                PreferredStreamQuality = max;
                OnStreamQualityChanged?.Invoke(max);
            }
            StreamQuality maxScreenShare = For(maximum, ScreenShareFramerate);
            if (PreferredStreamQualityScreenShare > maxScreenShare)
            {
                PreferredStreamQualityScreenShare = maxScreenShare;
                OnStreamQualityScreenShareChanged?.Invoke(maxScreenShare);
            }
        }

        /// <summary>
        /// The bit rate, in kbit/s, grows with the pixels per second.
        /// </summary>
        private static StreamQuality For(EasyConfConnectSupportedResolutions resolution, int framerate)
        {
            int width = resolution.Width();
            int height = resolution.Height();
            return new StreamQuality(width, height, framerate, width * height / 1000 * framerate / 20);
        }
    }
}
