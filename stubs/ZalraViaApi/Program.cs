// Property-management API stand-in (stubs/ZalraViaApi), not the real service: an HttpListener on
// 127.0.0.1 serving the token and module endpoints that CyveBex calls, from one JSON file of users
// and module data. Module data goes out as the real API's does: the project's own models
// serialized with protobuf-net, base64 inside JSON.
// Usage: mono ZalraViaApiStub.exe <api-data.json> <port>
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ProtoBuf;
using ZalraVia.Models;
using static ZalraVia.Models.AccountsModel;
using static ZalraVia.Models.InventoryModel;

namespace ZalraViaApiStub
{
    class Program
    {
        static readonly Dictionary<string, Type> Modules = new Dictionary<string, Type>
        {
            ["/alrolor/accounts/accounts-payable"] = typeof(AccountsPayable),
            ["/alrolor/accounts/accounts-receivable"] = typeof(AccountsReceivable),
            ["/alrolor/accounts/general-ledger"] = typeof(GeneralLedger),
            ["/alrolor/accounts/bank"] = typeof(Bank),
            ["/alrolor/inventory/inventory"] = typeof(Inventory),
        };

        static JObject data;
        static readonly ConcurrentDictionary<string, string> tokens = new ConcurrentDictionary<string, string>(); // token -> property

        static void Main(string[] args)
        {
            data = JObject.Parse(File.ReadAllText(args[0]));
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[1] + "/");
            listener.Start();
            Console.WriteLine("property-management API stand-in listening on 127.0.0.1:" + args[1]);
            while (true)
            {
                var context = listener.GetContext();
                int status;
                object body;
                try
                {
                    Type module;
                    if (context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath == "/authenticate/retrieve-token")
                        status = Token(context.Request, out body);
                    else if (context.Request.HttpMethod == "GET" && Modules.TryGetValue(context.Request.Url.AbsolutePath, out module))
                        status = Module(context.Request, module, out body);
                    else
                    {
                        status = 404;
                        body = new { message = "Not found" };
                    }
                }
                catch (Exception ex)
                {
                    status = 400;
                    body = new { message = ex.Message };
                }
                var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        // Body {"Data": base64 of {"propertyId","userId","password"}}: a new token for that property
        static int Token(HttpListenerRequest request, out object body)
        {
            LoginArg login;
            using (var reader = new StreamReader(request.InputStream))
                login = JsonConvert.DeserializeObject<LoginArg>(reader.ReadToEnd());
            var user = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(login.Data)));
            if (!data["users"].Any(u => new[] { "propertyId", "userId", "password" }.All(key => (string)u[key] == (string)user[key])))
            {
                body = new { message = "Invalid property, user or password" };
                return 401;
            }
            var token = Guid.NewGuid().ToString("N");
            tokens[token] = (string)user["propertyId"];
            body = new { message = "Success", result = new { accessToken = token } };
            return 200;
        }

        // The property's module, its records with a TransactionDate kept within date_from..date_to
        static int Module(HttpListenerRequest request, Type type, out object body)
        {
            string propertyId = request.QueryString["property_id"], owner;
            string authorization = request.Headers["Authorization"] ?? "";
            if (!authorization.StartsWith("Bearer ") || !tokens.TryGetValue(authorization.Substring(7), out owner) || owner != propertyId)
            {
                body = new { message = "Unauthorized" };
                return 401;
            }
            var from = DateTime.ParseExact(request.QueryString["date_from"], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            var to = DateTime.ParseExact(request.QueryString["date_to"], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            var records = data["properties"]?[propertyId]?[type.Name];
            object module = records == null ? Activator.CreateInstance(type) : records.ToObject(type);
            foreach (var list in type.GetProperties().Select(p => p.GetValue(module)).OfType<IList>())
            {
                var date = list.GetType().GetGenericArguments()[0].GetProperty("TransactionDate");
                if (date != null)
                    foreach (var record in list.Cast<object>().ToList())
                        if ((DateTime)date.GetValue(record) < from || (DateTime)date.GetValue(record) > to)
                            list.Remove(record);
            }
            var protobuf = new MemoryStream();
            Serializer.NonGeneric.Serialize(protobuf, module);
            body = new Result { message = "Success", result = protobuf.ToArray() };
            return 200;
        }
    }
}
