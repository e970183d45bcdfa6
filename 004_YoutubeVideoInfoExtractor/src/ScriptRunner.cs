/*
 * Runs a JavaScript body supplied by the caller in a fresh V8 engine, after exposing .NET types,
 * host helper objects and the run's settings to the script as globals. The constructor only stores
 * settings. SetupAndRun copies them into inputParams, awaits the promise the script returns and
 * gives back its text. The script reports back through two channels: console.log raises
 * LogMessageReceived and hostEventSender.Send raises EventReceived. Both are invoked synchronously
 * from the script's call. Script file access goes through FileWrapper, which confines reads and
 * writes to one base directory.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Net.Http;
using System.Security;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using Microsoft.ClearScript;
using Microsoft.ClearScript.V8;

namespace YoutubeVideoInfoExtractor
{
    /// <summary>
    /// Both ClearScript failure kinds caught in SetupAndRun reach callers as this one type, with
    /// the engine exception kept as InnerException.
    /// </summary>
    [Serializable]
    internal class ScriptRunnerException : Exception
    {
        public ScriptRunnerException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
    
    public class ScriptRunner
    {
        /// <summary>
        /// Nothing is validated here: a missing outputDirectoryPath only throws in SetupAndRun,
        /// when FileWrapper is built.
        /// </summary>
        public ScriptRunner(
            bool needToDebugScript = false,
            bool enableVerboseLog = false,
            bool saveProcessedJsFiles = false,
            string outputDirectoryPath = "",
            string proxyUrl = null,
            string proxyUser = null,
            string proxyPassword = null,
            string debugLocalBaseJsPath = null,
            string clients = null,
            bool useProxyIfSetupForProbing = false
        )
        {
            _needToDebugScript        = needToDebugScript;
            _enableVerboseLog         = enableVerboseLog;
            _saveExtractedFiles       = saveProcessedJsFiles;
            _outputDirectoryPath      = outputDirectoryPath;
            _proxyUrl                 = proxyUrl;
            _proxyUser                = proxyUser;
            _proxyPassword            = proxyPassword;
            _debugLocalBaseJsPath     = debugLocalBaseJsPath;
            _clients                  = clients;
            _useProxyIfSetupForProbing= useProxyIfSetupForProbing;
        }
        
        /// <summary>
        /// Each call builds and disposes its own engine, so no script state carries over between
        /// calls. The script's completion value must be a promise resolving to a non-null value.
        /// EnableTaskPromiseConversion turns a promise into the Task&lt;object&gt; cast below; any
        /// other result fails that cast, and a null result fails ToString.
        /// </summary>
        public async Task<string> SetupAndRun(
            string videoUrl,
            string scriptBody,
            string availableDomain,
            string geoIpCountry = null
        )
        {
            using (var engine = CreateEngine())
            {
                // Gives the script ClearScript's HostFunctions helpers under the global name host.
                engine.Script.host = new HostFunctions();
                // With no explicit name, the type is exposed under its own name,
                // DecompressionMethods.
                engine.AddHostType(typeof(DecompressionMethods));
                engine.AddHostType("HttpClient", typeof(HttpClient));
                engine.AddHostType("Cookie", typeof(Cookie));
                engine.AddHostType("CookieContainer", typeof(CookieContainer));
                engine.AddHostType("HttpClientHandler", typeof(HttpClientHandler));
                engine.AddHostType("Regex", typeof(Regex));
                engine.AddHostType("StringContent", typeof(StringContent));
                engine.AddHostType("Encoding", typeof(System.Text.Encoding));
                engine.AddHostType("V8ScriptEngine", typeof(V8ScriptEngine));
                // Lets the script run further code in separate, short-lived engines and get back a
                // success flag instead of an exception.
                engine.AddHostObject("v8Engine", new V8ScriptEngineWrapper());
                engine.AddHostType("Activator", typeof(Activator));
                // Exposes the System.Net.Http assembly object itself, so the script can reach
                // types in it that are not registered by name.
                engine.AddHostObject("SystemNetHttpAssembly", typeof(HttpClient).Assembly);
                engine.AddHostType("HttpMethod", typeof(HttpMethod));
                engine.AddHostType("HttpCompletionOption", typeof(HttpCompletionOption));
                engine.AddHostType("HttpRequestMessage", typeof(HttpRequestMessage));
                engine.AddHostType("WebProxy", typeof(WebProxy));
                engine.AddHostType("NetworkCredential", typeof(NetworkCredential));
                engine.AddHostType("Cipher", typeof(Cipher));
                engine.AddHostType("Console", typeof(Console));
                // Built per run: its constructor throws before any script code runs if the output
                // directory does not exist.
                engine.AddHostObject("HostFile", new FileWrapper(_outputDirectoryPath));
                // Only log is offered, so a script calling another console method fails.
                engine.AddHostObject("console", new ConsoleWrapper((message) =>
                {
                    LogMessageReceived?.Invoke(message);
                }));

                engine.AddHostObject("hostEventSender", new EventSender(
		           	(eventName, jsonData) =>
                    {
                        EventReceived?.Invoke(eventName, jsonData);
                    }));

                // Anonymous-type properties are read-only, so the script can read these settings
                // but not change them. availableDomain falls back to a fixed default when it is
                // null or empty.
                engine.AddHostObject(
                    "inputParams",
                    new {
                        videoUrl             = videoUrl,
                        isVerboseLogEnabled  = _enableVerboseLog,
                        isSaveExtractedFiles = _saveExtractedFiles,
                        proxyUrl             = _proxyUrl,
                        geoIpCountry         = geoIpCountry,
                        proxyUser            = _proxyUser,
                        proxyPassword        = _proxyPassword,
                        debugBaseJsPath      = _debugLocalBaseJsPath,
                        clients              = _clients,
                        availableDomain      = string.IsNullOrEmpty(availableDomain) ? "dravoto.com" : availableDomain,
                        useProxyIfSetupForProbing  = _useProxyIfSetupForProbing
                    }
                );

                try
                {
                    var result = await (Task<object>)engine.Evaluate(scriptBody);
                    return result.ToString();
                }
                catch(ScriptEngineException ex)
                {
                    throw new ScriptRunnerException(
                        "Error occurs during script execution or script object access. " + $"Original ScriptEngineException message: {ex.ErrorDetails ?? ex.Message}",
                        ex
                    );
                }
                catch(ScriptInterruptedException ex)
                {
                    throw new ScriptRunnerException(
                        "Script execution is interrupted by the host. " + $"Original ScriptEngineException message: {ex.ErrorDetails ?? ex.Message}",
                        ex
                    );
                }
            }
        }

        /// <summary>
        /// In debug mode, script execution waits on port 9222 until a debugger attaches, so
        /// SetupAndRun stalls until then.
        /// </summary>
        private V8ScriptEngine CreateEngine()
        {
            return _needToDebugScript ? 
                new V8ScriptEngine(V8ScriptEngineFlags.EnableTaskPromiseConversion | V8ScriptEngineFlags.EnableDebugging | V8ScriptEngineFlags.AwaitDebuggerAndPauseOnStart, 9222) : 
                new V8ScriptEngine(V8ScriptEngineFlags.EnableTaskPromiseConversion);
        }

        public class ConsoleWrapper
        {
            private readonly Action<string> _messageReceived; 
            public ConsoleWrapper(Action<string> messageReceived)
            {
                _messageReceived = messageReceived;
            }

            /// <summary>
            /// Arguments are joined with single spaces, so log("a", "b") sends "a b" to the
            /// handler.
            /// </summary>
            public void log(params string[] message)
            {
                string joinedLogMessage = String.Join(" ", message);
                _messageReceived?.Invoke(joinedLogMessage);
            }
        }

        /// <summary>
        /// Exposed to scripts as HostFile; every path is resolved against one base directory and
        /// refused if it escapes it.
        /// </summary>
        public class FileWrapper
        {
            private string _baseDir;

            public FileWrapper(string outputDirectoryPath = "")
            {
                // The default base is the directory holding the entry assembly, used when no
                // output directory is given.
                _baseDir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

                if (!string.IsNullOrWhiteSpace(outputDirectoryPath))
                {
                    _baseDir = Path.GetFullPath(outputDirectoryPath);
                    if (!Directory.Exists(_baseDir))
                    {
                        throw new Exception($"Directory is not exists: {_baseDir} ");
                    }
                }
            }

            public void WriteAllText(string path, string contents)
            {
                // A path like "/js/base.js" becomes "js\base.js" under the base; GetFullPath
                // resolves any ".." before the containment check.
                var fullName = Path.GetFullPath(Path.Combine(_baseDir, ModifyJsPath(path)));
                if (!IsInsideBaseDir(fullName))
                {
                    throw new UnauthorizedAccessException($"Path is outside of the output directory: {path}");
                }
                var directoryName = Path.GetDirectoryName(fullName);
                if(!Directory.Exists(directoryName))
                {
                    // Missing parent folders are created, so scripts can write nested paths
                    // directly.
                    Directory.CreateDirectory(directoryName);
                }

                File.WriteAllText(fullName, contents);
            }

            public string ReadAllText(string path)
            {
                var fullName = Path.GetFullPath(Path.Combine(_baseDir, ModifyJsPath(path)));
                if (!IsInsideBaseDir(fullName))
                {
                    throw new UnauthorizedAccessException($"Path is outside of the output directory: {path}");
                }
                if (!File.Exists(fullName))
                {
                    // A missing file yields null rather than an exception, letting the script test
                    // for existence.
                    return null;
                }

                return File.ReadAllText(fullName);
            }

            private string ModifyJsPath(string jsPath)
            {
                return jsPath.TrimStart('/').Replace("/", "\\");
            }

            private bool IsInsideBaseDir(string fullName)
            {
                // The trailing separator stops a sibling such as "C:\out2\x" from passing as
                // inside "C:\out"; the comparison ignores case.
                var baseDir = Path.GetFullPath(_baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                return fullName.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
            }
        }
        
        /// <summary>
        /// A result envelope the script can inspect: on success Data holds the output and
        /// ErrorMessage is null, and on failure it is the reverse.
        /// </summary>
        public class V8ScriptEngineWrapperBaseResult<T>
        {
            public bool IsSuccess { get; set; }
            
            public T Data { get; set; }
            
            public string ErrorMessage { get; set; }
        }
        
        public class V8ScriptEngineWrapper
        {
            /// <summary>
            /// Uses a new bare engine per call with no host objects; any exception is turned into a
            /// failed result, so the calling script never sees a throw from here.
            /// </summary>
            public V8ScriptEngineWrapperBaseResult<string> ExecuteCommand(string code)
            {
                try
                {
                    using (var engine = new V8ScriptEngine())
                    {
                        var result = engine.ExecuteCommand(code);
                        return new V8ScriptEngineWrapperBaseResult<string>
                        {
                            IsSuccess = true,
                            Data = result,
                            ErrorMessage = null
                        };
                    }
                }
                catch(Exception exception)
                {
                    return new V8ScriptEngineWrapperBaseResult<string>
                    {
                        IsSuccess = false,
                        Data = null,
                        ErrorMessage = exception.Message
                    };
                }
            }

            public V8ScriptEngineWrapperBaseResult<string> Evaluate(string code)
            {
                try
                {
                    using (var engine = new V8ScriptEngine())
                    {
                        // JSON.stringify must run in this same engine before it is disposed, so a
                        // value like [1,2] comes back as the text "[1,2]".
                        var result = engine.Evaluate(code);
                        return new V8ScriptEngineWrapperBaseResult<string>
                        {
                            IsSuccess = true,
                            Data = engine.Script.JSON.stringify(result),
                            ErrorMessage = null
                        };
                    }
                }
                catch(Exception exception)
                {
                    return new V8ScriptEngineWrapperBaseResult<string>
                    {
                        IsSuccess = false,
                        Data = null,
                        ErrorMessage = exception.Message
                    };
                }
            }
        } 
        
        /// <summary>
        /// Raised from inside script calls on the thread running the script, so handlers block the
        /// script until they return.
        /// </summary>
        public event Action<string> LogMessageReceived;
        public event Action<string,string> EventReceived;
        
        private readonly bool _needToDebugScript;
        private readonly bool _enableVerboseLog;
        private readonly bool _saveExtractedFiles;
        private readonly string _outputDirectoryPath;
        private readonly string _proxyUrl;
        private readonly string _proxyUser;
        private readonly string _proxyPassword;
        private readonly string _debugLocalBaseJsPath;
        private readonly string _clients;
        private readonly bool _useProxyIfSetupForProbing;
    }

    /// <summary>
    /// Exposed to scripts as hostEventSender; jsonData is passed on as a plain string and never
    /// parsed here.
    /// </summary>
    public class EventSender
    {
        private readonly Action<string, string> _eventReceivedHandler;
        
        public EventSender(Action<string, string> eventReceivedHandler)
        {
            _eventReceivedHandler = eventReceivedHandler;
        }
        
        public void Send(string eventName, string jsonData)
        {
            _eventReceivedHandler.Invoke(eventName, jsonData);
        }
    }
}
