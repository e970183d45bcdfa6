/*
 * Lists the applications the updater can identify by name and registry path.
 */
namespace ElnoRia
{
    public enum AppType
    {
        VideoDownloader,
        VideoConverter,
        AudioConverter,
        MusicBox,
        YoutubeMp3Converter,
        VideoConverterBusiness,
        YoutubeToMp3Boom,
        Foundling
    }
}
