/*
 * A console driver for the components. Main matches the first argument to a handler, and each
 * handler parses the remaining arguments, calls one component, prints what it returns and gives an
 * exit code. The features command must set the static Configuration toggles and the SplitTests
 * registry before it builds the provider and calls Provide, because the providers read that shared
 * state. The texts command prints the public properties of each text provider through reflection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Common.Services;
using ElnoRia;
using Monetization.Payments;
using Monetization.Services.TextProviders.AdditionalItems;
using Monetization.Services.TextProviders.PackFeatures;
using Monetization.Services.TextProviders.PackForms;
using Monetization.Services.TextProviders.ShoppingCart;
using SplitTesting;
using SplitTesting.Tests;
using Toggling;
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
            // With no arguments the switch sees an empty string, which matches no case, so the
            // usage text is printed.
            switch (args.Length > 0 ? args[0] : string.Empty)
            {
                case "update":
                    return Update(args);
                case "script":
                    return Script(args);
                case "cipher":
                    return EncryptAndDecrypt(args);
                case "features":
                    return Features(args);
                case "texts":
                    return Texts();
            }
            // Reached only when no command matched; the usage goes to standard error and the exit
            // code is 1.
            Console.Error.WriteLine("Commands:");
            Console.Error.WriteLine("  update <server base address> <AppType> <installed version> <culture>");
            Console.Error.WriteLine("  script <file.js> <video url> [output folder]");
            Console.Error.WriteLine("  cipher <password> <text>");
            Console.Error.WriteLine("  features <OfferType> <OfferwallTunnel> [download] [foundling] [holiday] [multiple-files] [all-features]");
            Console.Error.WriteLine("  texts");
            return 1;
        }

        private static int Update(string[] args)
        {
            // CheckForUpdate reads this static setting, so it is assigned first; the tests pass
            // the server address followed by '?'.
            AppUpdater.UpdateRequestStringBase = args[1];
            // Enum.Parse is case-sensitive here and throws ArgumentException for a name that is
            // not an AppType member.
            AppType appType = (AppType)Enum.Parse(typeof(AppType), args[2]);
            UpdateStatus status = AppUpdater.CheckForUpdate(appType, new Version(args[3]), new CultureInfo(args[4]));
            // The details are read from the static UpdateInformation after the check; the tests
            // show it is UpdateInfo.Empty when the check fails.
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
            // An empty path is passed when no output folder is given.
            var runner = new ScriptRunner(outputDirectoryPath: args.Length > 3 ? args[3] : "");
            runner.LogMessageReceived += message => Console.WriteLine("log: " + message);
            runner.EventReceived += (eventName, jsonData) => Console.WriteLine("event: " + eventName + " " + jsonData);
            try
            {
                // The arguments go in the order video URL, script source, then null for the value
                // the tests read back in the script as inputParams.availableDomain. Main is
                // synchronous, so the task is waited on with GetAwaiter().GetResult().
                string result = runner.SetupAndRun(args[2], File.ReadAllText(args[1]), null).GetAwaiter().GetResult();
                Console.WriteLine("result: " + result);
                return 0;
            }
            catch (ScriptRunnerException ex)
            {
                // Only ScriptRunnerException becomes exit code 1; the tests show that an error
                // thrown by the script arrives as this type, carrying the script's message.
                Console.WriteLine(ex.Message);
                return 1;
            }
        }

        private static int EncryptAndDecrypt(string[] args)
        {
            // Encrypting and then decrypting with one Cipher shows the round trip in a single run.
            var cipher = new Cipher(args[1]);
            string encrypted = cipher.Encrypt(args[2]);
            Console.WriteLine("Encrypted: " + encrypted);
            Console.WriteLine("Decrypted: " + cipher.Decrypt(encrypted));
            return 0;
        }

        private static int Features(string[] args)
        {
            // These names are checked before the Enum.Parse calls below, so an unknown name prints
            // a message instead of throwing; IsDefined matches member names case-sensitively.
            if (args.Length < 3 || !Enum.IsDefined(typeof(OfferType), args[1]) || !Enum.IsDefined(typeof(OfferwallTunnel), args[2]))
            {
                Console.Error.WriteLine("Unknown OfferType or OfferwallTunnel: " + string.Join(" ", args.Skip(1).Take(2)));
                return 1;
            }
            // Any words after the tunnel are optional flags: their order does not matter and
            // unknown words are ignored.
            var words = new HashSet<string>(args.Skip(3));
            // Each toggle is set on every run, to false when its word is absent, so no toggle
            // keeps a value from an earlier call within the same process.
            Configuration.Set<DownloadEnabledBuildConfigToggle>(words.Contains("download"));
            Configuration.Set<FoundlingBuildConfigToggle>(words.Contains("foundling"));
            Configuration.Set<HolidayOffersModeConfigToggle>(words.Contains("holiday"));
            // The test is rolled with Enabled before it is added, because AddedAndRolledWith
            // checks the CurrentGroup of the registered instance; without this word no test is
            // added, and SplitTests.Get returns a new, unrolled one.
            if (words.Contains("all-features"))
            {
                var trialWithAllFeatures = new TrialWithAllFeaturesSplitTest();
                trialWithAllFeatures.Init(TrialWithAllFeaturesSplitTest.Groups.Enabled);
                SplitTests.Add(trialWithAllFeatures);
            }
            // The foundling toggle picks the provider, and only OfferFeatureProvider receives the
            // survey answer, so the word multiple-files has no effect when foundling is set.
            IOfferFeatureProvider provider = Configuration.IsEnabled<FoundlingBuildConfigToggle>()
                ? new FoundlingOfferFeatureProvider()
                : (IOfferFeatureProvider)new OfferFeatureProvider(new SurveyAnswer(words.Contains("multiple-files")));

            // Per the tests, this is true when either the holiday toggle or the foundling toggle
            // is set.
            Console.WriteLine("Improved offers: " + ImprovedOffers.IsEnabled);
            // Highlighted features are printed with a leading asterisk; for example, 'features
            // Trial Mp3Converter foundling' marks the first three of eight features, as the tests
            // show.
            foreach (PackFeature feature in provider.Provide((OfferType)Enum.Parse(typeof(OfferType), args[1]), (OfferwallTunnel)Enum.Parse(typeof(OfferwallTunnel), args[2])))
            {
                Console.WriteLine((feature.IsHighlighted ? "* " : "  ") + feature.FeatureText);
            }
            return 0;
        }

        private static int Texts()
        {
            var shoppingCart = new ShoppingCartTextProviderFactory();
            // Both shopping cart providers come from one factory instance; the other providers are
            // created directly.
            object[] textProviders =
            {
                new PremiumPackFormsTextProvider(),
                new InfinitePackFormsTextProvider(),
                shoppingCart.OneWeekTrial,
                shoppingCart.AllFeatures,
                new TechnicalSupportTextProvider(),
                new DownloadInsuranceServiceTextProvider(),
                new ProgramActivationKeyTextProvider(),
            };
            foreach (object textProvider in textProviders)
            {
                Console.WriteLine(textProvider.GetType().Name + ":");
                // GetProperties with no flags lists every public property, inherited ones
                // included, so a new text property is printed without any change here.
                foreach (PropertyInfo text in textProvider.GetType().GetProperties())
                {
                    // Concatenating a null value yields an empty string, so an unset text prints
                    // as a blank.
                    Console.WriteLine("  " + text.Name + ": " + text.GetValue(textProvider));
                }
            }
            return 0;
        }

        /// <summary>
        /// The survey answer that the calling program hands to OfferFeatureProvider.
        /// </summary>
        private class SurveyAnswer : IFileCountSurveyDetector
        {
            private readonly bool _multipleFiles;

            public SurveyAnswer(bool multipleFiles)
            {
                _multipleFiles = multipleFiles;
            }

            public bool IsMultipleFilesSurveyDetect()
            {
                return _multipleFiles;
            }
        }
    }
}
