/*
 * Runs named SQL Server stored procedures and returns their results as DataSets, all through the
 * static connection in con. Each public method builds a SqlDataAdapter whose select command is a
 * stored procedure, binds the caller's identifier strings as NVarChar input parameters and fills a
 * new DataSet. The con field is shared by every instance and must be assigned before any query
 * method is called.
 */
using System.Data.SqlClient;
using System.Data;

namespace M_P_COOPMED
{
    class MedicalInfoManager
    {
        /// <summary>
        /// Not created, opened or disposed in this class, so whoever assigns it owns its lifetime;
        /// a null value makes Fill throw.
        /// </summary>
        public static SqlConnection con;
        /// <summary>
        /// Default构造函数
        /// </summary>
        public MedicalInfoManager()
        { 
        
        }
        /// <summary>
        /// 获取农户信息
        /// </summary>
        /// <param name="MedicalId">农户编号</param>
        /// <returns></returns>
        public DataSet getMedicalRecordInfo(string MedicalId)
        {
            // One adapter and command per call, so calls share nothing but the connection.
            SqlDataAdapter sda = new SqlDataAdapter();
            sda.SelectCommand = new SqlCommand();
            sda.SelectCommand.Connection = con;
            sda.SelectCommand.CommandText = "getMedicalRecordInfo";
            sda.SelectCommand.CommandType = CommandType.StoredProcedure;
            // The parameter name must match the procedure's parameter, because stored-procedure
            // arguments are bound by name.
            SqlParameter param1 = new SqlParameter("@Medical_id", SqlDbType.NVarChar);
            param1.Direction = ParameterDirection.Input;
            // A null MedicalId leaves Value null, which SqlClient treats as no value supplied, so
            // the procedure's default applies or the call fails.
            param1.Value = MedicalId;
            sda.SelectCommand.Parameters.Add(param1);
            DataSet ds = new DataSet();
            // Fill opens con if it is closed and closes it again afterwards, but leaves an already
            // open connection open. Each result set the procedure returns becomes its own table,
            // named Table, Table1 and so on.
            sda.Fill(ds);
            return ds;
        }
        /// <summary>
        /// 获取农户档案报表
        /// </summary>
        /// <param name="MedicalId">农户编号</param>
        /// <returns></returns>
        public DataSet getMedicalRecord(string MedicalId)
        {
            SqlDataAdapter sda = new SqlDataAdapter();
            sda.SelectCommand = new SqlCommand();
            sda.SelectCommand.Connection = con;
            // Same shape as getMedicalRecordInfo; only the procedure name differs.
            sda.SelectCommand.CommandText = "getMedicalRecord";
            sda.SelectCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter param1 = new SqlParameter("@Medical_id", SqlDbType.NVarChar);
            param1.Direction = ParameterDirection.Input;
            param1.Value = MedicalId;
            sda.SelectCommand.Parameters.Add(param1);
            DataSet ds = new DataSet();
            sda.Fill(ds);
            return ds;
        }
        /// <summary>
        /// 获取农户全部成员
        /// </summary>
        /// <param name="MedicalId">农户编码</param>
        /// <returns></returns>
        public DataSet getAllPersonInMedical(string MedicalId)
        {
            SqlDataAdapter sda = new SqlDataAdapter();
            sda.SelectCommand = new SqlCommand();
            sda.SelectCommand.Connection = con;
            sda.SelectCommand.CommandText = "getAllPersonInMedical";
            sda.SelectCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter param1 = new SqlParameter("@Medical_id", SqlDbType.NVarChar);
            param1.Direction = ParameterDirection.Input;
            param1.Value = MedicalId;
            sda.SelectCommand.Parameters.Add(param1);
            DataSet ds = new DataSet();
            sda.Fill(ds);
            return ds;
        }
        /// <summary>
        /// 获取户主
        /// </summary>
        /// <param name="MedicalId">农户编号</param>
        /// <returns></returns>
        public DataSet getLeaderMedical(string MedicalId)
        {
            SqlDataAdapter sda = new SqlDataAdapter();
            sda.SelectCommand = new SqlCommand();
            sda.SelectCommand.Connection = con;
            // The procedure name here is getLeaderInMedical, not the method's own name.
            sda.SelectCommand.CommandText = "getLeaderInMedical";
            sda.SelectCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter param1 = new SqlParameter("@Medical_id", SqlDbType.NVarChar);
            param1.Direction = ParameterDirection.Input;
            param1.Value = MedicalId;
            sda.SelectCommand.Parameters.Add(param1);
            DataSet ds = new DataSet();
            sda.Fill(ds);
            return ds;
        }
        /// <summary>
        /// 获取人员信息
        /// </summary>
        /// <param name="MedicalId">农户编码</param>
        /// <param name="CardId">身份证号</param>
        /// <returns></returns>
        public DataSet getPersonInMedical(string MedicalId, string CardId)
        {
            SqlDataAdapter sda = new SqlDataAdapter();
            sda.SelectCommand = new SqlCommand();
            sda.SelectCommand.Connection = con;
            sda.SelectCommand.CommandText = "getPersonInMedical";
            sda.SelectCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter param1 = new SqlParameter("@Medical_id", SqlDbType.NVarChar);
            param1.Direction = ParameterDirection.Input;
            param1.Value = MedicalId;
            sda.SelectCommand.Parameters.Add(param1);
            // Both parameters go to the procedure, so the lookup uses the pair of MedicalId and
            // CardId rather than either value alone.
            SqlParameter param2 = new SqlParameter("@CardId", SqlDbType.NVarChar);
            param2.Direction = ParameterDirection.Input;
            param2.Value = CardId;
            sda.SelectCommand.Parameters.Add(param2);
            DataSet ds = new DataSet();
            // With two keys, an empty DataSet table rather than an exception is the usual sign
            // that no row matched.
            sda.Fill(ds);
            return ds;
        }
    }
}
