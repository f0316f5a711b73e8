// Replacement of the app's own backend: every answer is computed from what the app sends and what this
// server keeps (users, tokens, cart records and orders in memory; each user's stored files under its store
// folder; the SkyDrive accounts, folder tree, pricing list and shops under its data folder).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace AllaZa.Server
{
    public class BackendServer
    {
        private static readonly string EmptyHash = Md5("");
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Tempuri = "http://tempuri.org/";
        private static readonly XNamespace Nil = "http://www.w3.org/2001/XMLSchema-instance";

        private readonly string _data;
        private readonly string _store;
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, JObject> _users = new Dictionary<string, JObject>();
        private readonly Dictionary<int, JObject> _cart = new Dictionary<int, JObject>();
        private readonly Dictionary<string, JObject> _orders = new Dictionary<string, JObject>();
        private readonly List<string> _notificationUrls = new List<string>();
        private int _lastOrderId;

        public BackendServer(string dataFolder, string storeFolder)
        {
            _data = dataFolder;
            _store = storeFolder;
        }

        /// <summary>The PayPal stand-in approves a payment only after this is set (a test's own call).</summary>
        public bool PaypalPays { get; set; }

        /// <summary>While this names a REST method or a SOAP operation, its calls fail with a server error (a test's own call).</summary>
        public string Failing { get; set; }

        /// <summary>"user url" for each push channel registered through NotiUtility.</summary>
        public IList<string> NotificationUrls { get { lock (_notificationUrls) return _notificationUrls.ToList(); } }

        /// <summary>The folder of a user's stored files.</summary>
        public string FilesOf(int userId)
        {
            return Path.Combine(_store, "files", userId.ToString(CultureInfo.InvariantCulture));
        }

        public void Start(string prefix)
        {
            _listener.Prefixes.Add(prefix);
            _listener.Start();
            new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = _listener.GetContext(); }
                    catch (Exception) { return; }
                    Handle(context);
                }
            }) { IsBackground = true }.Start();
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            int status = 200;
            string contentType = "application/json";
            string answer;
            byte[] bytes = null;
            try
            {
                string path = request.Url.AbsolutePath.TrimEnd('/');
                NameValueCollection form = ParseQuery(request.Url.Query);
                if (request.ContentType != null && request.ContentType.StartsWith("application/x-www-form-urlencoded"))
                    form.Add(ParseQuery(body));
                string host = request.Url.GetLeftPart(UriPartial.Authority);
                if (Failing != null && (form["method"] ?? request.Headers["SOAPAction"] ?? "").Trim('"').EndsWith(Failing))
                    throw new InvalidOperationException(Failing + " failed");
                switch (path)
                {
                    case "/Account": answer = Account(form, out status); break;
                    case "/General": answer = General(form, out status); break;
                    case "/ShoppingCart": answer = ShoppingCart(form, body, host, out status); break;
                    case "/DocDownload.asmx":
                    case "/SkydriveAccess.asmx":
                    case "/NotiUtility.svc":
                        contentType = "text/xml; charset=utf-8";
                        answer = SoapCall(XDocument.Parse(body), host);
                        break;
                    case "/paypal/checkout":
                        string token = form["token"];
                        if (token == null || !_orders.ContainsKey(token))
                        {
                            status = 404;
                            answer = "";
                            break;
                        }
                        // Unlike PayPal, which shows the buyer a sign-in and approval page first,
                        // this redirects at once to success or cancel, decided only by PaypalPays.
                        status = 302;
                        context.Response.RedirectLocation = PaypalPays
                            ? host + "/paypal/success?token=" + token + "&PayerID=" + _orders[token].Value<int>("OrderedBy")
                            : host + "/paypal/cancel?token=" + token;
                        answer = "";
                        break;
                    case "/paypal/success":
                    case "/paypal/cancel":
                        contentType = "text/html";
                        answer = "<html><body>" + path.Substring("/paypal/".Length) + "</body></html>";
                        break;
                    default:
                        string[] parts = path.Split('/');
                        string file = parts.Length == 4 && parts[1] == "files" ? Path.Combine(_store, "files", Path.GetFileName(parts[2]), Path.GetFileName(Uri.UnescapeDataString(parts[3]))) : "";
                        status = File.Exists(file) ? 200 : 404;
                        contentType = "application/octet-stream";
                        bytes = status == 200 ? File.ReadAllBytes(file) : null;
                        answer = "";
                        break;
                }
            }
            catch (Exception ex)
            {
                status = 500;
                answer = ex.Message;
            }
            bytes = bytes ?? Encoding.UTF8.GetBytes(answer);
            context.Response.StatusCode = status;
            context.Response.StatusDescription = status.ToString(CultureInfo.InvariantCulture);
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        #region REST

        private string Account(NameValueCollection form, out int status)
        {
            string userName = form["username"] ?? "";
            string password = form["password"] ?? EmptyHash;
            JObject user;
            _users.TryGetValue(userName, out user);
            status = 200;
            switch (form["method"])
            {
                case "login":
                    if (userName == "" || password == EmptyHash) status = 603;
                    else if (user == null) status = 601;
                    else if (user.Value<string>("Password") != password) status = 550;
                    else user["VelvarenToken"] = Guid.NewGuid().ToString("N");
                    break;
                case "register":
                    if (userName == "" || password == EmptyHash) status = 603;
                    else if (user != null) status = 604;
                    else
                    {
                        int contactNum;
                        int.TryParse(form["contactnum"], out contactNum);
                        user = new JObject
                        {
                            ["RegisteredUserID"] = _users.Count + 1,
                            ["UserName"] = userName,
                            ["Password"] = password,
                            ["Email"] = form["email"],
                            ["ContactNum"] = contactNum,
                            ["FirstName"] = form["firstname"],
                            ["LastName"] = form["lastname"],
                            ["VelvarenToken"] = ""
                        };
                        _users[userName] = user;
                    }
                    break;
                case "changepassword":
                    if (!SignedIn(form)) status = 550;
                    else if (user.Value<string>("Password") != password) status = 550;
                    else if ((form["newpassword"] ?? EmptyHash) == EmptyHash) status = 603;
                    else user["Password"] = form["newpassword"];
                    break;
                default:
                    status = 404;
                    break;
            }
            return status == 200 ? user.ToString() : "";
        }

        private string General(NameValueCollection form, out int status)
        {
            status = form["method"] == "getshop" ? 200 : 404;
            return status == 200 ? File.ReadAllText(Path.Combine(_data, "shops.json")) : "";
        }

        private string ShoppingCart(NameValueCollection form, string body, string host, out int status)
        {
            status = 200;
            if (!SignedIn(form))
            {
                status = 550;
                return "";
            }
            switch (form["method"])
            {
                case "getprice":
                    return File.ReadAllText(Path.Combine(_data, "pricing.json"));
                case "getorderid":
                    return new JObject { ["OrderID"] = Interlocked.Increment(ref _lastOrderId).ToString(CultureInfo.InvariantCulture) }.ToString();
                case "uploadfile":
                    return UploadFile(form, host);
                case "getpaypaltoken":
                    JObject order = JObject.Parse(body);
                    if (order.Value<int>("OrderedBy") != _users[form["username"]].Value<int>("RegisteredUserID")
                        || !JArray.Parse(File.ReadAllText(Path.Combine(_data, "shops.json"))).Any(s => s.Value<int>("ShopID") == order.Value<int>("SelectedShopID"))
                        || !order["SelectedFileList"].Any() || order["SelectedFileList"].Any(f => !_cart.ContainsKey(f.Value<int>("FileID"))))
                    {
                        status = 550;
                        return "";
                    }
                    string token = "EC-" + order.Value<int>("OrderID") + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);
                    _orders[token] = order;
                    return new JObject { ["Token"] = token }.ToString();
                default:
                    status = 404;
                    return "";
            }
        }

        private bool SignedIn(NameValueCollection form)
        {
            JObject user;
            return _users.TryGetValue(form["username"] ?? "", out user)
                && user.Value<string>("VelvarenToken") != "" && user.Value<string>("VelvarenToken") == form["velvarentoken"];
        }

        /// <summary>Puts the user's stored file into the cart: the cart record JSON, "" when there is no such file.</summary>
        private string UploadFile(NameValueCollection form, string host)
        {
            int userId = _users[form["username"]].Value<int>("RegisteredUserID");
            string file = Path.Combine(FilesOf(userId), Path.GetFileName(form["filename"] ?? ""));
            if (!File.Exists(file))
                return "";
            int fileId = _cart.Count + 1;
            string storedName = fileId + "_" + Path.GetFileName(file);
            JObject record = new JObject
            {
                ["FileID"] = fileId,
                ["RegisteredUserID"] = userId,
                ["OriginalFileName"] = Path.GetFileName(file),
                ["FileName"] = storedName,
                ["FileLink"] = host + "/files/" + userId + "/" + Uri.EscapeDataString(Path.GetFileName(file)),
                ["PageCount"] = PageCount(file),
                ["UpdatedTime"] = DateTime.Now
            };
            _cart[fileId] = record;
            return record.ToString();
        }

        /// <summary>Pages of a stored document: a PDF's page objects; else one page per 50 lines of text.</summary>
        private static int PageCount(string file)
        {
            string content = File.ReadAllText(file, Encoding.GetEncoding("ISO-8859-1"));
            if (Path.GetExtension(file).ToLowerInvariant() == ".pdf")
                return Math.Max(1, Regex.Matches(content, @"/Type\s*/Page(?!s)").Count);
            int lines = content.Split('\n').Length;
            return Math.Max(1, (lines + 49) / 50);
        }

        #endregion

        #region SOAP

        private string SoapCall(XDocument envelope, string host)
        {
            XElement call = envelope.Root.Element(Soap + "Body").Elements().First();
            Func<string, XElement> arg = name => call.Elements().First(e => e.Name.LocalName == name);
            Func<string, string> text = name => arg(name).Attribute(Nil + "nil") != null ? null : arg(name).Value;
            string operation = call.Name.LocalName;
            object result;
            switch (operation)
            {
                case "GetDownloadFiles":
                    string folder = FilesOf(int.Parse(text("m_userId"), CultureInfo.InvariantCulture));
                    result = (Directory.Exists(folder) ? Directory.GetFiles(folder).OrderBy(f => f) : Enumerable.Empty<string>())
                        .Select(f => new XElement(Tempuri + "FileItem",
                            new XElement(Tempuri + "CreateTime", File.GetLastWriteTime(f).ToString("s", CultureInfo.InvariantCulture)),
                            new XElement(Tempuri + "FileName", Path.GetFileName(f)),
                            new XElement(Tempuri + "FileSize", new FileInfo(f).Length),
                            new XElement(Tempuri + "FileUrl", host + "/files/" + Path.GetFileName(folder) + "/" + Uri.EscapeDataString(Path.GetFileName(f))),
                            new XElement(Tempuri + "Format", FormatOf(f)))).ToList();
                    break;
                case "UploadFileToServer":
                    NameValueCollection query = ParseQuery(new Uri(text("m_url")).Query);
                    bool owner = SignedIn(query) && _users[query["username"]].Value<int>("RegisteredUserID").ToString(CultureInfo.InvariantCulture) == text("m_userId");
                    query["filename"] = text("m_fileName");
                    result = owner ? UploadFile(query, host) : "";
                    break;
                case "LoginToSkydrive":
                    result = SkydriveAccount(text("m_username"), text("m_password")) != null ? "true" : "false";
                    break;
                case "GetSkydriveName":
                    JToken account = SkydriveAccount(text("m_username"), text("m_password"));
                    result = account == null ? "" : account.Value<string>("Name");
                    break;
                case "GetRoots":
                    result = SkydriveItems(text("m_username"), text("m_password"), "");
                    break;
                case "GetChildsFolderFiles":
                    result = SkydriveItems(text("m_username"), text("m_password"), ItemId(arg("m_item")));
                    break;
                case "DownloadSkydriveFile":
                    string source = SkydrivePath(text("m_username"), text("m_password"), ItemId(arg("m_item")));
                    JObject user;
                    if (source == null || !File.Exists(source) || !_users.TryGetValue(text("m_velvarenUsername") ?? "", out user))
                    {
                        result = "";
                        break;
                    }
                    string target = FilesOf(user.Value<int>("RegisteredUserID"));
                    Directory.CreateDirectory(target);
                    File.Copy(source, Path.Combine(target, Path.GetFileName(source)), true);
                    result = Path.GetFileName(source);
                    break;
                case "RegisterNotification":
                    lock (_notificationUrls)
                        _notificationUrls.Add(text("m_username") + " " + text("m_url"));
                    result = null;
                    break;
                default:
                    result = null;
                    break;
            }
            XElement response = new XElement(Tempuri + operation + "Response");
            if (result != null)
                response.Add(new XElement(Tempuri + operation + "Result", result));
            return new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap),
                new XElement(Soap + "Body", response))).ToString();
        }

        private static string FormatOf(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".doc": case ".docx": return "Doc";
                case ".ppt": case ".pptx": return "Ppt";
                case ".xls": case ".xlsx": return "Xls";
                case ".pdf": return "Pdf";
                default: return "Other";
            }
        }

        private static string ItemId(XElement item)
        {
            XElement id = item.Descendants().FirstOrDefault(e => e.Name.LocalName == "Id");
            return id == null ? "" : id.Value;
        }

        private JToken SkydriveAccount(string userName, string password)
        {
            return JArray.Parse(File.ReadAllText(Path.Combine(_data, "skydrive", "accounts.json")))
                .FirstOrDefault(a => a.Value<string>("UserName") == userName && a.Value<string>("Password") == password);
        }

        /// <summary>The full path of an item of the account's drive, null when it is outside the drive.</summary>
        private string SkydrivePath(string userName, string password, string id)
        {
            JToken account = SkydriveAccount(userName, password);
            if (account == null)
                return null;
            string drive = Path.GetFullPath(Path.Combine(_data, "skydrive", account.Value<string>("Folder")));
            string path = Path.GetFullPath(Path.Combine(drive, id));
            return path == drive || path.StartsWith(drive + Path.DirectorySeparatorChar) ? path : null;
        }

        private List<XElement> SkydriveItems(string userName, string password, string id)
        {
            string folder = SkydrivePath(userName, password, id);
            if (folder == null || !Directory.Exists(folder))
                return null;
            string drive = SkydrivePath(userName, password, "");
            return Directory.GetDirectories(folder).OrderBy(d => d).Select(d => WebItem(d, drive, "Folder"))
                .Concat(Directory.GetFiles(folder).OrderBy(f => f).Select(f => WebItem(f, drive, "File"))).ToList();
        }

        private static XElement WebItem(string path, string drive, string type)
        {
            return new XElement(Tempuri + "WebItem", new XElement(Tempuri + "WebItemInfo",
                new XElement(Tempuri + "Id", path.Substring(drive.Length).TrimStart(Path.DirectorySeparatorChar)),
                new XElement(Tempuri + "ItemType", type),
                new XElement(Tempuri + "Name", Path.GetFileName(path))));
        }

        #endregion

        /// <summary>The fields of a query string or form body (System.Web is not loaded: under Mono it would make
        /// the app's SOAP clients in a hosting process read web.config).</summary>
        private static NameValueCollection ParseQuery(string query)
        {
            NameValueCollection fields = new NameValueCollection();
            foreach (string pair in query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = pair.Split(new[] { '=' }, 2);
                fields.Add(WebUtility.UrlDecode(parts[0]), parts.Length > 1 ? WebUtility.UrlDecode(parts[1]) : "");
            }
            return fields;
        }

        private static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }
    }
}
