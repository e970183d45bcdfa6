/*
 * Checks a remote server for a newer release of one application. CheckForUpdate builds a query
 * URL, GetManifest downloads the reply without caching, ParseManifest deserializes it as
 * UpdateInfo XML, and its version is compared with the running one. Any download or parse failure
 * becomes the shared UpdateInfo.Empty instance, which CheckForUpdate reports as Failed. The last
 * result stays in the static UpdateInformation property.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Cache;
using System.Xml.Serialization;

namespace ElnoRia
{
    public static class AppUpdater
    {
        public static string UpdateRequestStringBase { get; set; } = @"https://updates.example?";

        /// <summary>
        /// Example: VideoConverter, version 1.2.3 and a Japanese culture give the base followed by
        /// "id=DravotoVideoConverter&amp;hl=jp&amp;v=1.2.3".
        /// </summary>
        private static string MakeUpdateInfoUrl(AppType applicationType, Version version, CultureInfo culture)
        {
            string app = applicationType.GetString();
            string lang = culture.TwoLetterISOLanguageName;
            // Japanese is sent as "jp" instead of its ISO code "ja", and other languages pass
            // through unchanged.
            if (lang == "ja")
                lang = "jp";

            return UpdateRequestStringBase +
                "id=" + app +
                "&hl=" + lang +
                "&v=" + version;
        }

        public static UpdateInfo UpdateInformation { get; private set; }

        public static UpdateStatus CheckForUpdate(AppType applicationType, Version currentVersion, CultureInfo culture)
        {
            string infoUrl = MakeUpdateInfoUrl(applicationType, currentVersion, culture);
            UpdateInformation = GetUpdateInfo(infoUrl);
            // Only the Empty singleton counts as failure, because UpdateInfo does not override
            // equality. A parsed manifest that merely holds "0.0.0" still goes on to the
            // comparison.
            if (UpdateInformation == UpdateInfo.Empty)
                return UpdateStatus.Failed;

            // compare to current application version
            Version serverVersion = new Version(UpdateInformation.AppVersion);
            // Version compares component by component, so server 1.3.0 against current 1.2.9 gives
            // NewVersion, and an equal version gives UpToDate.
            if (serverVersion > currentVersion)
                return UpdateStatus.NewVersion;
            else
                return UpdateStatus.UpToDate;
        }

        private static UpdateInfo GetUpdateInfo(string updateInfoUrl)
        {
            string manifest;

            if (GetManifest(updateInfoUrl, out manifest) == OperationResult.Failed)
                return UpdateInfo.Empty;

            return ParseManifest(manifest);
        }

        private static UpdateInfo ParseManifest(string manifest)
        {
            try
            {
                StringReader sr = new StringReader(manifest);
                XmlSerializer xs = new XmlSerializer(typeof (UpdateInfo));
                return (UpdateInfo) xs.Deserialize(sr);
            }
            catch (Exception)
            {
                return UpdateInfo.Empty;
            }
        }

        private static OperationResult GetManifest(string url, out string manifest)
        {
            WebRequest req = WebRequest.Create(url);
            // NoCacheNoStore makes every check reach the server rather than reuse a stored
            // response.
            req.CachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);

            try
            {
                using WebResponse response = req.GetResponse();
                if (response != null)
                {
                    Stream responseStream = response.GetResponseStream();
                    if (responseStream == null)
                        throw new WebException("Responce stream is null");
                    using StreamReader sr = new StreamReader(responseStream);
                    // Trimming keeps whitespace before an XML declaration from making
                    // deserialization fail.
                    manifest = sr.ReadToEnd().Trim();
                }
                else
                    throw new WebException("Responce is null");
            }
            catch (Exception ex)
            {
                (ex as WebException)?.Response?.Dispose();
                manifest = string.Empty;
                return OperationResult.Failed;
            }
            return OperationResult.Success;
        }
    }
}
