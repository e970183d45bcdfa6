/*
 * Runs AppUpdater.CheckForUpdate against UpdateServer, which serves the manifest files written to
 * a temporary folder and logs each request URL to a StringWriter. xUnit builds a new instance for
 * each test, so every test gets its own folder, port and server. Dispose stops the server and
 * deletes the folder. UpdateRequestStringBase is static and shared, so these tests rely on the
 * assembly-wide setting that turns off parallel runs.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using ElnoRia;
using Stubs;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// CheckForUpdate against the update server stand-in, started in-process on a free port.
    /// </summary>
    public class AppUpdaterTests : IDisposable
    {
        private readonly DirectoryInfo _manifests = Directory.CreateTempSubdirectory();
        private readonly StringWriter _log = new StringWriter();
        private readonly UpdateServer _server;

        public AppUpdaterTests()
        {
            // Binding to port 0 lets the operating system choose a free port; the port is read and
            // the probe stopped, so HttpListener can then listen on it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string prefix = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            _server = new UpdateServer(prefix, _manifests.FullName, _log);
            _server.Start();
            // The '?' makes the parameters AppUpdater appends into a query string, from which the
            // server reads id; the tests find '?id=...&hl=...&v=...' in the log.
            AppUpdater.UpdateRequestStringBase = prefix + "?";
        }

        public void Dispose()
        {
            _server.Dispose();
            _manifests.Delete(true);
        }

        private void ServeManifest(string id, string manifest)
        {
            File.WriteAllText(Path.Combine(_manifests.FullName, id + ".xml"), manifest);
        }

        /// <summary>
        /// Builds a manifest that AppUpdater accepts; only AppVersion changes between tests.
        /// </summary>
        private static string UpdateInfoXml(string version)
        {
            return "<UpdateInfo><AppVersion>" + version + "</AppVersion>"
                + "<DownloadURL>https://downloads.example/setup.exe</DownloadURL>"
                + "<ReleaseDate>12/01/2026</ReleaseDate>"
                + "<ChangelogURL>https://downloads.example/changelog.html</ChangelogURL></UpdateInfo>";
        }

        [Fact]
        public void GreaterServerVersionIsNewVersion_AndRequestCarriesIdLanguageAndVersion()
        {
            ServeManifest("DravotoDownloader", UpdateInfoXml("2.1.0.0"));

            UpdateStatus status = AppUpdater.CheckForUpdate(AppType.Foundling, new Version(2, 0, 5, 0), new CultureInfo("ja-JP"));

            Assert.Equal(UpdateStatus.NewVersion, status);
            Assert.Equal("2.1.0.0", AppUpdater.UpdateInformation.AppVersion);
            Assert.Equal("https://downloads.example/setup.exe", AppUpdater.UpdateInformation.DownloadURL);
            Assert.Contains("?id=DravotoDownloader&hl=jp&v=2.0.5.0", _log.ToString());
        }

        [Fact]
        public void EqualServerVersionIsUpToDate()
        {
            ServeManifest("DravotoVideoConverter", UpdateInfoXml("2.1.0.0"));

            UpdateStatus status = AppUpdater.CheckForUpdate(AppType.VideoConverter, new Version(2, 1, 0, 0), new CultureInfo("en-US"));

            Assert.Equal(UpdateStatus.UpToDate, status);
            Assert.Contains("?id=DravotoVideoConverter&hl=en&v=2.1.0.0", _log.ToString());
        }

        [Fact]
        public void MissingOrForeignManifestFails()
        {
            // No file exists yet, so the server answers 404; a manifest with a different root
            // element also gives Failed. Both cases leave UpdateInformation as the shared Empty
            // instance.
            Assert.Equal(UpdateStatus.Failed, AppUpdater.CheckForUpdate(AppType.MusicBox, new Version(1, 0), CultureInfo.InvariantCulture));
            Assert.Same(UpdateInfo.Empty, AppUpdater.UpdateInformation);

            ServeManifest("DravotoMusicBox", "<Manifest><Version>9.0</Version></Manifest>");
            Assert.Equal(UpdateStatus.Failed, AppUpdater.CheckForUpdate(AppType.MusicBox, new Version(1, 0), CultureInfo.InvariantCulture));
            Assert.Same(UpdateInfo.Empty, AppUpdater.UpdateInformation);
        }
    }
}
