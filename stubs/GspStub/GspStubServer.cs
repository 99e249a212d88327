// Stand-in for a GST Suvidha Provider (GSP) server, which can't be had here. It serves the
// taxpayer return API and the e-invoice / e-way bill API on HttpListener at 127.0.0.1, signs in
// by the OTP and the users named in settings.json, keeps what is saved and generated in memory
// and answers from that; what it has no source for it reads from the documents in data/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GspStub
{
    public partial class GspStubServer
    {
        readonly HttpListener listener = new HttpListener();
        readonly object sync = new object();
        readonly string folder;

        public JObject Settings { get; }
        public string BaseUrl { get; private set; }

        /// <summary>
        /// Reads settings.json and data/ from the folder given, else from the program's own folder.
        /// </summary>
        public GspStubServer(string folder = null)
        {
            this.folder = folder ?? AppDomain.CurrentDomain.BaseDirectory;
            Settings = JObject.Parse(File.ReadAllText(Path.Combine(this.folder, "settings.json")));
        }

        /// <summary>
        /// Starts serving on 127.0.0.1 at the port given, or at a free one for 0.
        /// </summary>
        public void Start(int port = 0)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            BaseUrl = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(BaseUrl + "/");
            listener.Start();
            WritePublicKey();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        void Serve(HttpListenerContext context)
        {
            try
            {
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                object reply;
                lock (sync)
                {
                    reply = Route(context.Request, body);
                }
                byte[] bytes = reply as byte[] ?? Encoding.UTF8.GetBytes(((JToken)reply).ToString(Formatting.None));
                context.Response.ContentType = reply is byte[] ? "image/png" : "application/json";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            catch (Exception ex)
            {
                // A request it can't read is refused in the form of the API it was sent to.
                context.Response.StatusCode = 500;
                context.Response.ContentType = "application/json";
                JObject refusal = context.Request.Url.AbsolutePath.StartsWith("/taxpayerapi/") ? GspError("SYS500", ex.Message) : Refused("500", ex.Message);
                byte[] bytes = Encoding.UTF8.GetBytes(refusal.ToString(Formatting.None));
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            context.Response.Close();
        }

        object Route(HttpListenerRequest request, string body)
        {
            string path = request.Url.AbsolutePath;
            if (path.StartsWith("/taxpayerapi/dec/"))
                return Taxpayer(path.Split('/').Last(), request.QueryString, body);
            if (request.Headers["aspid"] != (string)Settings["aspid"] || request.Headers["password"] != (string)Settings["password"])
                return GspError("AUT4033", "Invalid ASP id or password");
            return EInvoice(path.ToLower(), request, body);
        }

        /// <summary>
        /// The GSP's error envelope.
        /// </summary>
        static JObject GspError(string code, string message)
        {
            return new JObject { ["status_cd"] = "0", ["error"] = new JObject { ["error_cd"] = code, ["message"] = message } };
        }

        JToken DataDocument(string name)
        {
            return JToken.Parse(File.ReadAllText(Path.Combine(folder, "data", name)));
        }

        JObject Taxpayer(string gstin)
        {
            return Settings["taxpayers"].Cast<JObject>().FirstOrDefault(t => (string)t["gstin"] == gstin);
        }
    }
}
