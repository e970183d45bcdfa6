namespace Common.Services
{
    /// <summary>
    /// Tells whether the user's survey answer says they convert multiple files; the calling
    /// program hands it in.
    /// </summary>
    public interface IFileCountSurveyDetector
    {
        bool IsMultipleFilesSurveyDetect();
    }
}
