/*
 * Holds one release's details as strings so XmlSerializer can fill them from an update manifest,
 * plus a shared blank instance that marks a failed check.
 */
using System;
using System.Globalization;

namespace ElnoRia
{
    public class UpdateInfoInitializationException : Exception
    {
        public UpdateInfoInitializationException(string message)
            : base(message)
        { }
    }


    public class UpdateInfo
    {
        /// <summary>
        /// Every failure returns this one object, and its properties have public setters, so
        /// changing them alters what all later failures return.
        /// </summary>
        private static readonly UpdateInfo empty = new UpdateInfo();

        public static UpdateInfo Empty { get { return empty; } }

        /// <summary>
        /// The date is stored as a short date string in the current culture, so its format depends
        /// on the culture active when this runs.
        /// </summary>
        public UpdateInfo(Version version, string url, string historyURL, DateTime releaseDate)
        {
            this.AppVersion = version.ToString();
            this.ChangelogURL = historyURL;
            this.ReleaseDate = releaseDate.ToShortDateString();
            this.DownloadURL = url;
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor, and its defaults remain for any
        /// field a manifest omits.
        /// </summary>
        public UpdateInfo()
        {
            this.AppVersion = "0.0.0";
            this.DownloadURL = string.Empty;
            this.ChangelogURL = string.Empty;

            try
            {
                this.ReleaseDate = DateTime.MinValue.ToShortDateString();
            }
            catch (TypeInitializationException ex)
            {
                // Rethrows with the current calendar added, because formatting DateTime.MinValue
                // depends on that calendar.
                throw new UpdateInfoInitializationException(
                    String.Format("{0} Current calendar: {1}.",
                                  ex.Message, CultureInfo.CurrentCulture.Calendar));
            }
        }

        /// <summary>
        /// Full application version. Example: 1.3.271.0
        /// </summary>
        public string AppVersion { get; set; }

        /// <summary>
        /// Url for download update
        /// </summary>
        public string DownloadURL { get; set; }

        public string ReleaseDate { get; set; }
        public string ChangelogURL { get; set; }
    }
}
