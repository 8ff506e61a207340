/*
 * Collects helpers for reading loosely typed values as strings or dates, for formatting dates from
 * lower-case day, month and year tokens, and for writing per-day log files in a Logs folder under
 * the application base directory. Each logging method builds its file name from the current short
 * date with '/' turned into '_'. On the first call of a day it creates the file with one row. On
 * later calls it reads the file into a DataSet, adds a row and rewrites the whole file. The
 * instance field dt is shared by WriteLogInfo, the append branch of WriteLogInfonew and fillRows,
 * so their calls on one instance affect each other.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml;


namespace CyveBex
{
    class clsCommon
    {
        /// <summary>
        /// Shared table slot. WriteLogInfo's error branch and WriteLogInfonew's append branch
        /// assign it and then reset it to null. fillRows adds rows to whatever it holds at the
        /// time.
        /// </summary>
        DataTable dt;

        /// <summary>
        /// Returns a new, unopened connection built from the "Test" connection string on every
        /// call. The caller opens it and disposes of it.
        /// </summary>
        public SqlConnection GetConnection()
        {
            return new SqlConnection(ConfigurationManager.ConnectionStrings["Test"].ConnectionString);
        }

        #region "Value Formats"
        /// <summary>
        /// Trims by default. For example, "  abc " becomes "abc" and null becomes "".
        /// </summary>
        public string PFString(Object LobjValue)
        {
            return PFString(LobjValue, true);
        }
        /// <summary>
        /// Null and DBNull both give "" rather than null, so callers can compare or concatenate the
        /// result without a null check.
        /// </summary>
        public string PFString(Object LobjValue, bool LbTrim)
        {
            string LsValue = null;
            try
            {
                //START - Convert the object to string
                if (!(LobjValue == System.DBNull.Value || LobjValue == null))
                {
                    LsValue = Convert.ToString(LobjValue);
                    if (LbTrim == true)
                    {
                        LsValue = LsValue.Trim();
                    }
                }
                else
                {
                    LsValue = "";
                }
                //END - Convert the object to string
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return LsValue;


        }
        /// <summary>
        /// Uses strict mode, so text that cannot be read as a date throws instead of being
        /// replaced.
        /// </summary>
        public DateTime PFDatetime(Object LobjValue)
        {
            return PFDatetime(LobjValue, false);

        }
        /// <summary>
        /// Reads a value as a DateTime. Missing input is swapped for a fixed 1 January 1900 string
        /// before it is parsed.
        /// </summary>
        public DateTime PFDatetime(Object LobjValue, bool LbIgnoreError)
        {


            // Null, DBNull and values whose string form is empty all go down the same fallback
            // path.
            if ((LobjValue == System.DBNull.Value || LobjValue == null))
            {
                LobjValue = "1jan1900";

            }
            else if (LobjValue.ToString().Length == 0)
            {
                LobjValue = "1jan1900";
            }

            // Holds the result when parsing is skipped. In lenient mode this value is returned
            // whenever Convert.ToDateTime throws.
            DateTime LdtValue = new DateTime(1900, 1, 1);
            // In lenient mode any parse failure is swallowed and the caller gets 1900-01-01 00:00.
            // In strict mode the conversion exception reaches the caller.
            if (LbIgnoreError == true)//if want to ignore error.
            {
                try
                {
                    LdtValue = Convert.ToDateTime(LobjValue);
                }
                catch { }
            }
            else
            {

                LdtValue = Convert.ToDateTime(LobjValue);
            }

            return LdtValue;

        }

        /// <summary>
        /// Uses full month names for "mmm" and adds no time part. For day 5, month 3, year 2024
        /// with "dd-mmm-yyyy", the result is "05-March-2024".
        /// </summary>
        public string PFDateFormat(Object LobjValue, string FsDateFormat)
        {
            return PFDateFormat(LobjValue, FsDateFormat, null, true);

        }
        /// <summary>
        /// Turns a date into text by replacing tokens in the format pattern: dd/d for the day,
        /// mmm/mm/m for the month, and yyyy/yy for the year. Null, blank or unparseable input, and
        /// any other exception (a null pattern included), give "" instead of throwing.
        /// </summary>
        public string PFDateFormat(Object LobjValue, string FsDateFormat, string LsTimeFormat, bool LbFullMonthName)
        {
            try
            {
                String LsDate = "";
                // Lower-casing makes the tokens case-insensitive, so "DD-MM-YYYY" works like
                // "dd-mm-yyyy". It also means "MM" can never stand for minutes in this pattern.
                FsDateFormat = FsDateFormat.ToLower();


                if (!(LobjValue == System.DBNull.Value || LobjValue == null))
                {
                    // Whitespace-only values count as empty and return "" without any parsing.
                    if (Convert.ToString(LobjValue).Trim() != "")
                    {
                        //START - Format the date
                        int LiDay;
                        int LiMonth;
                        int LiYear;
                        DateTime LdDate;
                        String[] LsaMonthAbbr = null;



                        // The flag only changes the text used for "mmm". Index 0 holds January,
                        // which is why month numbers are shifted by one below.
                        if (LbFullMonthName == true)
                        {
                            LsaMonthAbbr = "January,February,March,April,May,June,July,August,September,October,November,December".Split(',');
                        }
                        else
                        {
                            LsaMonthAbbr = "Jan,Feb,Mar,Apr,May,Jun,Jul,Aug,Sep,Oct,Nov,Dec".Split(',');
                        }
                        LdDate = Convert.ToDateTime(LobjValue);

                        LiDay = LdDate.Day;
                        LiMonth = LdDate.Month;
                        LiYear = LdDate.Year;
                        // Longer tokens are replaced before shorter ones, so "dd" is not read as
                        // two single "d" tokens. The placeholders keep the digits out of later
                        // passes.
                        LsDate = FsDateFormat;
                        LsDate = LsDate.Replace("dd", "<e>");
                        LsDate = LsDate.Replace("d", "<d>");
                        LsDate = LsDate.Replace("<e>", PadZero(LiDay));
                        LsDate = LsDate.Replace("<d>", Convert.ToString(LiDay));
                        // Month tokens are also taken longest first. The placeholders are filled
                        // only after every "m" has been replaced.
                        LsDate = LsDate.Replace("mmm", "<o>");
                        LsDate = LsDate.Replace("mm", "<n>");
                        LsDate = LsDate.Replace("m", "<m>");
                        LsDate = LsDate.Replace("<m>", Convert.ToString(LiMonth));
                        LsDate = LsDate.Replace("<n>", PadZero(LiMonth));
                        // Month names go in last because names such as "November" contain a
                        // lowercase "m" that the earlier passes would otherwise have replaced.
                        LsDate = LsDate.Replace("<o>", LsaMonthAbbr[LiMonth - 1]);

                        // The last "yyyy" is replaced first so that a name ending in y next to the
                        // year survives. For example, "mmmyyyy" in May reads "Mayyyyy", the match
                        // is found at index 3, and the result is "May2024" rather than a split
                        // name.
                        int i = LsDate.LastIndexOf("yyyy");
                        if (i >= 0)
                        {
                            LsDate = LsDate.Substring(0, i) +  Convert.ToString(LiYear) + LsDate.Substring(i + 4);
                        }
                        LsDate = LsDate.Replace("yyyy", Convert.ToString(LiYear));
                        // A two-digit year takes characters 2 and 3 of the four-digit year, so
                        // 2024 becomes "24".
                        LsDate = LsDate.Replace("yy", Convert.ToString(LiYear).Substring(2,2));

                        LsaMonthAbbr = null;

                        //END - Format the date

                        if (!(LsTimeFormat == null))
                        {
                            // "HH:MM" is the only time format recognised. Any other non-null value
                            // adds nothing.
                            if (LsTimeFormat == "HH:MM")
                            {
                                // The hour and minute come from the culture's default DateTime
                                // string: the second space-separated token, split on ':'. For
                                // "05/03/2024 14:30:00" the method appends " 14:30". Under a
                                // 12-hour culture the AM/PM marker is dropped.
                                string[] LsaDate = (Convert.ToString(LdDate)).Trim().Split(' ');
                                if (LsaDate.Length > 1)
                                {
                                    LsaDate = (LsaDate[1]).Split(':');


                                    if (LsaDate.Length > 1)
                                    {
                                        LsDate += " " + LsaDate[0] + ':' + LsaDate[1];
                                    }



                                }
                            }
                        }

                    }
                }
                return LsDate;

            }
            catch
            {
                // Any failure during formatting, a bad month index or a parse error, is reported
                // as an empty string.
                return "";
            }

        }
        #endregion

        /// <summary>
        /// Appends one line to the file named by the LogFile app setting and creates the file if it
        /// is missing. If the key is absent, Trim throws before the file is opened.
        /// </summary>
        public void fWriteToLog(string text, EventLogEntryType LogType)
        {


            using (StreamWriter writer = new StreamWriter(ConfigurationManager.AppSettings["LogFile"].Trim(), true))
            {
                // The parts are joined with no separators. For example, "Started" and Information
                // give "Started05/03/2024 02:30:00 PMInformation".
                writer.WriteLine(string.Format("{0}{1}{2}", text, DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss tt"), LogType));
                writer.Close();
            }
        }
        /// <summary>
        /// Pads 0 to 9 to two digits: 7 becomes "07" and 12 stays "12".
        /// </summary>
        private string PadZero(int LiNum)
        {
            if (LiNum >= 10)
            {
                return Convert.ToString(LiNum);
            }
            else
            {
                return "0" + Convert.ToString(LiNum);
            }


        }

        /// <summary>
        /// Builds the compact day+month+year form with no zero padding. Conversion errors are
        /// rethrown to the caller.
        /// </summary>
        public string PFDBDateFormat(object LobjDateTimeValue)
        {
            string day = "";

            try
            {
                DateTime Dt = Convert.ToDateTime(LobjDateTimeValue);
                string[] LsaMonthAbbr = { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
                string Ls_Date = "";
                // For day 5, month 3, year 2024 this gives "5Mar2024".
                Ls_Date = Dt.Day.ToString() + LsaMonthAbbr[Dt.Month - 1] + Dt.Year.ToString();
                LsaMonthAbbr = null;
                day = Ls_Date;
            }
            catch (Exception ex)
            {
                throw ex;

            }
            return day;
        }
        /// <summary>
        /// Same output as PFDBDateFormat without the wrapper. WriteLogInfo uses it for the
        /// BusinessDate element.
        /// </summary>
        public string ToDateFormat(object LobjDateTimeValue)
        {

            DateTime Dt = Convert.ToDateTime(LobjDateTimeValue);
            string[] LsaMonthAbbr = { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
            string Ls_Date = "";
            Ls_Date = Dt.Day.ToString() + LsaMonthAbbr[Dt.Month - 1] + Dt.Year.ToString();
            return Ls_Date;
        }
        /// <summary>
        /// Writes to the day's ServiceLog_ file. With no exception it adds informational elements
        /// through XmlDocument. With an exception it adds an ErrorLog row through a DataTable or
        /// DataSet. Failures inside the try block are swallowed, so callers get no signal that
        /// nothing was written.
        /// </summary>
        public void WriteLogInfo(string message, string LsUserID, string pwd, string LsPropertyID, Exception exc)
        {

            DataSet ds = new DataSet();
            string LsExp = string.Empty;
            string LsMsg = string.Empty;
            string innerExceptionSource = string.Empty;
            string errorPage = string.Empty;
            XmlDocument xmlDoc = new XmlDocument();
            // Directory creation runs before the try block, so an error here does reach the
            // caller.
            string dirPath = AppDomain.CurrentDomain.BaseDirectory + "\\Logs";
            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }
            // The name depends on the current culture's short date. A date shown as 05/03/2024
            // gives ServiceLog_05_03_2024.xml.
            string FilePath = AppDomain.CurrentDomain.BaseDirectory + "\\Logs\\" + "ServiceLog_" + DateTime.Now.Date.ToShortDateString().Replace('/', '_') + ".xml";

            try
            {
                DateTime LdDate = DateTime.Now;




                // Informational path: each call adds seven sibling elements directly under the
                // LogInfo root, with no wrapper element per entry.
                if (exc == null)
                {



                    if (!File.Exists(FilePath))
                    {


                        //create xml

                        XmlNode rootNode = xmlDoc.CreateElement("LogInfo");
                        // The first entry of the day creates the LogInfo root element that later
                        // calls load and append to.
                        xmlDoc.AppendChild(rootNode);

                        XmlNode rowNode = xmlDoc.CreateElement("Info");
                        rowNode.InnerText = message;
                        rootNode.AppendChild(rowNode);

                        XmlNode LoginDateTimeNode = xmlDoc.CreateElement("LoginDateTime");
                        LoginDateTimeNode.InnerText = DateTime.Now.ToString();
                        rootNode.AppendChild(LoginDateTimeNode);

                        XmlNode BusinessDateNode = xmlDoc.CreateElement("BusinessDate");
                        BusinessDateNode.InnerText = ToDateFormat(LdDate) + " " + LdDate.ToLongTimeString();
                        rootNode.AppendChild(BusinessDateNode);

                        XmlNode ComputerNameNode = xmlDoc.CreateElement("ComputerName");
                        ComputerNameNode.InnerText = Dns.GetHostName();
                        rootNode.AppendChild(ComputerNameNode);

                        XmlNode IpNode = xmlDoc.CreateElement("IPAddress");

                        // Records the first IPv4 address resolved for the host name. The ?. leaves
                        // the value null when the host has only IPv6 addresses.
                        IpNode.InnerText = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork)?.ToString();
                        rootNode.AppendChild(IpNode);

                        XmlNode UserIdNode = xmlDoc.CreateElement("userid");
                        UserIdNode.InnerText = LsUserID;
                        rootNode.AppendChild(UserIdNode);

                        XmlNode PropertyIdNode = xmlDoc.CreateElement("propertyid");
                        PropertyIdNode.InnerText = LsPropertyID;
                        rootNode.AppendChild(PropertyIdNode);

                    }

                    else
                    {
                        // Later entries load the whole existing document, so the cost of each
                        // write grows with the size of that day's file.
                        xmlDoc.Load(FilePath);

                        XmlNode rootNode = xmlDoc.DocumentElement;

                        XmlNode rowNode = xmlDoc.CreateElement("Info");
                        rowNode.InnerText = message;
                        rootNode.AppendChild(rowNode);

                        XmlNode LoginDateTimeNode = xmlDoc.CreateElement("LoginDateTime");
                        LoginDateTimeNode.InnerText = DateTime.Now.ToString();
                        rootNode.AppendChild(LoginDateTimeNode);






                        XmlNode BusinessDateNode = xmlDoc.CreateElement("BusinessDate");
                        BusinessDateNode.InnerText = ToDateFormat(LdDate) + " " + LdDate.ToLongTimeString();
                        rootNode.AppendChild(BusinessDateNode);

                        XmlNode ComputerNameNode = xmlDoc.CreateElement("ComputerName");
                        ComputerNameNode.InnerText = Dns.GetHostName();
                        rootNode.AppendChild(ComputerNameNode);

                        XmlNode IpNode = xmlDoc.CreateElement("IPAddress");
                        IpNode.InnerText = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork)?.ToString();
                        rootNode.AppendChild(IpNode);

                        XmlNode UserIdNode = xmlDoc.CreateElement("userid");
                        UserIdNode.InnerText = LsUserID;
                        rootNode.AppendChild(UserIdNode);

                        XmlNode PropertyIdNode = xmlDoc.CreateElement("propertyid");
                        PropertyIdNode.InnerText = LsPropertyID;
                        rootNode.AppendChild(PropertyIdNode);

                    }
                }
                #region Exception Part
                else //if Exception Occurred
                {
                    // Error path on a new file: the file is created, then a single-row ErrorLog
                    // table with ten string columns is written over it.
                    if (!File.Exists(FilePath))
                    {
                        // Closing the stream returned by File.Create releases the handle before
                        // WriteXml reopens the same path.
                        File.Create(FilePath).Close();

                        dt = new DataTable();
                        dt.Columns.Add("Date", System.Type.GetType("System.String"));
                        dt.Columns.Add("Time", System.Type.GetType("System.String"));
                        dt.Columns.Add("InnerExceptionType", System.Type.GetType("System.String"));
                        dt.Columns.Add("InnerExceptionMessage", System.Type.GetType("System.String"));
                        dt.Columns.Add("InnerExceptionSource", System.Type.GetType("System.String"));
                        dt.Columns.Add("ErrorPage", System.Type.GetType("System.String"));
                        dt.Columns.Add("ExceptionType", System.Type.GetType("System.String"));
                        dt.Columns.Add("ExceptionMessage", System.Type.GetType("System.String"));
                        dt.Columns.Add("TargetSite", System.Type.GetType("System.String"));
                        dt.Columns.Add("StackTrace", System.Type.GetType("System.String"));

                        dt.TableName = "ErrorLog";

                        // Without an inner exception, the three inner fields are stored as the
                        // literal "None".
                        if (exc.InnerException != null)
                        {
                            LsExp = exc.InnerException.GetType().ToString();
                            LsMsg = exc.InnerException.Message;
                            innerExceptionSource = exc.InnerException.Source.ToString();
                        }

                        else
                        {
                            LsExp = "None";
                            LsMsg = "None";
                            innerExceptionSource = "None";
                        }


                        // The ErrorPage column holds the exception's Source, and only when the
                        // exception carries a stack trace.
                        if (exc.StackTrace != null)
                        {
                            errorPage = exc.Source.ToString();
                        }
                        else
                        {
                            errorPage = "None";
                        }
                        // Values are given in the same order as the ten columns added above.
                        dt.Rows.Add(DateTime.Now.ToString("dd-MMM-yyyy"), DateTime.Now.ToLongTimeString(), LsExp, LsMsg, innerExceptionSource, errorPage, exc.GetType().ToString(),
                            exc.Message, exc.TargetSite.ToString(), exc.StackTrace);
                        dt.WriteXml(FilePath);
                        dt = null;

                    }

                    else  //Append if file is already existed
                    {
                        // Error path on an existing file: the file is read back into the DataSet
                        // so the new row can be added to whatever tables it already holds.
                        ds.ReadXml(FilePath);
                        if (!ds.Tables.Contains("ErrorLog")) //the day's log holds info entries only
                        {
                            // Adds an ErrorLog table to the loaded DataSet with the same ten
                            // columns used for a new file.
                            dt = ds.Tables.Add("ErrorLog");
                            foreach (string column in "Date,Time,InnerExceptionType,InnerExceptionMessage,InnerExceptionSource,ErrorPage,ExceptionType,ExceptionMessage,TargetSite,StackTrace".Split(','))
                            {
                                dt.Columns.Add(column, System.Type.GetType("System.String"));
                            }
                        }
                        if (ds.Tables.Contains("ErrorLog"))
                        {
                            dt = ds.Tables["ErrorLog"];
                            if (dt.Columns.Count > 0)
                            {
                                if (exc.InnerException != null)
                                {
                                    LsExp = exc.InnerException.GetType().ToString();
                                    LsMsg = exc.InnerException.Message;
                                    innerExceptionSource = exc.InnerException.Source.ToString();
                                }

                                else
                                {
                                    LsExp = "None";
                                    LsMsg = "None";
                                    innerExceptionSource = "None";
                                }


                                if (exc.StackTrace != null)
                                {
                                    errorPage = exc.Source.ToString();
                                }
                                else
                                {
                                    errorPage = "None";
                                }
                                dt.Rows.Add(DateTime.Now.ToString("dd-MMM-yyyy"), DateTime.Now.ToLongTimeString(), LsExp, LsMsg, innerExceptionSource, errorPage, exc.GetType().ToString(),
                                    exc.Message, exc.TargetSite.ToString(), exc.StackTrace);
                                // The whole DataSet, every table read from the file included, is
                                // written back over the file.
                                ds.WriteXml(FilePath);
                            }

                        }
                        dt = null;
                        ds = null;
                    }

                }


                #endregion

                // Runs for both branches after their own writes.
                xmlDoc.Save(FilePath);

            }
            catch (Exception inn)
            {
                // The exception is turned into text and discarded, so logging failures never reach
                // the caller.
                inn.ToString();
            }
            finally
            {
                xmlDoc = null;
            }
        }

        /// <summary>
        /// Appends a row to the day's ErrorLog_ file. There is no try block, so I/O or XML errors
        /// reach the caller.
        /// </summary>
        public void WriteError(Exception exc)
        {


            DataTable dt = new DataTable();
            DataSet ds = new DataSet();


            string LsExp = string.Empty;
            string LsMsg = string.Empty;
            string innerExceptionSource = string.Empty;
            string errorPage = string.Empty;

            string dirPath = AppDomain.CurrentDomain.BaseDirectory + "\\Logs";
            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }
            // Separate from the ServiceLog_ files, so error rows never mix with informational
            // entries.
            string FilePath = AppDomain.CurrentDomain.BaseDirectory + "\\Logs\\" + "ErrorLog_" + DateTime.Now.Date.ToShortDateString().Replace('/', '_') + ".xml";
            if (!File.Exists(FilePath))
            {
                // The empty file is created first and then overwritten by WriteXml below.
                File.Create(FilePath).Close();

                dt.Columns.Add("Date", System.Type.GetType("System.String"));
                dt.Columns.Add("Time", System.Type.GetType("System.String"));
                dt.Columns.Add("InnerExceptionType", System.Type.GetType("System.String"));
                dt.Columns.Add("InnerExceptionMessage", System.Type.GetType("System.String"));
                dt.Columns.Add("InnerExceptionSource", System.Type.GetType("System.String"));
                dt.Columns.Add("ErrorPage", System.Type.GetType("System.String"));
                dt.Columns.Add("ExceptionType", System.Type.GetType("System.String"));
                dt.Columns.Add("ExceptionMessage", System.Type.GetType("System.String"));
                dt.Columns.Add("TargetSite", System.Type.GetType("System.String"));
                dt.Columns.Add("StackTrace", System.Type.GetType("System.String"));

                dt.TableName = "ErrorLog";

                if (exc.InnerException != null)
                {
                    LsExp = exc.InnerException.GetType().ToString();
                    LsMsg = exc.InnerException.Message;
                    innerExceptionSource = exc.InnerException.Source.ToString();
                }

                else
                {
                    LsExp = "None";
                    LsMsg = "None";
                    innerExceptionSource = "None";
                }


                if (exc.StackTrace != null)
                {
                    errorPage = exc.Source.ToString();
                }
                else
                {
                    errorPage = "None";
                }
                // The row layout matches the ten columns added above.
                dt.Rows.Add(DateTime.Now.ToString("dd-MMM-yyyy"), DateTime.Now.ToLongTimeString(), LsExp, LsMsg, innerExceptionSource, errorPage, exc.GetType().ToString(),
                    exc.Message, exc.TargetSite.ToString(), exc.StackTrace);
                dt.WriteXml(FilePath);
                dt = null;

                // Returns early so the append branch below does not also run for a file created by
                // this call.
                return;
            }

            else  //Append if file is already existed
            {
                // The existing file is parsed into DataSet tables. Its schema comes from the XML
                // that was written earlier.
                ds.ReadXml(FilePath);
                if (ds.Tables.Contains("ErrorLog"))
                {
                    dt = ds.Tables["ErrorLog"];
                    // A row is added only if the file already holds an ErrorLog table with at
                    // least one row. Otherwise the call records nothing.
                    if (dt.Rows.Count > 0)
                    {
                        if (exc.InnerException != null)
                        {
                            LsExp = exc.InnerException.GetType().ToString();
                            LsMsg = exc.InnerException.Message;
                            innerExceptionSource = exc.InnerException.Source.ToString();
                        }

                        else
                        {
                            LsExp = "None";
                            LsMsg = "None";
                            innerExceptionSource = "None";
                        }


                        if (exc.StackTrace != null)
                        {
                            errorPage = exc.Source.ToString();
                        }
                        else
                        {
                            errorPage = "None";
                        }
                        dt.Rows.Add(DateTime.Now.ToString("dd-MMM-yyyy"), DateTime.Now.ToLongTimeString(), LsExp, LsMsg, innerExceptionSource, errorPage, exc.GetType().ToString(),
                            exc.Message, exc.TargetSite.ToString(), exc.StackTrace);
                        // Only the ErrorLog table is written, and it replaces the file contents.
                        dt.WriteXml(FilePath);
                    }

                }
                dt = null;
                ds = null;
            }



        }

        /// <summary>
        /// Writes an AccessLog row with six string columns to the same ServiceLog_ file name as
        /// WriteLogInfo. Any null argument is stored as "None". Errors inside the try block are
        /// swallowed.
        /// </summary>
        public void WriteLogInfoDetails(string message, string LsUserID, string LsPropertyID, Exception exc)
        {


            DataSet ds = new DataSet();
            string LsInfo = string.Empty;
            string userid = string.Empty;
            string propertyid = string.Empty;
            string errorType = string.Empty;
            string errorMessage = string.Empty;
            XmlDocument xmlDoc = new XmlDocument();
            string dirPath = AppDomain.CurrentDomain.BaseDirectory + "\\Logs";
            // Shares its file name with WriteLogInfo, so both methods can read and rewrite the
            // same daily file.
            string FilePath = AppDomain.CurrentDomain.BaseDirectory + "\\Logs\\" + "ServiceLog_" + DateTime.Now.Date.ToShortDateString().Replace('/', '_') + ".xml";

            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }

            try
            {
                DataTable dt = new DataTable();
                var LoginDateTime = DateTime.Now;

                #region

                // For a new file the table is built here and written through a DataSet. No empty
                // file is created first.
                if (!File.Exists(FilePath))
                {
                    dt.Columns.Add("Info", System.Type.GetType("System.String"));
                    dt.Columns.Add("DateTime", System.Type.GetType("System.String"));
                    dt.Columns.Add("userid", System.Type.GetType("System.String"));
                    dt.Columns.Add("propertyID", System.Type.GetType("System.String"));
                    dt.Columns.Add("ErrorType", System.Type.GetType("System.String"));
                    dt.Columns.Add("ErrorMessage", System.Type.GetType("System.String"));


                    dt.TableName = "AccessLog";
                    // Null arguments become "None", so every column is filled in the written XML.
                    if (message != null)
                    {
                        LsInfo = message;
                    }
                    else
                    {
                        LsInfo = "None";
                    }

                    if (LsUserID != null)
                    {
                        userid = LsUserID;
                    }
                    else
                    {
                        userid = "None";
                    }

                    if (LsPropertyID != null)
                    {
                        propertyid = LsPropertyID;
                    }
                    else
                    {
                        propertyid = "None";
                    }

                    if(exc!=null)
                    {
                    errorType = exc.GetType().ToString();
                    }

                    else
                    {
                        errorType = "None";

                    }


                    if (exc != null)
                    
                    {

                        // An AggregateException is flattened and its inner messages are joined.
                        // Inner messages "A" and "B" give "A | B".
                        if (exc is AggregateException aggregateException)
                        {
                            

                            errorMessage = string.Join(" | ", aggregateException.Flatten().InnerExceptions.Select(i => i.Message));
                        }
                        else
                        {
                            errorMessage = exc.Message ?? "None";
                        }

                    }

                    else
                    {
                            errorMessage = "None";
                        }






                    dt.Rows.Add(LsInfo, LoginDateTime.ToString(), userid, propertyid, errorType, errorMessage);
                    // Merge copies the table into the empty DataSet, so the file is written with a
                    // DataSet root around the AccessLog rows.
                    ds.Merge(dt);
                    ds.WriteXml(FilePath);
                }

                else
                {
                    // For an existing file, the AccessLog table read back from disk is the one
                    // that receives the new row.
                    ds.ReadXml(FilePath);
                    if (ds.Tables.Contains("AccessLog"))
                    {
                        dt = ds.Tables["AccessLog"];
                        // As in WriteError, nothing is appended unless the table exists and
                        // already has rows.
                        if (dt.Rows.Count > 0)
                        {

                            if (message != null)
                            {
                                LsInfo = message;
                            }
                            else
                            {
                                LsInfo = "None";
                            }

                            if (LsUserID != null)
                            {
                                userid = LsUserID;
                            }
                            else
                            {
                                userid = "None";
                            }

                            if (LsPropertyID != null)
                            {
                                propertyid = LsPropertyID;
                            }
                            else
                            {
                                propertyid = "None";
                            }

                            if (exc != null)
                            {
                                errorType = exc.GetType().ToString();
                            }

                            else
                            {
                                errorType = "None";

                            }


                            if (exc != null)

                            {
                                // This branch stores only the top-level Message, even for an
                                // AggregateException.
                                errorMessage = exc.Message;
                            }

                            else
                            {
                                errorMessage = "None";
                            }




                            dt.Rows.Add(LsInfo, LoginDateTime.ToString(), userid, propertyid, errorType, errorMessage);
                            // dt already belongs to ds here, so the row is in the DataSet before
                            // the whole set is written back.
                            ds.Merge(dt);
                            ds.WriteXml(FilePath);
                        }

                    }
                    dt = null;
                    ds = null;
                }

                #endregion
                // Reloads the file just written and saves it again through XmlDocument. If the
                // file is not valid XML, the load throws into the catch below.
                xmlDoc.Load(FilePath);

                xmlDoc.Save(FilePath);

            }
            catch (Exception inn)
            {
                // Errors are converted to text and discarded, so the caller cannot tell whether
                // the entry was saved.
                inn.ToString();
            }
            finally
            {
                xmlDoc = null;
            }

        }

        /// <summary>
        /// Writes an AccessLog row with Info, userid, password and propertyID columns to the day's
        /// ServiceLogJson_ file. There is no try block, so failures reach the caller.
        /// </summary>
        public void WriteLogInfonew(string message, string LsUserID, string pwd, string LsPropertyID)
        {
            DataSet ds = new DataSet();
            string info = string.Empty;
            string userid = string.Empty;
            string password = string.Empty;
            string propertyid = string.Empty;
            string dirPath = AppDomain.CurrentDomain.BaseDirectory + "\\Logs";
            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }
            // Note the ServiceLogJson_ prefix, which is distinct from the other two log names.
            string FilePath = AppDomain.CurrentDomain.BaseDirectory + "\\Logs\\" + "ServiceLogJson_" + DateTime.Now.Date.ToShortDateString().Replace('/', '_') + ".xml";
            if (!File.Exists(FilePath))
            {
                File.Create(FilePath).Close();
                DataTable dt = new DataTable();

                dt.Columns.Add("Info", System.Type.GetType("System.String"));
                dt.Columns.Add("userid", System.Type.GetType("System.String"));
                dt.Columns.Add("password", System.Type.GetType("System.String"));
                dt.Columns.Add("propertyID", System.Type.GetType("System.String"));


                dt.TableName = "AccessLog";
                if (message != null)
                {
                    info = message;
                }
                else
                {
                    info = "None";
                }


                if (LsUserID != null)
                {
                    userid = LsUserID;
                }
                else
                {
                    userid = "None";
                }

                // The password value itself is never stored. Any non-null value becomes "******"
                // and null becomes "None".
                if (pwd != null)
                {
                    password = "******";
                }
                else
                {
                    password = "None";
                }

                if (LsPropertyID != null)
                {
                    propertyid = LsPropertyID;
                }
                else
                {
                    propertyid = "None";
                }


                dt.Rows.Add(info, userid, password, propertyid);
                // The single-row table is written over the empty file created above.
                dt.WriteXml(FilePath);
                dt = null;



                // Returns so the append branch is skipped for a file created in this call.
                return;
            }

            else  //Append if file is already existed
            {
                // Appending requires an AccessLog table that already has at least one row.
                // Otherwise nothing is written.
                ds.ReadXml(FilePath);
                if (ds.Tables.Contains("AccessLog"))
                {
                    // This dt is the class field, not a local, so it replaces anything fillRows
                    // would have used. It is set to null at the end of the branch.
                    dt = ds.Tables["AccessLog"];
                    if (dt.Rows.Count > 0)
                    {

                        if (message != null)
                        {
                            info = message;
                        }
                        else
                        {
                            info = "None";
                        }


                        if (LsUserID != null)
                        {
                            userid = LsUserID;
                        }
                        else
                        {
                            userid = "None";
                        }

                        if (pwd != null)
                        {
                            password = "******";
                        }
                        else
                        {
                            password = "None";
                        }

                        if (LsPropertyID != null)
                        {
                            propertyid = LsPropertyID;
                        }
                        else
                        {
                            propertyid = "None";
                        }


                        dt.Rows.Add(info, userid, password, propertyid);
                        // Only the AccessLog table is written, replacing the file's contents.
                        dt.WriteXml(FilePath);
                    }

                }
                dt = null;
                ds = null;
            }

        }

        /// <summary>
        /// Adds one row to the shared dt field. The field must already hold a table with Info,
        /// UserID, Password and PropertyID columns.
        /// </summary>
        public void fillRows(string pinfo, string pName, string pwd, string propId)
        {
            DataRow dr = dt.NewRow();
            //info	userid	password	propertyID

            dr["Info"] = pinfo;
            // Null arguments are stored as DBNull so the row carries an explicit database null.
            dr["UserID"] = pName ?? System.Convert.DBNull;
            dr["Password"] = pwd ?? System.Convert.DBNull;
            dr["PropertyID"] = propId ?? System.Convert.DBNull;
            dt.Rows.Add(dr);

        }
        /// <summary>
        /// Builds and returns a new one-row table with six string columns. The local dt hides the
        /// shared field, which is left unchanged.
        /// </summary>
        public DataTable GetRecord(string pinfo, string pName, string pwd, string propId, Exception exc)
        {
            DataTable dt = new DataTable();
            string errorType = string.Empty;
            string errorMessage = string.Empty;
            // Without an exception, both error columns hold "None".
            if (exc != null)
            {
                errorType = exc.GetType().ToString();
            }
            else
            {
                errorType = "None";
            }
            if (exc != null)
            {
                errorMessage = exc.Message;
            }
            else
            {
                errorMessage = "None";
            }

            dt.Columns.Add(new DataColumn("Info", System.Type.GetType("System.String")));
            dt.Columns.Add(new DataColumn("UserID", System.Type.GetType("System.String")));
            dt.Columns.Add(new DataColumn("Password", System.Type.GetType("System.String")));
            dt.Columns.Add(new DataColumn("PropertyID", System.Type.GetType("System.String")));
            dt.Columns.Add(new DataColumn("ErrorType", System.Type.GetType("System.String")));
            dt.Columns.Add(new DataColumn("ErrorMessage", System.Type.GetType("System.String")));

            // The other arguments are stored as passed. Unlike the log writers, nothing here
            // substitutes "None" for them.
            dt.Rows.Add(pinfo, pName, pwd, propId, errorType, errorMessage);

            return dt;

        }
    }
}
