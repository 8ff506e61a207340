/*
 * Runs as a Windows service that regularly pulls accounting and inventory data for each property
 * from a remote API and stores it through UpdateService. OnStart starts a thread that arms a
 * one-shot timer. When the timer fires, SchedularCallback runs Upload and then calls
 * ScheduleService again to arm the next run. Upload reads the property list and handles each
 * configured module in turn: it gets a bearer token, downloads a protobuf payload, turns it into
 * JSON, passes it to InsertData, and then records the outcome with UpdateDate. If the last sync is
 * more than one day old, scheduling uses the interval instead of the daily time.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ProtoBuf;
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using ZalraVia.Models;
using static ZalraVia.Models.AccountsModel;
using static ZalraVia.Models.InventoryModel;

namespace CyveBex
{
    public partial class clsPowerBIService : ServiceBase
    {
        /// <summary>
        /// This retry counter is shared by all instances. Upload raises it on an exception and
        /// retries only while it is below 2, then resets it to 0.
        /// </summary>
        private static int cnt =0;

        /// <summary>
        /// ScheduleService replaces this timer on every call. It is armed with Timeout.Infinite as
        /// the period, so each firing must be followed by a new ScheduleService call to schedule
        /// the next run.
        /// </summary>
        public Timer Schedular;
        /// <summary>
        /// This is parsed when the instance is created, so a missing or malformed ScheduledTime
        /// setting makes construction throw. ScheduleService reads the setting again into its own
        /// local.
        /// </summary>
        DateTime scheduledTime = DateTime.Parse(ConfigurationManager.AppSettings["ScheduledTime"]);
        clsCommon LobjCom = new clsCommon();
        public clsPowerBIService()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Runs the service logic outside the service host: OnStart arms the timer on a background
        /// thread, and Upload then runs at once on the calling thread.
        /// </summary>
        public void OnDebug()
        {
            OnStart(null);
            Upload();
        }

        protected override void OnStart(string[] args)
        {
            // Start an immediate/temporary background thread to kickstart the service, so that windows doesn't take too long to startup the service - or else it seems to throw an error which makes it stop again... 
            Thread t = new Thread(new ThreadStart(ScheduleService));
            t.Start();
        }

        protected override void OnStop()
        {
            LobjCom.WriteLogInfoDetails("Service stopped", null, null, null);
            this.Schedular.Dispose();
        }

        /// <summary>
        /// Works out how long to wait until the next run and arms the timer once. It is called from
        /// the OnStart thread and again at the end of each timer callback.
        /// </summary>
        public void ScheduleService()
        {
            LobjCom.WriteLogInfoDetails("ScheduleService_ag", null, null, null);
            try
            {
                Schedular = new Timer(new TimerCallback(SchedularCallback));
                string mode = ConfigurationManager.AppSettings["Mode"].ToUpper();
                DateTime scheduledTime = DateTime.MinValue;
                DateTime lastSyncDate = GetLastSyncDate();

                // Check if there is more than one day gap
                bool hasGap = (DateTime.Today - lastSyncDate.Date).Days > 1;

                // Example: if today is the 10th and the last sync was the 8th, the gap is 2 days,
                // so the interval branch runs even in DAILY mode; a last sync on the 9th gives 1
                // day and keeps the daily schedule. The two conditions exclude each other, so at
                // most one branch arms the timer. Any Mode other than DAILY or INTERVAL, with no
                // gap, arms neither branch and schedules no run.
                if (mode == "DAILY" && !hasGap)
                {
                    //Get the Scheduled Time from AppSettings.
                    scheduledTime = DateTime.Parse(ConfigurationManager.AppSettings["ScheduledTime"]);

                    // Parsing a time-only value such as "02:00" gives that time today. At 10:30
                    // that time has passed, so tomorrow at 02:00 is used.
                    if (DateTime.Now > scheduledTime)
                    {
                        //If Scheduled Time is passed set Schedule for next day.
                        scheduledTime = scheduledTime.AddDays(1);
                    }
                    // Continuing that example, the wait is 15.5 hours, a due time of 55,800,000
                    // ms; a full day, 86,400,000 ms, still fits in an int.
                    TimeSpan timeSpan = scheduledTime - DateTime.Now;
                    if (timeSpan <= TimeSpan.Zero)
                        timeSpan = TimeSpan.FromDays(1);
                    int dueTime = Convert.ToInt32(timeSpan.TotalMilliseconds);
                    this.Schedular.Change(dueTime, Timeout.Infinite);
                }

                if (mode == "INTERVAL" || hasGap)
                {
                    //Get the Interval in Minutes from AppSettings.
                    int intervalMinutes = Convert.ToInt32(ConfigurationManager.AppSettings["IntervalMinutes"]);

                    //Set the Scheduled Time by adding the Interval to Current Time.
                    scheduledTime = DateTime.Now.AddMinutes(intervalMinutes);
                    // This is true only for a zero or negative IntervalMinutes. Adding the
                    // interval again still leaves the time not in the future, so the clamp below
                    // makes the timer fire at once.
                    if (DateTime.Now > scheduledTime)
                    {
                        //If Scheduled Time is passed set Schedule for the next Interval.
                        scheduledTime = scheduledTime.AddMinutes(intervalMinutes);
                    }

                    TimeSpan timeSpan = scheduledTime - DateTime.Now;
                    if (timeSpan <= TimeSpan.Zero)
                        timeSpan = TimeSpan.Zero;
                    // Example: an IntervalMinutes of 30 gives a due time of 1,800,000 ms.
                    int dueTime = Convert.ToInt32(timeSpan.TotalMilliseconds);
                    this.Schedular.Change(dueTime, Timeout.Infinite);
                }
                
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown. If it happened before Change was
                // called, the timer stays unarmed and no later run is scheduled.
                LobjCom.WriteLogInfoDetails("Service error", null, null, ex);
               
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. Upload, including any retry wait, finishes before
        /// ScheduleService arms the next firing, so each interval counts from the end of the
        /// previous run.
        /// </summary>
        private void SchedularCallback(object e)
        {
            LobjCom.WriteLogInfoDetails("Service Started", null, null, null);
            //This is the method to run when the timer is raised.
            Upload();
            ScheduleService();
        }

        /// <summary>
        /// Processes every property row returned by GetAPIDetails. Any exception stops the
        /// remaining rows, and the catch below retries the whole pass from the first row.
        /// </summary>
        public void Upload()
        {
            LobjCom.WriteLogInfoDetails("Upload()_ag", null, null, null);
            try
            {
                string UserId = string.Empty;
                string Password = string.Empty;
                string PropertyId = string.Empty;
                string BaseUrl = string.Empty;
                string URL, Input, Jwt,responseData;
                DateTime startdate,enddate;
                string ChainpropertyId="";
                UpdateService updateService = new UpdateService();
                DataTable dt = updateService.GetAPIDetails();
                bool flag = false;
                bool errorFlag;

                // The setting is upper-cased and split on '|', so "ap|gl|inv" becomes AP, GL and
                // INV. Names that match no case below fall to the default branch and are skipped.
                string[] modules = ConfigurationManager.AppSettings["Module"].ToUpper().Split('|');
                LobjCom.WriteLogInfoDetails("Upload()_before_loop", null, null, null);
                LobjCom.WriteLogInfoDetails(dt.Rows.Count.ToString(), null, null, null);
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        LobjCom.WriteLogInfoDetails("Upload()_In_loop", null, null, null);
                        UserId = LobjCom.PFString(dt.Rows[i]["UserId"]);
                        Password = LobjCom.PFString(dt.Rows[i]["Password"]);
                        PropertyId = LobjCom.PFString(dt.Rows[i]["PropertyId"]);
                        BaseUrl = LobjCom.PFString(dt.Rows[i]["BaseUrl"]);
                        ChainpropertyId = LobjCom.PFString(dt.Rows[i]["ChainPropertyId"]);
                        startdate = LobjCom.PFDatetime(dt.Rows[i]["Startdate"]);
                        string fdate = startdate.ToString("yyyy-MM-dd HH:mm:ss");
                        enddate = LobjCom.PFDatetime(dt.Rows[i]["EndDate"]);
                        string tdate = enddate.ToString("yyyy-MM-dd HH:mm:ss");
                        errorFlag = false;

                        // Modules run in the configured order. errorFlag stops the remaining
                        // modules of this row after the first InsertData call that returns false.
                        foreach (string s in modules)
                        {
                            switch (s)
                            {
                                case "AP":
                                    URL = BaseUrl + "/alrolor/accounts/accounts-payable?chain_property_id=" + ChainpropertyId + "&property_id=" + PropertyId + "&date_from=" + fdate + "&date_to=" + tdate;
                                    // Each module asks for its own fresh token before it fetches
                                    // data.
                                    Input = Encrypt(PropertyId, UserId, Password); //Encrypt the Input using Property ID, User ID and Password.
                                    Jwt = GetJwtToken(BaseUrl, Input); // get the result token.
                                    responseData = GetAPIData(URL, Jwt, "ap");
                                    LobjCom.WriteLogInfoDetails("Service Executes before ds:", UserId, PropertyId, null);
                                    flag = updateService.InsertData(responseData, PropertyId, "ap");
                                    if (!flag)
                                        errorFlag = true;
                                    break;

                                case "AR":
                                    URL = BaseUrl + "/alrolor/accounts/accounts-receivable?chain_property_id=" + ChainpropertyId + "&property_id=" + PropertyId + "&date_from=" + fdate + "&date_to=" + tdate;
                                    Input = Encrypt(PropertyId, UserId, Password); //Encrypt the Input using Property ID, User ID and Password.
                                    Jwt = GetJwtToken(BaseUrl, Input); // get the result token.
                                    responseData = GetAPIData(URL, Jwt, "ar");
                                    LobjCom.WriteLogInfoDetails("Service Executes before ds:", UserId, PropertyId, null);
                                    flag = updateService.InsertData(responseData, PropertyId, "ar");
                                    if (!flag)
                                        errorFlag = true;
                                    break;

                                case "GL":
                                    URL = BaseUrl + "/alrolor/accounts/general-ledger?chain_property_id=" + ChainpropertyId + "&property_id=" + PropertyId + "&date_from=" + fdate + "&date_to=" + tdate;
                                    Input = Encrypt(PropertyId, UserId, Password); //Encrypt the Input using Property ID, User ID and Password.
                                    Jwt = GetJwtToken(BaseUrl, Input); // get the result token.
                                    responseData = GetAPIData(URL, Jwt, "gl");
                                    LobjCom.WriteLogInfoDetails("Service Executes before ds:", UserId, PropertyId, null);
                                    flag = updateService.InsertData(responseData, PropertyId, "gl");
                                    if (!flag)
                                        errorFlag = true;
                                    break;

                                case "BN":
                                    URL = BaseUrl + "/alrolor/accounts/bank?chain_property_id=" + ChainpropertyId + "&property_id=" + PropertyId + "&date_from=" + fdate + "&date_to=" + tdate;
                                    Input = Encrypt(PropertyId, UserId, Password); //Encrypt the Input using Property ID, User ID and Password.
                                    Jwt = GetJwtToken(BaseUrl, Input); // get the result token.
                                    responseData = GetAPIData(URL, Jwt, "bn");
                                    LobjCom.WriteLogInfoDetails("Service Executes before ds:", UserId, PropertyId, null);
                                    flag = updateService.InsertData(responseData, PropertyId, "bn");
                                    if (!flag)
                                        errorFlag = true;
                                    break;

                                case "INV":
                                    // Unlike the accounts endpoints, the inventory URL carries no
                                    // chain_property_id. Its payload is decoded with the key
                                    // "inventory" but stored with the module "inv", which sends it
                                    // to the inventory procedure.
                                    URL = BaseUrl + "/alrolor/inventory/inventory?property_id=" + PropertyId + "&date_from=" + fdate + "&date_to=" + tdate;
                                    Input = Encrypt(PropertyId, UserId, Password); //Encrypt the Input using Property ID, User ID and Password.
                                    Jwt = GetJwtToken(BaseUrl, Input); // get the result token.
                                    responseData = GetAPIData(URL, Jwt, "inventory");
                                    LobjCom.WriteLogInfoDetails("Service Executes before ds:", UserId, PropertyId, null);
                                    flag = updateService.InsertData(responseData, PropertyId, "inv");
                                    if (!flag)
                                        errorFlag = true;
                                    break;

                                default:
                                    break;
                            }

                            if (errorFlag)
                                break;
                        }

                        // flag holds only the most recent InsertData result, so "Y" means the last
                        // module that ran succeeded. flag is declared outside the row loop, so a
                        // row where no module ran keeps the previous row's value.
                        if (flag)
                        {
                            updateService.UpdateDate(PropertyId, "Y");
                        }
                        else
                        {
                            updateService.UpdateDate(PropertyId, "N");
                        }

                    }
                }

                LobjCom.WriteLogInfoDetails("Service Executes:", UserId, PropertyId, null);
            }
            catch (Exception ex)
            {
                // Trace: a first failure sets cnt to 1, waits three minutes and runs Upload again.
                // If that run also fails, its catch sets cnt to 2, skips the retry and resets cnt
                // to 0, so each scheduled run retries at most once.
                cnt = cnt + 1;
                LobjCom.WriteLogInfoDetails("Service Exception:", null, null, ex);
                if(cnt < 2)
                {
                    Thread.Sleep(TimeSpan.FromMinutes(3));
                    Upload();
                }             
                cnt = 0;
            }
        }
        /// <summary>
        /// Reads EndDate with ExecuteScalar, which returns the first column of the first row the
        /// query yields. The query has no ordering, so with several rows the server decides which
        /// EndDate is used. This method uses the "Test" connection string rather than
        /// clsCommon.GetConnection.
        /// </summary>
        private DateTime GetLastSyncDate()
        {
            LobjCom.WriteLogInfoDetails("GetLastSyncDate", null, null, null);
            DateTime lastSyncDate;
            string BKconnectionStr = ConfigurationManager.ConnectionStrings["Test"].ConnectionString;


            using (SqlConnection connection = new SqlConnection(BKconnectionStr))
            {
                string query = @"SELECT EndDate 
                         FROM melreno..property_details";

                using (SqlCommand cmd = new SqlCommand(query, connection))
                {
                    LobjCom.WriteLogInfoDetails("GetLastSyncDate", null, null, null);
                    connection.Open();

                    object result = cmd.ExecuteScalar();
                    LobjCom.WriteLogInfoDetails("GetLastSyncDate", null, null, null);
                    // A null or DBNull result falls back to yesterday, which ScheduleService
                    // treats as no gap.
                    if (result != null && result != DBNull.Value)
                    {
                        lastSyncDate = Convert.ToDateTime(result).Date; // only date part
                    }
                    else
                    {
                        // fallback to yesterday
                        lastSyncDate = DateTime.Today.AddDays(-1);
                    }
                }
            }
            return lastSyncDate;
        }

        /// <summary>
        /// Builds JSON with the fields propertyId, userId and password and Base64-encodes its UTF-8
        /// bytes. No key is involved, so the output decodes straight back to that JSON.
        /// </summary>
        private string Encrypt(string propertyId, string userId, string password)
        {
            string strInput = JsonConvert.SerializeObject(new { propertyId, userId, password });
            string webStrInput = Convert.ToBase64String(System.Text.ASCIIEncoding.UTF8.GetBytes(strInput));
            return webStrInput;
        }

        /// <summary>
        /// Posts the encoded credentials, wrapped in a LoginArg, to /authenticate/retrieve-token
        /// under baseUrl and reads result.accessToken from the JSON reply, blocking on .Result. The
        /// reply is parsed whatever its status code. If the reply has no "result" object, the
        /// second index throws, and the exception is logged and rethrown.
        /// </summary>
        private string GetJwtToken(string baseUrl, string encryptedInput)
        {
            string jwtToken = "";
            try
            {
                var jsonData = new LoginArg { Data = encryptedInput };
                string URL = baseUrl + "/authenticate/retrieve-token";

                using (var client = new System.Net.Http.HttpClient())
                {
                    client.BaseAddress = new Uri(URL);
                    client.DefaultRequestHeaders.Accept.Clear();
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    client.Timeout = TimeSpan.FromMinutes(5);


                    var stringContent = new StringContent(JsonConvert.SerializeObject(jsonData), Encoding.UTF8, "application/json");

                    var response = client.PostAsync(URL, stringContent).Result;
                    var result = JObject.Parse(response.Content.ReadAsStringAsync().Result);
                    jwtToken = (string)result["result"]["accessToken"];
                }
                return jwtToken;
            }
            catch (Exception ex)
            {
                this.LobjCom.WriteLogInfoDetails("GetJwtToken()", null, null, ex);
                throw ex;
            }
        }


        /// <summary>
        /// Sends a GET request with the bearer token and reads the JSON body into Result. It then
        /// decodes Result.result with protobuf-net into the model type chosen by endPoint and
        /// returns that model as indented JSON for InsertData.
        /// </summary>
        private string GetAPIData(string URL, string token, string endPoint)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL);
            request.Method = "GET";
            request.ContentType = "application/json";
            // Timeout is in milliseconds, so 54,000,000 ms is 15 hours.
            request.Timeout = 54000000;

            request.Headers.Add("Authorization", "Bearer " + token);


            try
            {
                var model = new object();
                using (Stream responseStream = request.GetResponse().GetResponseStream() ?? Stream.Null)
                    using (StreamReader responseStreamReader = new StreamReader(responseStream, true))
                    {
                        var data = JsonConvert.DeserializeObject<Result>(responseStreamReader.ReadToEnd());

                        MemoryStream memoryStream = new MemoryStream(data.result);
                        // An endPoint that matches no case leaves model as a bare object, which
                        // serializes to an empty JSON object.
                        switch (endPoint)
                        {
                            case "ap":
                                model = Serializer.Deserialize<AccountsPayable>(memoryStream);
                                break;

                            case "ar":
                                model = Serializer.Deserialize<AccountsReceivable>(memoryStream);
                                break;

                            case "gl":
                                model = Serializer.Deserialize<GeneralLedger>(memoryStream);
                                break;

                            case "bn":
                                model = Serializer.Deserialize<Bank>(memoryStream);
                                break;

                            case "inventory":
                                model = Serializer.Deserialize<Inventory>(memoryStream);
                                break;
                        }
                    }

                string JsonString = JsonConvert.SerializeObject(model, Newtonsoft.Json.Formatting.Indented);
                return JsonString;
            }
            catch (Exception ex)
            {
                LobjCom.WriteLogInfoDetails("Service Exception:", null, null, ex);
                throw ex;
            }
        }


    }
}
