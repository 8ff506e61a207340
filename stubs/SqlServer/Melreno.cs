// SQL Server stand-in (stubs/SqlServer), not SQL Server: the melreno tables and the stored
// procedures that CyveBex calls, kept in one JSON file that is read at start and written back
// after each change.
using System;
using System.Data;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SqlServerStub
{
    class Melreno
    {
        readonly string path;
        readonly JObject tables;

        public Melreno(string path)
        {
            this.path = path;
            tables = JObject.Parse(File.ReadAllText(path));
        }

        /// <summary>
        /// A missing table is created empty on first use; SQL Server raises an error for a table
        /// that does not exist.
        /// </summary>
        JArray Table(string name) => (JArray)(tables[name] ?? (tables[name] = new JArray()));

        // melreno..fetch_api: the properties to sync and their windows
        public DataTable FetchApi()
        {
            var result = new DataTable();
            foreach (var name in new[] { "UserId", "Password", "PropertyId", "BaseUrl", "ChainPropertyId" })
                result.Columns.Add(name, typeof(string));
            result.Columns.Add("Startdate", typeof(DateTime));
            result.Columns.Add("EndDate", typeof(DateTime));
            lock (tables)
                foreach (JObject row in Table("property_details"))
                    result.Rows.Add(result.Columns.Cast<DataColumn>().Select(c => row[c.ColumnName].ToObject(c.DataType)).ToArray());
            return result;
        }

        // SELECT EndDate FROM melreno..property_details
        public DataTable EndDates() => FetchApi().DefaultView.ToTable(false, "EndDate");

        // melreno..accounts_bi_save and melreno..inv_bi_Save: each top-level list of the JSON object
        // becomes rows of the table; false (@status_msg N) when there is no row to save.
        public bool Save(string table, string json, string propertyId)
        {
            JObject data;
            try { data = JObject.Parse(json); }
            catch (JsonReaderException) { return false; }
            var rows = data.Properties().Where(list => list.Value is JArray)
                .SelectMany(list => list.Value.Select(row => new JObject { ["PropertyId"] = propertyId, ["List"] = list.Name, ["Row"] = row }))
                .ToList();
            if (rows.Count == 0)
                return false;
            lock (tables)
            {
                foreach (var row in rows)
                    Table(table).Add(row);
                Write();
            }
            return true;
        }

        // melreno..update_bi_date: on Y the property's window moves on by a day, but not past now
        public void UpdateDate(string propertyId, string flag)
        {
            if (flag != "Y")
                return;
            lock (tables)
            {
                foreach (var row in Table("property_details").Where(row => (string)row["PropertyId"] == propertyId))
                {
                    var end = (DateTime)row["EndDate"];
                    row["Startdate"] = end;
                    row["EndDate"] = end.AddDays(1) < DateTime.Now ? end.AddDays(1) : DateTime.Now;
                }
                Write();
            }
        }

        void Write() => File.WriteAllText(path, tables.ToString());
    }
}
