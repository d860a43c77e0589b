/*
 * Registers one medical record in the database through the InsertMedical stored procedure. A
 * Medical is filled by the eight-argument constructor, which also zeroes its amounts, sets its
 * state to '1' and its date to today. insertMedical then turns every field into a stored-procedure
 * parameter and runs it on the shared static connection. That connection must be assigned and
 * opened before insertMedical is called.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

namespace M_P_COOPMED
{
    class Medical
    {
        /// <summary>
        /// Shared by every Medical instance; insertMedical uses it as it is and neither opens nor
        /// closes it, so the caller owns its lifetime.
        /// </summary>
        public static SqlConnection con;
        private string medical_id;
        private string address;
        private string sarId;
        private string opeId;
        private string opeName;
        private string bank;
        private string bankAcc;
        private string bankName;
        /// <summary>
        /// The five float fields balance, sum, com, hosSum and hosCom are only ever zero in this
        /// class: the full constructor zeroes them and nothing here changes them.
        /// </summary>
        private float balance;
        private float sum;
        private float com;
        private float hosSum;
        private float hosCom;
        private char state;
        private DateTime date;

        /// <summary>
        /// Leaves every string null, every amount 0, state '\0' and date at DateTime.MinValue, and
        /// insertMedical would send those values unchanged.
        /// </summary>
        public Medical()
        {

        }
        public Medical(string _medicalid, string _address, string _sarid, string _opeid, string _opeName, string _bank, string _bankAcc, string _bankName)
        {
            this.medical_id = _medicalid; this.address = _address; this.sarId = _sarid; this.opeId = _opeid;
            this.opeName = _opeName; this.bank = _bank; this.bankAcc = _bankAcc; this.bankName = _bankName;
            this.balance = 0.0f; this.sum = 0.0f; this.com = 0.0f; this.hosCom = 0.0f; this.hosSum = 0.0f;
            this.state = '1';
            // Today's date at midnight, later sent as the @year parameter, so the whole date and
            // not only the year reaches the procedure.
            this.date = DateTime.Today;
        }
        /// <summary>
        /// Builds one input parameter per field, fifteen in all, on a new stored-procedure command
        /// and executes it; the names must match those InsertMedical declares. Returns true when
        /// the server reports at least one affected row and false on a count of zero or below.
        /// Database errors are not caught and reach the caller as exceptions.
        /// </summary>
        public bool insertMedical()
        {
            SqlCommand comm = new SqlCommand();
            comm.Connection = Medical.con;
            comm.CommandText = "InsertMedical";
            comm.CommandType = CommandType.StoredProcedure;
            SqlParameter medicaltId = new SqlParameter("@Medical", SqlDbType.NVarChar);
            medicaltId.Direction = ParameterDirection.Input;
            medicaltId.Value = medical_id;
            comm.Parameters.Add(medicaltId);
            SqlParameter iaddress = new SqlParameter("@address", SqlDbType.NVarChar);
            iaddress.Direction = ParameterDirection.Input;
            iaddress.Value = address;
            comm.Parameters.Add(iaddress);
            SqlParameter isarId = new SqlParameter("@sar_id", SqlDbType.NVarChar);
            isarId.Direction = ParameterDirection.Input;
            isarId.Value = sarId;
            comm.Parameters.Add(isarId);
            SqlParameter iopeId = new SqlParameter("@opeId", SqlDbType.NVarChar);
            iopeId.Direction = ParameterDirection.Input;
            iopeId.Value = opeId;
            comm.Parameters.Add(iopeId);
            SqlParameter iopeName = new SqlParameter("@opeName", SqlDbType.NVarChar);
            iopeName.Direction = ParameterDirection.Input;
            iopeName.Value = opeName;
            comm.Parameters.Add(iopeName);
            SqlParameter ibank = new SqlParameter("@bank", SqlDbType.NVarChar);
            ibank.Direction = ParameterDirection.Input;
            ibank.Value = bank;
            comm.Parameters.Add(ibank);
            SqlParameter ibankAcc = new SqlParameter("@bankAcc", SqlDbType.NVarChar);
            ibankAcc.Direction = ParameterDirection.Input;
            ibankAcc.Value = bankAcc;
            comm.Parameters.Add(ibankAcc);
            SqlParameter ibankName = new SqlParameter("@bankName", SqlDbType.NVarChar);
            ibankName.Direction = ParameterDirection.Input;
            ibankName.Value = bankName;
            comm.Parameters.Add(ibankName);
            SqlParameter ibalance = new SqlParameter("@balance", SqlDbType.Float);
            ibalance.Direction = ParameterDirection.Input;
            ibalance.Value = balance;
            comm.Parameters.Add(ibalance);
            SqlParameter isum = new SqlParameter("@sum", SqlDbType.Float);
            isum.Direction = ParameterDirection.Input;
            isum.Value = sum;
            comm.Parameters.Add(isum);
            SqlParameter icom = new SqlParameter("@com", SqlDbType.Float);
            icom.Direction = ParameterDirection.Input;
            icom.Value = com;
            comm.Parameters.Add(icom);
            SqlParameter ihosSum = new SqlParameter("@hosSum", SqlDbType.Float);
            ihosSum.Direction = ParameterDirection.Input;
            ihosSum.Value = hosSum;
            comm.Parameters.Add(ihosSum);
            SqlParameter ihosCom = new SqlParameter("@hosCom", SqlDbType.Float);
            ihosCom.Direction = ParameterDirection.Input;
            ihosCom.Value = hosCom;
            comm.Parameters.Add(ihosCom);
            SqlParameter istate = new SqlParameter("@state", SqlDbType.Char);
            istate.Direction = ParameterDirection.Input;
            istate.Value = state;
            comm.Parameters.Add(istate);
            // The date field goes out under the name @year, so a rename on either side must keep
            // this parameter name.
            SqlParameter idate = new SqlParameter("@year", SqlDbType.DateTime);
            idate.Direction = ParameterDirection.Input;
            idate.Value = date;
            comm.Parameters.Add(idate);


            if (comm.ExecuteNonQuery() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }


        }
    }
}
