/*
 * Switches records on and off through four stored procedures, either a whole record by id or one
 * person within a record. Each method builds a fresh command on the shared static connection,
 * binds its VarChar inputs and returns whatever ExecuteNonQuery reports.
 */
using System.Data;
using System.Data.SqlClient;

namespace M_P_COOPMED
{
    class MedicalManager
    {
        /// <summary>
        /// Shared by every instance; it must be assigned and opened before any call, since
        /// ExecuteNonQuery does not open it and throws on a closed connection.
        /// </summary>
        static public SqlConnection con;
        public int StopMedical(string id)
        {
            SqlCommand command = new SqlCommand();
            command.Connection = con;
            command.CommandText = "Stop_Medial";
            command.CommandType = CommandType.StoredProcedure;
            SqlParameter med=new SqlParameter("@Medical_id",SqlDbType.VarChar);
            med.Value=id;
            command.Parameters.Add(med);
            // Returns the affected-row count, or -1 when the procedure turns row counts off, so
            // zero or -1 alone does not show success or failure.
            return command.ExecuteNonQuery();
        }
        public int StopPerson(string medicalId, string personId)
        {
            SqlCommand command = new SqlCommand();
            command.Connection = con;
            command.CommandText = "Stop_Person";
            command.CommandType = CommandType.StoredProcedure;
            // Parameter names here (@Medical and @Id) differ from the single-record procedures'
            // @Medical_id and must match the names the procedure declares.
            SqlParameter med = new SqlParameter("@Medical", SqlDbType.VarChar);
            med.Value = medicalId;
            command.Parameters.Add(med);
            SqlParameter pId = new SqlParameter("@Id", SqlDbType.VarChar);
            pId.Value = personId;
             command.Parameters.Add(pId);
            return command.ExecuteNonQuery();
        }
        public int OpenPerson(string medicalId, string personId)
        {
            SqlCommand command = new SqlCommand();
            command.Connection = con;
            command.CommandText = "Open_Person";
            command.CommandType = CommandType.StoredProcedure;
            SqlParameter med = new SqlParameter("@Medical", SqlDbType.VarChar);
            med.Value = medicalId;
            command.Parameters.Add(med);
            SqlParameter pId = new SqlParameter("@Id", SqlDbType.VarChar);
            pId.Value = personId;
            command.Parameters.Add(pId);
            return command.ExecuteNonQuery();
        }
        public int OpenMedical(string id)
        {
            SqlCommand command = new SqlCommand();
            command.Connection = con;
            command.CommandText = "Open_Medial";
            command.CommandType = CommandType.StoredProcedure;
            SqlParameter med = new SqlParameter("@Medical_id", SqlDbType.VarChar);
            med.Value = id;
            command.Parameters.Add(med);
            return command.ExecuteNonQuery();
        }
    }
}
