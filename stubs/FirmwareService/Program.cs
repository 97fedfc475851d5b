// Stands in for the firmware web service that the OTA plug-in (JaltaVik.FirmwareOTA, SfotaApiService) talks to.
// An HTTP server on 127.0.0.1 answering the SFOTA endpoints from its own data folder.
//
// Start:  mono FirmwareService.exe <port> <dataFolder>
// Then point the OTA plug-in's Settings.BaseUrl at http://127.0.0.1:<port>.
//
// Endpoints (all under /wp-json/sfota/v1; POST bodies are JSON carrying "key"):
//   GET  /ping                 {"ok":true}
//   POST /get-user             {"username":name}
//   POST /client-config        {"download_mode":m,"status":"active","ttl_minutes":30[,type and assigned_firmware for mode 2]}
//   POST /list-types           {"types":[{"id","slug","name","name_en"}]}
//   POST /list-firmware        {"firmware":[{"id","version","version_label","sha256"}]}, newest first
//   POST /get-latest-firmware  {"id","version","version_label","sha256"} of the newest image of the type
//   POST /request-update       {"download_url","pairing_code","token"}; the image is firmware_id, else the
//                              label digits in version_code, else the user's assigned one, else the newest
//   GET  /download?token=T     (outside the API root) the image bytes; the link lasts ttl_minutes
//   POST /report               {"ok":true}; the report is written to the console and to <dataFolder>/reports.log
// Refusals come as {"error":code,"message":text} with status 200 (an unknown key gives "invalid_key");
// unknown paths and bad download links get status 404 with the same body.
//
// Data folder:
//   users.txt   one user a line: key name [download_mode [type-slug version]]
//               (name without spaces; download_mode 0 = user picks a version, 1 = latest, 2 = the assigned
//               type-slug/version; default 0; '#' starts a comment line)
//   firmware/<type-slug>/<version>.bin
//               the images, e.g. firmware/bldcdn/1.3.0.bin; the label is "v" + version. Type ids are the
//               1-based positions of the type folders in name order; a firmware id is type id * 1000 plus
//               the 1-based position of the version in ascending order. The files are served as they are.
// The sample folder data/ holds user DEMO-KEY-0001 and two made-up images of type bldcdn (servo model 0x0203),
// 32800 bytes each: uint32 0x20000800 at 0 and 0x1000, the version word as the servo reports it at 0x1004
// (0x0120 for 1.2.0, 0x0130 for 1.3.0), "FS-UART-V1.00" at 32768, zeros elsewhere.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace FirmwareService
{
    internal static class Program
    {
        private const string ApiRoot = "/wp-json/sfota/v1";
        private const int TtlMinutes = 30;

        private static string _dataFolder;
        private static readonly Dictionary<string, Download> _downloads = new Dictionary<string, Download>();
        private static readonly Random _random = new Random();

        private class User { public string Key, Name, TypeSlug, Version; public int Mode; }
        private class FirmwareType { public int Id; public string Slug; public List<Firmware> Versions = new List<Firmware>(); }
        private class Firmware { public int Id; public string Version, Path; public FirmwareType Type; public string Label => "v" + Version; }
        private class Download { public Firmware Firmware; public User User; public string PairingCode; public DateTime Expires; }

        private static int Main(string[] args)
        {
            int port;
            if (args.Length < 2 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: FirmwareService.exe <port> <dataFolder>");
                return 1;
            }
            _dataFolder = Path.GetFullPath(args[1]);

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Firmware service on http://127.0.0.1:" + port + " serving " + _dataFolder);

            while (true)
            {
                var ctx = listener.GetContext();
                try
                {
                    Handle(ctx);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    try { Send(ctx, 500, Error("server_error", ex.Message)); } catch { }
                }
            }
        }

        private static void Handle(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            string path = req.Url.AbsolutePath.TrimEnd('/');
            string body = null;
            if (req.HasEntityBody)
                using (var reader = new StreamReader(req.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
            Console.WriteLine(req.HttpMethod + " " + req.Url.PathAndQuery + (body != null ? " " + body : ""));

            if (req.HttpMethod == "GET" && path == ApiRoot + "/ping")
            {
                Send(ctx, 200, "{\"ok\":true}");
                return;
            }
            if (req.HttpMethod == "GET" && path == "/download")
            {
                SendDownload(ctx, req.QueryString["token"]);
                return;
            }
            if (req.HttpMethod != "POST" || !path.StartsWith(ApiRoot + "/"))
            {
                Send(ctx, 404, Error("not_found", "No route for " + req.HttpMethod + " " + path + "."));
                return;
            }

            var user = LoadUsers().FirstOrDefault(u => u.Key == Str(body, "key"));
            if (user == null)
            {
                Send(ctx, 200, Error("invalid_key", "Unknown client key."));
                return;
            }

            var types = LoadFirmware();
            switch (path.Substring(ApiRoot.Length + 1))
            {
                case "get-user":
                    Send(ctx, 200, "{\"username\":" + Q(user.Name) + "}");
                    return;
                case "client-config":
                    Send(ctx, 200, ClientConfig(user, types));
                    return;
                case "list-types":
                    Send(ctx, 200, "{\"types\":[" + string.Join(",", types.Select(t =>
                        "{\"id\":" + t.Id + ",\"slug\":" + Q(t.Slug) + ",\"name\":" + Q(t.Slug) + ",\"name_en\":" + Q(t.Slug) + "}")) + "]}");
                    return;
                case "report":
                    LogReport(user, body);
                    Send(ctx, 200, "{\"ok\":true}");
                    return;
            }

            var type = FindType(types, body);
            if (type == null)
            {
                Send(ctx, 200, Error("invalid_type", "Unknown firmware type."));
                return;
            }
            switch (path.Substring(ApiRoot.Length + 1))
            {
                case "list-firmware":
                    Send(ctx, 200, "{\"firmware\":[" + string.Join(",", Enumerable.Reverse(type.Versions).Select(FirmwareJson)) + "]}");
                    return;
                case "get-latest-firmware":
                    if (type.Versions.Count == 0)
                        Send(ctx, 200, Error("no_firmware_available", "No firmware for " + type.Slug + "."));
                    else
                        Send(ctx, 200, FirmwareJson(type.Versions.Last()));
                    return;
                case "request-update":
                    RequestUpdate(ctx, user, type, body);
                    return;
            }
            Send(ctx, 404, Error("not_found", "No route for POST " + path + "."));
        }

        private static string ClientConfig(User user, List<FirmwareType> types)
        {
            var sb = new StringBuilder();
            sb.Append("{\"download_mode\":").Append(user.Mode);
            var fw = user.Mode == 2 ? FindAssigned(user, types) : null;
            if (fw != null)
            {
                string typeFields = "\"type_id\":" + fw.Type.Id + ",\"type_slug\":" + Q(fw.Type.Slug) + ",\"type_name\":" + Q(fw.Type.Slug);
                sb.Append(",").Append(typeFields).Append(",\"version_label\":").Append(Q(fw.Label));
                sb.Append(",\"assigned_firmware\":{\"id\":").Append(fw.Id).Append(",\"version\":").Append(Q(fw.Version))
                  .Append(",\"version_label\":").Append(Q(fw.Label)).Append(",").Append(typeFields).Append("}");
            }
            sb.Append(",\"status\":\"active\",\"ttl_minutes\":").Append(TtlMinutes).Append("}");
            return sb.ToString();
        }

        private static void RequestUpdate(HttpListenerContext ctx, User user, FirmwareType type, string body)
        {
            int firmwareId = Int(body, "firmware_id");
            string versionCode = Str(body, "version_code");
            Firmware fw;
            if (firmwareId > 0)
                fw = type.Versions.FirstOrDefault(f => f.Id == firmwareId);
            else if (!string.IsNullOrEmpty(versionCode))
                fw = type.Versions.FirstOrDefault(f => Regex.Replace(f.Label, "[^0-9]", "") == versionCode);
            else if (user.Mode == 2)
                fw = FindAssigned(user, new List<FirmwareType> { type });
            else
                fw = type.Versions.LastOrDefault();
            if (fw == null)
            {
                Send(ctx, 200, Error("no_firmware_available", "No such firmware for " + type.Slug + "."));
                return;
            }

            string token = Guid.NewGuid().ToString("N");
            string pairing = "P" + _random.Next(0x1000000).ToString("X6");
            _downloads[token] = new Download { Firmware = fw, User = user, PairingCode = pairing, Expires = DateTime.Now.AddMinutes(TtlMinutes) };
            string url = "http://" + ctx.Request.Url.Authority + "/download?token=" + token;
            Send(ctx, 200, "{\"download_url\":" + Q(url) + ",\"pairing_code\":" + Q(pairing) + ",\"token\":" + Q(token) + "}");
        }

        private static void SendDownload(HttpListenerContext ctx, string token)
        {
            Download d;
            if (token == null || !_downloads.TryGetValue(token, out d) || d.Expires < DateTime.Now || !File.Exists(d.Firmware.Path))
            {
                Send(ctx, 404, Error("invalid_token", "Unknown or expired download link."));
                return;
            }
            var bytes = File.ReadAllBytes(d.Firmware.Path);
            ctx.Response.StatusCode = 200;
            ctx.Response.ContentType = "application/octet-stream";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.OutputStream.Close();
            Console.WriteLine("  -> " + d.Firmware.Type.Slug + " " + d.Firmware.Label + " (" + bytes.Length + " bytes) to " + d.User.Name + ", pairing " + d.PairingCode);
        }

        private static void LogReport(User user, string body)
        {
            string pairing = Str(body, "pairing_code");
            var d = _downloads.Values.FirstOrDefault(x => x.PairingCode == pairing);
            int result = Int(body, "result");
            var meta = Regex.Match(body ?? "", "\"meta_json\"\\s*:\\s*(.*)}\\s*$", RegexOptions.Singleline);
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " user=" + user.Name + " pairing=" + pairing
                + " firmware=" + (d != null ? d.Firmware.Type.Slug + "/" + d.Firmware.Label : "?")
                + " device_model=0x" + Int(body, "device_model").ToString("X4")
                + " result=" + result + (result == 1 ? " (success)" : result == 2 ? " (failure)" : "")
                + " error_code=" + Str(body, "error_code") + " message=" + Str(body, "message")
                + (meta.Success ? " meta=" + meta.Groups[1].Value : "");
            Console.WriteLine("REPORT " + line);
            File.AppendAllText(Path.Combine(_dataFolder, "reports.log"), line + Environment.NewLine);
        }

        private static List<User> LoadUsers()
        {
            var users = new List<User>();
            string file = Path.Combine(_dataFolder, "users.txt");
            if (!File.Exists(file)) return users;
            foreach (var raw in File.ReadAllLines(file))
            {
                var p = raw.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (p.Length < 2 || p[0].StartsWith("#")) continue;
                int mode = 0;
                if (p.Length > 2) int.TryParse(p[2], out mode);
                users.Add(new User { Key = p[0], Name = p[1], Mode = mode, TypeSlug = p.Length > 3 ? p[3] : null, Version = p.Length > 4 ? p[4] : null });
            }
            return users;
        }

        private static List<FirmwareType> LoadFirmware()
        {
            var types = new List<FirmwareType>();
            string root = Path.Combine(_dataFolder, "firmware");
            if (!Directory.Exists(root)) return types;
            foreach (var dir in Directory.GetDirectories(root).OrderBy(d => d, StringComparer.Ordinal))
            {
                var type = new FirmwareType { Id = types.Count + 1, Slug = Path.GetFileName(dir) };
                var files = Directory.GetFiles(dir, "*.bin").OrderBy(f => VersionKey(Path.GetFileNameWithoutExtension(f))).ToList();
                for (int i = 0; i < files.Count; i++)
                    type.Versions.Add(new Firmware { Id = type.Id * 1000 + i + 1, Version = Path.GetFileNameWithoutExtension(files[i]), Path = files[i], Type = type });
                types.Add(type);
            }
            return types;
        }

        // Orders "1.10.0" after "1.9.0": each number is padded to a fixed width.
        private static string VersionKey(string version)
        {
            return Regex.Replace(version, "\\d+", m => m.Value.PadLeft(10, '0'));
        }

        private static FirmwareType FindType(List<FirmwareType> types, string body)
        {
            int id = Int(body, "type_id");
            string slug = Str(body, "type_slug");
            return id > 0 ? types.FirstOrDefault(t => t.Id == id)
                : types.FirstOrDefault(t => string.Equals(t.Slug, slug, StringComparison.OrdinalIgnoreCase));
        }

        private static Firmware FindAssigned(User user, List<FirmwareType> types)
        {
            var type = types.FirstOrDefault(t => string.Equals(t.Slug, user.TypeSlug, StringComparison.OrdinalIgnoreCase));
            return type == null ? null : type.Versions.FirstOrDefault(f => f.Version == user.Version);
        }

        private static string FirmwareJson(Firmware fw)
        {
            string sha;
            using (var sha256 = SHA256.Create())
                sha = BitConverter.ToString(sha256.ComputeHash(File.ReadAllBytes(fw.Path))).Replace("-", "").ToLowerInvariant();
            return "{\"id\":" + fw.Id + ",\"version\":" + Q(fw.Version) + ",\"version_label\":" + Q(fw.Label) + ",\"sha256\":" + Q(sha) + "}";
        }

        private static string Error(string code, string message)
        {
            return "{\"error\":" + Q(code) + ",\"message\":" + Q(message) + "}";
        }

        private static void Send(HttpListenerContext ctx, int status, string json)
        {
            var bytes = Encoding.UTF8.GetBytes(json);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.OutputStream.Close();
            Console.WriteLine("  -> " + status + " " + json);
        }

        // JSON string literal.
        private static string Q(string s)
        {
            var sb = new StringBuilder("\"");
            foreach (char c in s ?? "")
            {
                if (c == '"' || c == '\\') sb.Append('\\').Append(c);
                else if (c < 0x20) sb.Append("\\u").Append(((int)c).ToString("x4"));
                else sb.Append(c);
            }
            return sb.Append('"').ToString();
        }

        // A string field of the request body, read the way the client writes it: "field":"text".
        private static string Str(string json, string field)
        {
            var m = Regex.Match(json ?? "", "\"" + Regex.Escape(field) + "\"\\s*:\\s*\"((?:[^\"\\\\]|\\\\.)*)\"");
            return m.Success ? Regex.Unescape(m.Groups[1].Value) : null;
        }

        // A bare integer field of the request body; 0 when missing.
        private static int Int(string json, string field)
        {
            var m = Regex.Match(json ?? "", "\"" + Regex.Escape(field) + "\"\\s*:\\s*(-?\\d+)");
            int v;
            return m.Success && int.TryParse(m.Groups[1].Value, out v) ? v : 0;
        }
    }
}
