// A sample extractor script for the example's script command.
(async () => {
    console.log("extracting", inputParams.videoUrl);
    hostEventSender.Send("videoId", JSON.stringify({ id: inputParams.videoUrl.match(/v=([\w-]+)/)[1] }));
    return "done: " + inputParams.availableDomain;
})()
