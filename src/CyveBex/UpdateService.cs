/*
 * Runs three stored procedures in the melreno database for the sync service. One lists the
 * properties to pull, with their API credentials and date range. One stores a JSON payload, and
 * one records whether a property's upload succeeded. Each method builds its own clsCommon, takes a
 * connection from it and logs entry; on failure it logs the exception and rethrows it to the
 * caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;


namespace CyveBex
{
    public class UpdateService
    {
        public bool InsertData(string JsonData, string propertyId, string module)
        {
            DataSet ds = null;
            var cObjCommon = new clsCommon();
            cObjCommon.WriteLogInfoDetails("InsertData", null, null, null);
            SqlConnection oSqlConnection = cObjCommon.GetConnection();
            try
            {
                ds = new DataSet();
                SqlCommand cmd = new SqlCommand();
                // The comparison is case-sensitive: only the exact lower-case "inv" goes to the
                // inventory procedure, while "ap", "ar", "gl", "bn" and any other value go to the
                // accounts procedure.
                if(module == "inv")
                {
                    cmd.CommandText = "melreno..inv_bi_Save";
                }
                else
                {
                    
                    cmd.CommandText = "melreno..accounts_bi_save";
                }
               
                cmd.Parameters.AddWithValue("@pJson", JsonData);
                cmd.Parameters.AddWithValue("@propertyId", propertyId);

                // The output parameter has Size 1, so only a single character of the procedure's
                // status comes back, and that character decides the return value below.
                var param = cmd.CreateParameter();
                param.ParameterName = "@status_msg";
                param.Direction = ParameterDirection.Output;
                param.DbType = DbType.String;
                param.Size = 1;
                cmd.Parameters.Add(param);

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = oSqlConnection;
                oSqlConnection.Open();
                // CommandTimeout is in seconds, so 6000 allows the procedure up to 100 minutes.
                cmd.CommandTimeout = 6000;
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                // Fill is what executes the procedure. Its result sets land in ds but are not
                // returned, and the output parameter holds a value only after execution.
                sda.Fill(ds);
                // Only "N" means failure; any other value, including a null output whose ToString
                // is empty, returns true.
                if (param.Value.ToString() == "N")
                {
                    return false;
                }
                else
                {
                    
                    return true;
                }
            }
            catch (Exception ex)
            {
                cObjCommon.WriteLogInfoDetails("InsertData", null, null, ex);
                throw ex;
            }
            finally
            {
                oSqlConnection.Close();
                oSqlConnection = null;
                cObjCommon = null;
            }
        }

        /// <summary>
        /// Returns one row per property to sync. Upload reads the columns UserId, Password,
        /// PropertyId, BaseUrl, ChainPropertyId, Startdate and EndDate from it.
        /// </summary>
        public DataTable GetAPIDetails()
        {
            DataTable dt = null;
            var cObjCommon = new clsCommon();
            cObjCommon.WriteLogInfoDetails("GetAPIDetails", null, null, null);
            SqlConnection oSqlConnection = cObjCommon.GetConnection();
            try
            {
                dt = new DataTable();
                cObjCommon.WriteLogInfoDetails("GetAPIDetails_start", null, null, null);
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "melreno..fetch_api";              
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = oSqlConnection;
                // No Open call is made here because SqlDataAdapter.Fill opens a closed connection
                // itself and closes it again when it finishes.
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                cObjCommon.WriteLogInfoDetails("GetAPIDetails_after_ds", null, null, null);
                return dt;
            }
            catch (Exception ex)
            {
                cObjCommon.WriteLogInfoDetails("GetAPIDetails_ag_catch", null, null, null);
                cObjCommon.WriteLogInfoDetails("GetAPIDetails_error", null, null, ex);
                throw ex;
            }
            finally
            {
                oSqlConnection = null;
                cObjCommon = null;
            }
        }

        /// <summary>
        /// Upload calls this once per property after its modules run, with flag "Y" when the last
        /// InsertData succeeded and "N" otherwise.
        /// </summary>
        public DataSet UpdateDate(string propertyId, string flag)
        {
            DataSet ds = null;
            var cObjCommon = new clsCommon();
            cObjCommon.WriteLogInfoDetails("UpdateDate", null, null, null);
            SqlConnection oSqlConnection = cObjCommon.GetConnection();
            try
            {
                ds = new DataSet();
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "melreno..update_bi_date";
                cmd.Parameters.AddWithValue("@propertyId", propertyId);
                cmd.Parameters.AddWithValue("@flag", flag);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = oSqlConnection;
                oSqlConnection.Open();
                cmd.CommandTimeout = 6000;
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(ds);
                return ds;
            }
            catch (Exception ex)
            {
                cObjCommon.WriteLogInfoDetails("UpdateDate", null, null, ex);
                throw ex;
            }
            finally
            {
                oSqlConnection.Close();
                oSqlConnection = null;
                cObjCommon = null;
            }
        }
    }
}
