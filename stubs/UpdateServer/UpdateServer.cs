// Stand-in for the product's update server, which no machine here reaches.
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace Stubs
{
    /// <summary>
    /// Answers each GET with the manifest &lt;id&gt;.xml from the manifest folder, or 404 where
    /// there is none, and writes each request's URL to the log.
    /// </summary>
    public class UpdateServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _manifestDirectory;
        private readonly TextWriter _log;

        public UpdateServer(string prefix, string manifestDirectory, TextWriter log)
        {
            _listener.Prefixes.Add(prefix);
            _manifestDirectory = manifestDirectory;
            _log = log;
        }

        public void Start()
        {
            _listener.Start();
            Task.Run(Serve);
        }

        private async Task Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    // The listener was closed.
                    return;
                }
                Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            _log.WriteLine(context.Request.Url);
            string path = Path.Combine(_manifestDirectory, context.Request.QueryString["id"] + ".xml");
            HttpListenerResponse response = context.Response;
            if (File.Exists(path))
            {
                byte[] manifest = File.ReadAllBytes(path);
                response.ContentType = "text/xml";
                response.OutputStream.Write(manifest, 0, manifest.Length);
            }
            else
            {
                response.StatusCode = 404;
            }
            response.Close();
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
