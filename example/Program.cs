using System;
using System.Globalization;
using System.IO;
using ElnoRia;
using YoutubeVideoInfoExtractor;

namespace Example
{
    /// <summary>
    /// Shows each part as a calling program uses it; the first argument names the command.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            switch (args.Length > 0 ? args[0] : string.Empty)
            {
                case "update":
                    return Update(args);
                case "script":
                    return Script(args);
                case "cipher":
                    return EncryptAndDecrypt(args);
            }
            Console.Error.WriteLine("Commands:");
            Console.Error.WriteLine("  update <server base address> <AppType> <installed version> <culture>");
            Console.Error.WriteLine("  script <file.js> <video url> [output folder]");
            Console.Error.WriteLine("  cipher <password> <text>");
            return 1;
        }

        private static int Update(string[] args)
        {
            AppUpdater.UpdateRequestStingBase = args[1];
            AppType appType = (AppType)Enum.Parse(typeof(AppType), args[2]);
            UpdateStatus status = AppUpdater.CheckForUpdate(appType, new Version(args[3]), new CultureInfo(args[4]));
            UpdateInfo info = AppUpdater.UpdateInformation;
            Console.WriteLine("Status: " + status);
            Console.WriteLine("AppVersion: " + info.AppVersion);
            Console.WriteLine("DownloadURL: " + info.DownloadURL);
            Console.WriteLine("ReleaseDate: " + info.ReleaseDate);
            Console.WriteLine("ChangelogURL: " + info.ChangelogURL);
            Console.WriteLine("Registry path: " + appType.GetRegistryPath());
            return 0;
        }

        private static int Script(string[] args)
        {
            var runner = new ScriptRunner(outputDirectoryPath: args.Length > 3 ? args[3] : "");
            runner.LogMessageReceived += message => Console.WriteLine("log: " + message);
            runner.EventReceived += (eventName, jsonData) => Console.WriteLine("event: " + eventName + " " + jsonData);
            try
            {
                string result = runner.SetupAndRun(args[2], File.ReadAllText(args[1]), null).GetAwaiter().GetResult();
                Console.WriteLine("result: " + result);
                return 0;
            }
            catch (ScriptRunnerException ex)
            {
                Console.WriteLine(ex.Message);
                return 1;
            }
        }

        private static int EncryptAndDecrypt(string[] args)
        {
            var cipher = new Cipher(args[1]);
            string encrypted = cipher.Encrypt(args[2]);
            Console.WriteLine("Encrypted: " + encrypted);
            Console.WriteLine("Decrypted: " + cipher.Decrypt(encrypted));
            return 0;
        }
    }
}
