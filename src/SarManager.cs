/*
 * Reads lists and names from the database through stored procedures, each method filling a new
 * DataSet over the shared static connection. SqlDataAdapter.Fill opens a closed connection and
 * closes it again afterwards, and leaves an already open one open, so these reads work in either
 * state. The three name lookups take one id and return a single string, while the other methods
 * hand back whole DataSets.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace M_P_COOPMED
{
    class SarManager
    {
        /// <summary>
        /// Separate from MedicalManager.con; both must be set, possibly to the same connection.
        /// </summary>
        static public SqlConnection con;
        public DataSet getAllSar()
        {
            SqlDataAdapter sda = new SqlDataAdapter();
            sda.SelectCommand = new SqlCommand();
            sda.SelectCommand.Connection = con;
            sda.SelectCommand.CommandText = "getAllSar";
            sda.SelectCommand.CommandType = CommandType.StoredProcedure;
            DataSet ds = new DataSet();
            // A procedure that returns no rows still yields a DataSet with an empty table, so
            // callers must check Rows.Count.
            sda.Fill(ds);
            return ds;
        }
        public string getNameByXiangId(string id)
        {
            SqlDataAdapter sda = new SqlDataAdapter();
            sda.SelectCommand = new SqlCommand();
            sda.SelectCommand.Connection = con;
            sda.SelectCommand.CommandText = "getNameByid";
            sda.SelectCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter parameter = new SqlParameter("@id", SqlDbType.NVarChar);
            parameter.Direction = ParameterDirection.Input;
            parameter.Value = id;
            sda.SelectCommand.Parameters.Add(parameter);
            DataSet ds = new DataSet();
            sda.Fill(ds);
            // Takes the first column of the first row; an empty result throws
            // IndexOutOfRangeException instead of returning null.
            return ds.Tables[0].Rows[0][0].ToString();
        }
        public string getNameByXianId(string id)
        {
            SqlDataAdapter sda = new SqlDataAdapter();
            sda.SelectCommand = new SqlCommand();
            sda.SelectCommand.Connection = con;
            // Calls the same procedure with the same parameter as getNameByXiangId and
            // getNameById, so all three return identical results for the same id.
            sda.SelectCommand.CommandText = "getNameByid";
            sda.SelectCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter parameter = new SqlParameter("@id", SqlDbType.NVarChar);
            parameter.Direction = ParameterDirection.Input;
            parameter.Value = id;
            sda.SelectCommand.Parameters.Add(parameter);
            DataSet ds = new DataSet();
            sda.Fill(ds);
            return ds.Tables[0].Rows[0][0].ToString();
        }
        public string getNameById(string id)
        {
            SqlDataAdapter sda = new SqlDataAdapter();
            sda.SelectCommand = new SqlCommand();
            sda.SelectCommand.Connection = con;
            sda.SelectCommand.CommandText = "getNameByid";
            sda.SelectCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter parameter = new SqlParameter("@id", SqlDbType.NVarChar);
            parameter.Direction = ParameterDirection.Input;
            parameter.Value = id;
            sda.SelectCommand.Parameters.Add(parameter);
            DataSet ds = new DataSet();
            sda.Fill(ds);
            return ds.Tables[0].Rows[0][0].ToString();
        }
        public DataSet getMedicalBySarId(string id,DateTime year)
        {
            SqlCommand query = new SqlCommand();
            query.Connection = con;
            query.CommandType = CommandType.StoredProcedure;
            query.CommandText = "proc_getMedicalBySarId";
            // With a size of 10, a longer id is truncated to its first 10 characters before it
            // reaches the procedure.
            SqlParameter sarId = query.Parameters.Add("@id", SqlDbType.NVarChar, 10);
            sarId.Value = id;
            SqlParameter times = query.Parameters.Add("@year", SqlDbType.DateTime);
            times.Value = year;
            SqlParameter endTime = query.Parameters.Add("@yearEnd", SqlDbType.DateTime);
            // The window runs from year to the same moment one year later; for 29 February the end
            // becomes 28 February of the next year, because AddYears clamps the day.
            endTime.Value = year.AddYears(1);
            SqlDataAdapter sda = new SqlDataAdapter(query);
            DataSet ds = new DataSet();
            sda.Fill(ds);    //调用填充数据集函数,数据集被填充
            return ds;
        }
        public DataSet getPersonByMedicalId(string id)
        {
            SqlDataAdapter sda = new SqlDataAdapter();
            sda.SelectCommand = new SqlCommand();
            sda.SelectCommand.Connection = con;
            // Passes the medical id to the procedure named getPersonBySarId and returns its result
            // set unchanged.
            sda.SelectCommand.CommandText = "getPersonBySarId";
            sda.SelectCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter parameter = new SqlParameter("@id", SqlDbType.NVarChar);
            parameter.Direction = ParameterDirection.Input;
            parameter.Value = id;
            sda.SelectCommand.Parameters.Add(parameter);
            DataSet ds = new DataSet();
            sda.Fill(ds);
            return ds;

        }
    }
}
