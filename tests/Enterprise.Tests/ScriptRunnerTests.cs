/*
 * Runs small scripts through ScriptRunner and checks how the host and the script exchange data.
 * inputParams carries the video URL and the available domain into the script. console.log
 * arguments reach LogMessageReceived joined by a space, and hostEventSender.Send raises
 * EventReceived. The promise's value becomes the result, and a thrown error becomes
 * ScriptRunnerException with the error's message.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Xunit;
using YoutubeVideoInfoExtractor;

namespace Enterprise.Tests
{
    public class ScriptRunnerTests
    {
        [Fact]
        public async Task PromiseResultIsReturned_AndLogLinesAndEventsReachTheHost()
        {
            var runner = new ScriptRunner();
            var log = new List<string>();
            var events = new List<string>();
            runner.LogMessageReceived += message => log.Add(message);
            runner.EventReceived += (eventName, jsonData) => events.Add(eventName + " " + jsonData);

            // The script is an async function that is called at once, so its promise is awaited
            // and the resolved value is returned.
            string result = await runner.SetupAndRun(
                "https://video.example/watch?v=42",
                "(async () => { console.log('start', inputParams.videoUrl); hostEventSender.Send('found', '{\"id\":42}'); return inputParams.availableDomain; })()",
                "video.example");

            Assert.Equal("video.example", result);
            Assert.Equal(new[] { "start https://video.example/watch?v=42" }, log);
            Assert.Equal(new[] { "found {\"id\":42}" }, events);
        }

        [Fact]
        public async Task ThrowingScriptGivesScriptRunnerException()
        {
            var exception = await Assert.ThrowsAsync<ScriptRunnerException>(
                () => new ScriptRunner().SetupAndRun("https://video.example/watch?v=42", "throw new Error('no formats')", null));

            Assert.Contains("no formats", exception.Message);
        }
    }
}
