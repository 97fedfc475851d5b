using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace JaltaVik.FirmwareOTA
{
    /// <summary>
    /// HTTP and JSON helpers of the firmware web service calls. A reply with a status outside
    /// 2xx throws a WebException (its Response holds the body).
    /// </summary>
    internal static class SfotaHttp
    {
        private const int TimeoutMs = 15000;

        /// <summary>POSTs the JSON body (UTF-8) and returns the reply body.</summary>
        public static string PostJson(string url, string jsonBody)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.Timeout = TimeoutMs;
            request.ContentType = "application/json; charset=utf-8";
            request.Accept = "application/json";
            byte[] body = Encoding.UTF8.GetBytes(jsonBody ?? string.Empty);
            request.ContentLength = body.Length;
            using (var stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            return ReadResponse(request);
        }

        /// <summary>GETs the URL and returns the reply body.</summary>
        public static string GetString(string url)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            request.Timeout = TimeoutMs;
            return ReadResponse(request);
        }

        private static string ReadResponse(HttpWebRequest request)
        {
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>The text as it goes between the quotes of a JSON string.</summary>
        public static string EscapeJson(string text)
        {
            if (string.IsNullOrEmpty(text)) return string.Empty;
            var sb = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < 0x20) sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>The text of a JSON string's content, escapes resolved.</summary>
        public static string UnescapeJson(string text)
        {
            if (string.IsNullOrEmpty(text) || text.IndexOf('\\') < 0) return text;
            var sb = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c != '\\' || i + 1 >= text.Length)
                {
                    sb.Append(c);
                    continue;
                }
                char e = text[++i];
                switch (e)
                {
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'u':
                        if (i + 4 < text.Length && int.TryParse(text.Substring(i + 1, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int code))
                        {
                            sb.Append((char)code);
                            i += 4;
                        }
                        else
                        {
                            sb.Append(e);
                        }
                        break;
                    default: sb.Append(e); break;   // \" \\ \/
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// The value of the first "key": ... in the JSON text: a string's content (unescaped) or a
        /// bare value (number, true, false) as written; null when the key is missing or null.
        /// </summary>
        public static string ExtractJsonValue(string json, string key)
        {
            if (string.IsNullOrEmpty(json) || string.IsNullOrEmpty(key)) return null;
            var match = Regex.Match(json, "\"" + Regex.Escape(key) + "\"\\s*:\\s*(?:\"((?:[^\"\\\\]|\\\\.)*)\"|([^\\s,}\\]]+))");
            if (!match.Success) return null;
            if (match.Groups[1].Success) return UnescapeJson(match.Groups[1].Value);
            return match.Groups[2].Value == "null" ? null : match.Groups[2].Value;
        }
    }
}
