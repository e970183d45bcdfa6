/*
 * Maps each AppType value to a fixed identifier string, with one mapping for the update request id
 * and one for a registry path. Both switch over the same constants and differ only for Foundling.
 * Any unlisted value, such as an integer cast to AppType, yields an empty string.
 */
namespace ElnoRia
{
    public static class AppTypeExtension
    {
        const string VIDEO_DOWNLOADER = "DravotoVideoDownloader";
        const string VIDEO_CONVERTER = "DravotoVideoConverter";
        const string AUDIO_CONVERTER = "DravotoAudioConverter";
        const string MUSIC_BOX = "DravotoMusicBox";
        const string YOUTUBE_MP3 = "DravotoYoutubeMp3Converter";
        const string VIDEO_CONV_BIZ = "DravotoVideoConverterBusiness";
        const string YTB_MP3_BOOM = "DravotoYouTubeToMP3Boom";
        const string FOUNDLING = "DravotoDownloader";


        /// <summary>
        /// Gives the id sent to the update server, which AppUpdater places after "id=" in the
        /// request URL, so Foundling sends "DravotoDownloader".
        /// </summary>
        public static string GetString(this AppType appType)
        {
            switch (appType)
            {
                case AppType.VideoDownloader:
                    return VIDEO_DOWNLOADER;
                case AppType.VideoConverter:
                    return VIDEO_CONVERTER;
                case AppType.AudioConverter:
                    return AUDIO_CONVERTER;
                case AppType.MusicBox:
                    return MUSIC_BOX;
                case AppType.YoutubeMp3Converter:
                    return YOUTUBE_MP3;
                case AppType.VideoConverterBusiness:
                    return VIDEO_CONV_BIZ;
                case AppType.YoutubeToMp3Boom:
                    return YTB_MP3_BOOM;
                case AppType.Foundling:
                    return FOUNDLING;
                default:
                    return string.Empty;
            }
        }
        

        /// <summary>
        /// Uses the same mapping as GetString except for Foundling, so Foundling and VideoConverter
        /// resolve to one shared path string.
        /// </summary>
        public static string GetRegistryPath(this AppType appType)
        {
            switch (appType)
            {
                case AppType.VideoDownloader:
                    return VIDEO_DOWNLOADER;
                case AppType.VideoConverter:
                    return VIDEO_CONVERTER;
                case AppType.AudioConverter:
                    return AUDIO_CONVERTER;
                case AppType.MusicBox:
                    return MUSIC_BOX;
                case AppType.YoutubeMp3Converter:
                    return YOUTUBE_MP3;
                case AppType.VideoConverterBusiness:
                    return VIDEO_CONV_BIZ;
                case AppType.YoutubeToMp3Boom:
                    return YTB_MP3_BOOM;
                case AppType.Foundling:
                    // Foundling resolves to the video converter's name here, unlike in GetString.
                    return VIDEO_CONVERTER;

                default:
                    return string.Empty;
            }
        }
    }
}
