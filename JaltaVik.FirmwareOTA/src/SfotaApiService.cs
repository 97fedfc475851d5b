/*
 * Wraps a firmware service's HTTP API. Each public method builds a small JSON request body by
 * hand, posts it through SfotaHttp, and turns the reply into a typed object using regex and
 * brace-matching lookups rather than a JSON parser. Posts go through ExecutePost, which treats any
 * reply containing an "error" key as a failure and turns exceptions into failed results. Callers
 * therefore check SfotaApiResult.IsSuccess instead of catching. Ping and DownloadFirmware fetch a
 * URL directly with the same error handling. Fields missing from a reply come back as null or 0
 * rather than causing a failure.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Net;
using System.IO;
using JaltaVik.FirmwareOTA.Resources;
using PluginCore.Localization;

namespace JaltaVik.FirmwareOTA
{
    /// <summary>
    /// Minimal SFOTA API wrapper.
    /// </summary>
    internal class SfotaApiService {
        private readonly string _baseUrl;

        public SfotaApiService(string baseUrl) {
            _baseUrl = string.IsNullOrWhiteSpace(baseUrl) ? "https://firmware-service.example" : baseUrl.TrimEnd('/');
        }

        /// <summary>
        /// Joins with exactly one slash whether or not the path starts with one. An empty path
        /// yields the base URL itself.
        /// </summary>
        private string BuildUrl(string relativePath) {
            if (string.IsNullOrEmpty(relativePath)) return _baseUrl;
            if (relativePath[0] != '/') return _baseUrl + "/" + relativePath;
            return _baseUrl + relativePath;
        }

        public SfotaApiResult<SfotaUserInfo> GetUser(string clientKey) {
            // The client key is escaped into a JSON string, and a null key is sent as an empty
            // string. The user name comes from "username", or from "name" when "username" is
            // absent.
            var body = "{\"key\":\"" + SfotaHttp.EscapeJson(clientKey ?? string.Empty) + "\"}";
            return ExecutePost("/get-user", body, json => new SfotaUserInfo {
                UserName = ExtractField(json, "username") ?? ExtractField(json, "name")
            });
        }

        public SfotaApiResult<SfotaClientConfig> GetClientConfig(string clientKey) {
            var body = "{\"key\":\"" + SfotaHttp.EscapeJson(clientKey ?? string.Empty) + "\"}";
            return ExecutePost("/client-config", body, ParseClientConfig);
        }

        public SfotaApiResult<List<SfotaFirmwareType>> ListFirmwareTypes(string clientKey) {
            var body = "{\"key\":\"" + SfotaHttp.EscapeJson(clientKey ?? string.Empty) + "\"}";
            return ExecutePost("/list-types", body, ParseTypeList);
        }

        public SfotaApiResult<List<SfotaFirmwareVersion>> ListFirmwareVersions(string clientKey, SfotaFirmwareType type) {
            // A null type fails here, before any request is sent.
            if (type == null) return SfotaApiResult<List<SfotaFirmwareVersion>>.Fail("invalid_type", "Firmware type is required.");
            var sb = new StringBuilder();
            sb.Append("{\"key\":\"").Append(SfotaHttp.EscapeJson(clientKey ?? string.Empty)).Append("\"");
            AppendTypePayload(sb, type);
            sb.Append("}");
            return ExecutePost("/list-firmware", sb.ToString(), ParseVersionList);
        }

        public SfotaApiResult<SfotaFirmwareVersion> GetLatestFirmwareVersion(string clientKey, SfotaFirmwareType type) {
            if (type == null) return SfotaApiResult<SfotaFirmwareVersion>.Fail("invalid_type", "Firmware type is required.");
            var sb = new StringBuilder();
            sb.Append("{\"key\":\"").Append(SfotaHttp.EscapeJson(clientKey ?? string.Empty)).Append("\"");
            AppendTypePayload(sb, type);
            sb.Append("}");
            // Label falls back to the version text when the reply has no version_label. Id is 0
            // when the id is missing or not an unquoted integer.
            return ExecutePost("/get-latest-firmware", sb.ToString(), json => new SfotaFirmwareVersion {
                Id = ExtractFieldInt(json, "id"),
                Version = ExtractField(json, "version"),
                Label = ExtractField(json, "version_label") ?? ExtractField(json, "version"),
                Sha256 = ExtractField(json, "sha256")
            });
        }

        public SfotaApiResult<SfotaRequestUpdateResult> RequestUpdate(string clientKey, SfotaRequestUpdateOptions options) {
            if (options == null) return SfotaApiResult<SfotaRequestUpdateResult>.Fail("invalid_options", "Options are required.");
            var sb = new StringBuilder();
            sb.Append("{\"key\":\"").Append(SfotaHttp.EscapeJson(clientKey ?? string.Empty)).Append("\"");
            AppendTypePayload(sb, options.Type);
            // A specific firmware is named only when DownloadMode is 0. An id above 0 takes
            // priority. Otherwise the digits of the label are sent as a version_code string, so
            // "v1.2.3" gives "123". A label with no digits adds nothing.
            if (options.DownloadMode == 0 && options.Firmware != null) {
                if (options.Firmware.Id > 0) {
                    sb.Append(",\"firmware_id\":").Append(options.Firmware.Id);
                } else if (!string.IsNullOrEmpty(options.Firmware.Label)) {
                    var num = Regex.Replace(options.Firmware.Label, "[^0-9]", "");
                    if (!string.IsNullOrEmpty(num)) {
                        sb.Append(",\"version_code\":\"").Append(num).Append("\"");
                    }
                }
            }
            sb.Append("}");

            return ExecutePost("/request-update", sb.ToString(), json => new SfotaRequestUpdateResult {
                DownloadUrl = ExtractField(json, "download_url"),
                PairingCode = ExtractField(json, "pairing_code"),
                Token = ExtractField(json, "token")
            });
        }

        public SfotaApiResult<byte[]> DownloadFirmware(string downloadUrl) {
            if (string.IsNullOrEmpty(downloadUrl)) return SfotaApiResult<byte[]>.Fail("invalid_url", "Download url is empty.");
            try {
                // Reads the whole body into memory, with a 15 second timeout. HTTP errors carry
                // the server's message when one can be read.
                var request = (HttpWebRequest)WebRequest.Create(downloadUrl);
                request.Method = "GET";
                request.Timeout = 15000;
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var stream = response.GetResponseStream())
                using (var ms = new MemoryStream()) {
                    stream.CopyTo(ms);
                    return SfotaApiResult<byte[]>.Success(ms.ToArray());
                }
            } catch (WebException webEx) {
                var message = ExtractWebExceptionMessage(webEx);
                return SfotaApiResult<byte[]>.Fail("HTTP", message);
            } catch (Exception ex) {
                return SfotaApiResult<byte[]>.Fail("Exception", ex.Message);
            }
        }

        public SfotaApiResult<bool> Report(string clientKey, SfotaReportPayload payload) {
            if (payload == null) return SfotaApiResult<bool>.Fail("invalid_payload", "Payload is required.");
            var sb = new System.Text.StringBuilder();
            sb.Append("{\"key\":\"").Append(SfotaHttp.EscapeJson(clientKey ?? string.Empty)).Append("\",");
            sb.Append("\"pairing_code\":\"").Append(SfotaHttp.EscapeJson(payload.PairingCode ?? string.Empty)).Append("\",");
            // device_model and result are written as JSON numbers. meta_json is inserted as-is, so
            // it must already be valid JSON.
            sb.Append("\"device_model\":").Append(payload.DeviceModel);
            sb.Append(",\"result\":").Append(payload.Result);
            sb.Append(",\"error_code\":\"").Append(SfotaHttp.EscapeJson(payload.ErrorCode ?? string.Empty)).Append("\"");
            sb.Append(",\"message\":\"").Append(SfotaHttp.EscapeJson(payload.Message ?? string.Empty)).Append("\"");
            if (!string.IsNullOrEmpty(payload.MetaJson)) {
                sb.Append(",\"meta_json\":").Append(payload.MetaJson);
            }
            sb.Append("}");
            // The reply is not parsed. Success only means the reply had no error key and no
            // exception was thrown.
            return ExecutePost("/report", sb.ToString(), _ => true);
        }

        /// <summary>
        /// Simple availability ping (network check).
        /// </summary>
        public SfotaApiResult<bool> Ping() {
            try {
                // The reply content is ignored, so any response that does not throw counts as
                // reachable.
                SfotaHttp.GetString(BuildUrl("/ping"));
                return SfotaApiResult<bool>.Success(true);
            } catch (WebException webEx) {
                var message = ExtractWebExceptionMessage(webEx);
                return SfotaApiResult<bool>.Fail("HTTP", message);
            } catch (Exception ex) {
                return SfotaApiResult<bool>.Fail("Exception", ex.Message);
            }
        }

        private SfotaApiResult<T> ExecutePost<T>(string path, string body, Func<string, T> parser) {
            try {
                var json = SfotaHttp.PostJson(BuildUrl(path), body);
                string errorCode, errorMessage;
                // An error key found in the body makes the call fail even when the HTTP request
                // itself succeeded.
                if (TryExtractError(json, out errorCode, out errorMessage)) {
                    return SfotaApiResult<T>.Fail(errorCode, errorMessage);
                }
                // With no parser, a successful result carries default(T).
                var data = parser == null ? default(T) : parser(json);
                return SfotaApiResult<T>.Success(data);
            } catch (WebException webEx) {
                var message = ExtractWebExceptionMessage(webEx);
                return SfotaApiResult<T>.Fail("HTTP", message);
            } catch (Exception ex) {
                return SfotaApiResult<T>.Fail("Exception", ex.Message);
            }
        }

        private static bool TryExtractError(string json, out string errorCode, out string errorMessage) {
            errorCode = null;
            errorMessage = null;
            if (string.IsNullOrEmpty(json)) return false;
            // This is a case-insensitive substring check, so a quoted "error" anywhere in the body
            // counts, even inside a nested object or as a value. When no message is given, the
            // localized Prompt.LoginFailed text is used.
            if (json.IndexOf("\"error\"", StringComparison.OrdinalIgnoreCase) >= 0) {
                errorCode = SfotaHttp.ExtractJsonValue(json, "error");
                errorMessage = SfotaHttp.ExtractJsonValue(json, "message");
                if (string.IsNullOrEmpty(errorMessage)) {
                    errorMessage = LocaleHelper.GetString("Prompt.LoginFailed");
                }
                return true;
            }
            return false;
        }

        private static string ExtractWebExceptionMessage(WebException ex) {
            try {
                // The error response body is tried first. An error JSON gives "code: message", or
                // just the message when there is no code. Other text is returned as-is, and an
                // empty body gives the status code and its description.
                using (var response = ex.Response as HttpWebResponse) {
                    if (response != null) {
                        using (var stream = response.GetResponseStream())
                        using (var reader = new StreamReader(stream ?? Stream.Null)) {
                            var body = reader.ReadToEnd();
                            string errorCode, errorMessage;
                            if (TryExtractError(body, out errorCode, out errorMessage)) {
                                return string.IsNullOrEmpty(errorCode) ? errorMessage : errorCode + ": " + errorMessage;
                            }
                            if (!string.IsNullOrEmpty(body)) return body;
                            return response.StatusCode.ToString() + " " + response.StatusDescription;
                        }
                    }
                }
            } catch {
                // ignore secondary failures and fall back to exception text
            }
            // Used when there is no response, or when reading it threw.
            return ex.Message;
        }

        private SfotaClientConfig ParseClientConfig(string json) {
            // Missing text fields stay null and missing numbers stay 0.
            var cfg = new SfotaClientConfig {
                DownloadMode = ExtractFieldInt(json, "download_mode"),
                TypeSlug = ExtractField(json, "type_slug"),
                TypeName = ExtractField(json, "type_name"),
                TypeId = ExtractFieldInt(json, "type_id"),
                VersionLabel = ExtractField(json, "version_label"),
                Status = ExtractField(json, "status"),
                TtlMinutes = ExtractFieldInt(json, "ttl_minutes")
            };
            // AssignedFirmware stays null unless an assigned_firmware object is found. Its fields
            // are read only from inside that object, so same-named top-level keys do not leak in.
            var assignedObj = ExtractObject(json, "assigned_firmware");
            if (!string.IsNullOrEmpty(assignedObj)) {
                cfg.AssignedFirmware = new SfotaAssignedFirmware {
                    Id = ExtractFieldInt(assignedObj, "id"),
                    Version = ExtractField(assignedObj, "version"),
                    VersionLabel = ExtractField(assignedObj, "version_label"),
                    TypeId = ExtractFieldInt(assignedObj, "type_id"),
                    TypeSlug = ExtractField(assignedObj, "type_slug"),
                    TypeName = ExtractField(assignedObj, "type_name")
                };
            }
            return cfg;
        }

        private List<SfotaFirmwareType> ParseTypeList(string json) {
            var list = new List<SfotaFirmwareType>();
            if (string.IsNullOrEmpty(json)) return list;

            // Only the first "types" key is used. The array is taken to end at the first ']' after
            // its '['.
            var keyIdx = json.IndexOf("\"types\"", StringComparison.OrdinalIgnoreCase);
            if (keyIdx < 0) return list;
            var arrStart = json.IndexOf('[', keyIdx);
            if (arrStart < 0) return list;
            var arrEnd = json.IndexOf(']', arrStart);
            if (arrEnd < 0) return list;

            var inner = json.Substring(arrStart + 1, arrEnd - arrStart - 1);
            int cursor = 0;
            while (cursor < inner.Length) {
                var objStart = inner.IndexOf('{', cursor);
                if (objStart < 0) break;
                // Counting brace depth finds the matching '}', so braces nested inside an entry
                // stay part of that entry. An unclosed object ends the loop.
                int depth = 0;
                int objEnd = -1;
                for (int i = objStart; i < inner.Length; i++) {
                    if (inner[i] == '{') depth++;
                    if (inner[i] == '}') depth--;
                    if (depth == 0) { objEnd = i; break; }
                }
                if (objEnd < 0) break;
                var obj = inner.Substring(objStart, objEnd - objStart + 1);
                var id = ExtractFieldInt(obj, "id");
                var slug = ExtractField(obj, "slug");
                var nameDefault = ExtractField(obj, "name");
                var nameZhHant = ExtractField(obj, "name_zh_hant");
                var nameZhHans = ExtractField(obj, "name_zh_hans");
                var nameEn = ExtractField(obj, "name_en");
                var display = SelectTypeDisplayName(nameDefault, nameZhHant, nameZhHans, nameEn);
                // Entries with neither a slug nor any name are skipped.
                if (!string.IsNullOrEmpty(slug) || !string.IsNullOrEmpty(display)) {
                    list.Add(new SfotaFirmwareType {
                        Id = id,
                        Slug = slug,
                        DisplayName = display,
                        NameDefault = nameDefault,
                        NameZhHans = nameZhHans,
                        NameZhHant = nameZhHant,
                        NameEn = nameEn
                    });
                }
                cursor = objEnd + 1;
            }
            return list;
        }

        private List<SfotaFirmwareVersion> ParseVersionList(string json) {
            var list = new List<SfotaFirmwareVersion>();
            if (string.IsNullOrEmpty(json)) return list;

            // v2 format: {"firmware":[{"id":1,"version":"1.0.0"}, ...]}
            var keyIdx = json.IndexOf("\"firmware\"", StringComparison.OrdinalIgnoreCase);
            // Uses the same array slicing and brace matching as ParseTypeList.
            if (keyIdx >= 0) {
                var arrStart = json.IndexOf('[', keyIdx);
                var arrEnd = json.IndexOf(']', arrStart >= 0 ? arrStart : 0);
                if (arrStart >= 0 && arrEnd > arrStart) {
                    var inner = json.Substring(arrStart + 1, arrEnd - arrStart - 1);
                    int cursor = 0;
                    while (cursor < inner.Length) {
                        var objStart = inner.IndexOf('{', cursor);
                        if (objStart < 0) break;
                        int depth = 0;
                        int objEnd = -1;
                        for (int i = objStart; i < inner.Length; i++) {
                            if (inner[i] == '{') depth++;
                            if (inner[i] == '}') depth--;
                            if (depth == 0) { objEnd = i; break; }
                        }
                        if (objEnd < 0) break;
                        var obj = inner.Substring(objStart, objEnd - objStart + 1);

                        var label = ExtractField(obj, "version_label");
                        var version = ExtractField(obj, "version");
                        var id = ExtractFieldInt(obj, "id");
                        // A version without version_label uses its version text as the label.
                        // Entries with no label and no positive id are dropped.
                        if (string.IsNullOrEmpty(label)) label = version;
                        if (!string.IsNullOrEmpty(label) || id > 0) {
                            list.Add(new SfotaFirmwareVersion {
                                Id = id,
                                Version = version,
                                Label = label,
                                Sha256 = ExtractField(obj, "sha256")
                            });
                        }

                        cursor = objEnd + 1;
                    }
                }
            }

            // Fallback: old payload may still include firmware_list array.
            if (list.Count == 0) {
                // Runs only when the firmware array produced nothing. These entries have Id 0 and
                // no Sha256, so RequestUpdate can only send the digits of their label.
                var labels = ParseStringArray(json, "firmware_list");
                foreach (var label in labels) {
                    list.Add(new SfotaFirmwareVersion {
                        Label = label,
                        Version = label
                    });
                }
            }
            return list;
        }

        private static string SelectTypeDisplayName(string nameDefault, string nameHant, string nameHans, string nameEn) {
            // zh_CN prefers the Simplified name, zh_HK the Traditional name, and every other
            // locale the English name, each falling back to the default name. If that still leaves
            // nothing, the first non-empty of default, Traditional, Simplified and English is
            // used. For example, an English locale with only a Traditional name gets the
            // Traditional name. The result is never null.
            var locale = LocaleHelper.CurrentLocale;
            string pick = nameDefault;
            if (locale == PluginCore.Localization.LocaleVersion.zh_CN) {
                pick = !string.IsNullOrEmpty(nameHans) ? nameHans : nameDefault;
            } else if (locale == PluginCore.Localization.LocaleVersion.zh_HK) {
                pick = !string.IsNullOrEmpty(nameHant) ? nameHant : nameDefault;
            } else {
                pick = !string.IsNullOrEmpty(nameEn) ? nameEn : nameDefault;
            }
            if (string.IsNullOrEmpty(pick)) {
                if (!string.IsNullOrEmpty(nameDefault)) pick = nameDefault;
                else if (!string.IsNullOrEmpty(nameHant)) pick = nameHant;
                else if (!string.IsNullOrEmpty(nameHans)) pick = nameHans;
                else if (!string.IsNullOrEmpty(nameEn)) pick = nameEn;
            }
            return pick ?? string.Empty;
        }

        private static List<string> ParseStringArray(string json, string key) {
            var list = new List<string>();
            if (string.IsNullOrEmpty(json) || string.IsNullOrEmpty(key)) return list;
            var keyPos = "\"" + key + "\"";
            var idx = json.IndexOf(keyPos, StringComparison.OrdinalIgnoreCase);
            if (idx < 0) return list;
            var arrStart = json.IndexOf('[', idx);
            if (arrStart < 0) return list;
            var arrEnd = json.IndexOf(']', arrStart);
            if (arrEnd < 0) return list;
            var inner = json.Substring(arrStart + 1, arrEnd - arrStart - 1);
            // Items are split on commas and stripped of spaces and quotes, so a value that itself
            // contains a comma becomes two items.
            var parts = inner.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var part in parts) {
                var val = part.Trim().Trim('\"');
                if (!string.IsNullOrEmpty(val)) list.Add(SfotaHttp.UnescapeJson(val));
            }
            return list;
        }

        private static string ExtractField(string json, string field) {
            if (string.IsNullOrEmpty(json) || string.IsNullOrEmpty(field)) return null;
            // Only quoted string values match, and the captured value ends at the next double
            // quote. The closing quote in the key pattern keeps "version" from matching
            // "version_label". The first match anywhere in the text wins, including one inside a
            // nested object.
            var match = Regex.Match(json, "\"" + Regex.Escape(field) + "\"\\s*:\\s*\"([^\"]*)\"", RegexOptions.IgnoreCase);
            return match.Success ? SfotaHttp.UnescapeJson(match.Groups[1].Value) : null;
        }

        private static int ExtractFieldInt(string json, string field) {
            if (string.IsNullOrEmpty(json) || string.IsNullOrEmpty(field)) return 0;
            // Only unquoted integers match. A quoted number, or a value outside the int range,
            // gives 0, and a decimal such as 5.5 gives its leading digits, 5.
            var match = Regex.Match(json, "\"" + Regex.Escape(field) + "\"\\s*:\\s*(-?\\d+)", RegexOptions.IgnoreCase);
            int val;
            return match.Success && int.TryParse(match.Groups[1].Value, out val) ? val : 0;
        }

        private static void AppendTypePayload(StringBuilder sb, SfotaFirmwareType type) {
            if (type == null) return;
            // A positive type id is sent alone. The slug is sent only when there is no id, and
            // nothing is sent when both are missing.
            if (type.Id > 0) {
                sb.Append(",\"type_id\":").Append(type.Id);
                return;
            }
            if (!string.IsNullOrEmpty(type.Slug)) {
                sb.Append(",\"type_slug\":\"").Append(SfotaHttp.EscapeJson(type.Slug)).Append("\"");
            }
        }

        private static string ExtractObject(string json, string field) {
            if (string.IsNullOrEmpty(json) || string.IsNullOrEmpty(field)) return null;
            var keyPos = json.IndexOf("\"" + field + "\"", StringComparison.OrdinalIgnoreCase);
            if (keyPos < 0) return null;
            // The object starts at the first '{' after the key and ends at the brace that brings
            // the depth back to 0. An unclosed object gives null.
            var objStart = json.IndexOf('{', keyPos);
            if (objStart < 0) return null;
            int depth = 0;
            for (int i = objStart; i < json.Length; i++) {
                if (json[i] == '{') depth++;
                if (json[i] == '}') depth--;
                if (depth == 0) return json.Substring(objStart, i - objStart + 1);
            }
            return null;
        }
    }

    internal sealed class SfotaApiResult<T> {
        /// <summary>
        /// Instances are created only through Success, which leaves the error fields null, or
        /// through Fail, which sets Data to its default.
        /// </summary>
        private SfotaApiResult(bool success, T data, string errorCode, string errorMessage) {
            IsSuccess = success;
            Data = data;
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
        }
        public bool IsSuccess { get; private set; }
        public string ErrorCode { get; private set; }
        public string ErrorMessage { get; private set; }
        public T Data { get; private set; }

        public static SfotaApiResult<T> Success(T data) {
            return new SfotaApiResult<T>(true, data, null, null);
        }
        public static SfotaApiResult<T> Fail(string code, string message) {
            return new SfotaApiResult<T>(false, default(T), code, message);
        }
    }

    internal sealed class SfotaUserInfo {
        public string UserName { get; set; }
    }

    internal sealed class SfotaClientConfig {
        public int DownloadMode { get; set; }
        public int TypeId { get; set; }
        public string TypeSlug { get; set; }
        public string TypeName { get; set; }
        public string VersionLabel { get; set; }
        public string Status { get; set; }
        public int TtlMinutes { get; set; }
        public SfotaAssignedFirmware AssignedFirmware { get; set; }
    }

    internal sealed class SfotaAssignedFirmware {
        public int Id { get; set; }
        public int TypeId { get; set; }
        public string TypeSlug { get; set; }
        public string TypeName { get; set; }
        public string Version { get; set; }
        public string VersionLabel { get; set; }
    }

    internal sealed class SfotaFirmwareType {
        public int Id { get; set; }
        public string Slug { get; set; }
        public string DisplayName { get; set; }
        public string NameDefault { get; set; }
        public string NameZhHant { get; set; }
        public string NameZhHans { get; set; }
        public string NameEn { get; set; }
    }

    internal sealed class SfotaFirmwareVersion {
        public int Id { get; set; }
        public string Version { get; set; }
        public string Label { get; set; }
        public string Sha256 { get; set; }
    }

    internal sealed class SfotaRequestUpdateOptions {
        public int DownloadMode { get; set; }
        public SfotaFirmwareType Type { get; set; }
        public SfotaFirmwareVersion Firmware { get; set; }
    }

    internal sealed class SfotaRequestUpdateResult {
        public string PairingCode { get; set; }
        public string DownloadUrl { get; set; }
        public string Token { get; set; }
    }

    internal sealed class SfotaReportPayload {
        public string PairingCode { get; set; }
        public int DeviceModel { get; set; }
        public int Result { get; set; }
        public string ErrorCode { get; set; }
        public string Message { get; set; }
        public string MetaJson { get; set; }
    }
}
