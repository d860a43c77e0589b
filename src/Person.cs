/*
 * Stores and changes one person's record, which carries a medicalId, through the InsertPerson and
 * updatePerson stored procedures. The constructor takes most fields and always starts leader at
 * '0'. setId, setLeader and setPhote supply the id, the leader flag and the photo bytes
 * afterwards, and must be called before insertPerson or updatePerson when those values matter.
 * Both methods send the same sixteen parameters, built from the object's current fields, over the
 * shared static connection, which the caller must have assigned and opened beforehand.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

namespace M_P_COOPMED
{
    class Person
    {
        /// <summary>
        /// Separate from Medical.con; each class uses only its own static connection, so both must
        /// be set before their classes touch the database.
        /// </summary>
        public static SqlConnection con;
        private string medicalId;
        private string id;
        private string name;
        private string pinyin;
        private string wubi;
        private string sex;
        private DateTime birthday;
        private string relation;
        private string cardId;
        private char leader;
        private string Opeartor_id;
        private string Opeartor;
        private string attribute;
        private char state;
        private string reMarks;
        private  byte[] phote;

        /// <summary>
        /// Leaves all fields at their defaults: strings and photo null, birthday at
        /// DateTime.MinValue, and leader and state at '\0'.
        /// </summary>
        public Person()
        {

        }
        public Person(string medical_id, string p_name, string p_pinyin, string p_wubi, string p_sex,
                       DateTime p_birthday, string p_relation, string p_cardId, string p_opid, string p_op,
                       string p_attrib, char p_state, string p_remark)
        {
            this.medicalId=medical_id; this.name=p_name;this.pinyin=p_pinyin;this.wubi=p_wubi;
            this.sex=p_sex;this.birthday=p_birthday;this.relation=p_relation;
            this.cardId=p_cardId;this.leader='0';this.Opeartor_id=p_opid;this.Opeartor=p_op;
            this.attribute=p_attrib;this.state=p_state;this.reMarks=p_remark;
        }
        public void setLeader(char leader)
        {
            this.leader = leader;
        }
        public void setId(string id_)
        {
            this.id = id_;
        }
        /// <summary>
        /// Keeps the caller's array reference and not a copy, so changes made to that array before
        /// a database call are sent too.
        /// </summary>
        public void setPhote(byte[] pho)
        {
            phote = pho;
        }
        /// <summary>
        /// Creates a new stored-procedure command on Person.con, adds sixteen input parameters in
        /// the order the fields are declared, and runs it. Returns true only when at least one row
        /// is reported affected. Exceptions from the database pass through uncaught.
        /// </summary>
        public bool insertPerson()
        {
            SqlCommand comm = new SqlCommand();
            comm.Connection = Person.con;
            comm.CommandText = "InsertPerson";
            comm.CommandType = CommandType.StoredProcedure;
            SqlParameter medicaltId = new SqlParameter("@Medical", SqlDbType.NVarChar);
            medicaltId.Direction = ParameterDirection.Input;
            medicaltId.Value = medicalId;
            comm.Parameters.Add(medicaltId);
            SqlParameter iId = new SqlParameter("@id", SqlDbType.NVarChar);
            iId.Direction = ParameterDirection.Input;
            iId.Value = id;
            comm.Parameters.Add(iId);
            SqlParameter iname = new SqlParameter("@name", SqlDbType.NVarChar);
            iname.Direction = ParameterDirection.Input;
            iname.Value = name;
            comm.Parameters.Add(iname);
            SqlParameter ipinyin = new SqlParameter("@pinyin", SqlDbType.NVarChar);
            ipinyin.Direction = ParameterDirection.Input;
            ipinyin.Value = pinyin;
            comm.Parameters.Add(ipinyin);
            SqlParameter iwubi = new SqlParameter("@wubi", SqlDbType.NVarChar);
            iwubi.Direction = ParameterDirection.Input;
            iwubi.Value = wubi;
            comm.Parameters.Add(iwubi);
            SqlParameter isex = new SqlParameter("@sex", SqlDbType.NVarChar);
            isex.Direction = ParameterDirection.Input;
            isex.Value = sex;
            comm.Parameters.Add(isex);
            SqlParameter ibirthday = new SqlParameter("@birthday", SqlDbType.DateTime);
            ibirthday.Direction = ParameterDirection.Input;
            ibirthday.Value = birthday;
            comm.Parameters.Add(ibirthday);
            SqlParameter irelation = new SqlParameter("@relation", SqlDbType.NVarChar);
            irelation.Direction = ParameterDirection.Input;
            irelation.Value = relation;
            comm.Parameters.Add(irelation);
            // cardId goes out under the name @Id_card, which differs from the field name, so
            // renaming either side must keep this parameter name.
            SqlParameter icardId = new SqlParameter("@Id_card", SqlDbType.NVarChar);
            icardId.Direction = ParameterDirection.Input;
            icardId.Value = cardId;
            comm.Parameters.Add(icardId);
            SqlParameter ileader = new SqlParameter("@leader", SqlDbType.Char);
            ileader.Direction = ParameterDirection.Input;
            ileader.Value = leader;
            comm.Parameters.Add(ileader);
            SqlParameter ioId = new SqlParameter("@opeartorId", SqlDbType.NVarChar);
            ioId.Direction = ParameterDirection.Input;
            ioId.Value = Opeartor_id;
            comm.Parameters.Add(ioId);
            SqlParameter ioName = new SqlParameter("@opeartorName", SqlDbType.NVarChar);
            ioName.Direction = ParameterDirection.Input;
            ioName.Value = Opeartor;
            comm.Parameters.Add(ioName);
            SqlParameter iattribute = new SqlParameter("@attribute", SqlDbType.NVarChar);
            iattribute.Direction = ParameterDirection.Input;
            iattribute.Value = attribute;
            comm.Parameters.Add(iattribute);
            SqlParameter istate = new SqlParameter("@state", SqlDbType.Char);
            istate.Direction = ParameterDirection.Input;
            istate.Value = state;
            comm.Parameters.Add(istate);
            SqlParameter iremark = new SqlParameter("@remark", SqlDbType.NVarChar);
            iremark.Direction = ParameterDirection.Input;
            iremark.Value = reMarks;
            comm.Parameters.Add(iremark);

            // No Direction is set here; SqlParameter defaults to Input, so the photo is sent the
            // same way as the other fields.
            SqlParameter photed = new SqlParameter("@photo", SqlDbType.Image);
            photed.Value = phote;
            comm.Parameters.Add(photed);
          




            if (comm.ExecuteNonQuery() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Sends the same sixteen parameters as insertPerson to the updatePerson procedure, relying
        /// on the default Input direction instead of setting it. Every field is sent whether it
        /// changed or not, including the id from setId and the photo from setPhote, so the object
        /// should hold the person's full current data before this call.
        /// </summary>
        public bool updatePerson()
        {
            SqlCommand comm = new SqlCommand();
            comm.Connection = Person.con;
            comm.CommandText = "updatePerson";
            comm.CommandType = CommandType.StoredProcedure;
            SqlParameter medicaltId = new SqlParameter("@Medical", SqlDbType.NVarChar);
            medicaltId.Value = medicalId;
            comm.Parameters.Add(medicaltId);
            SqlParameter iId = new SqlParameter("@id", SqlDbType.NVarChar);
            iId.Value = id;
            comm.Parameters.Add(iId);
            SqlParameter iname = new SqlParameter("@name", SqlDbType.NVarChar);
            iname.Value = name;
            comm.Parameters.Add(iname);
            SqlParameter ipinyin = new SqlParameter("@pinyin", SqlDbType.NVarChar);
            ipinyin.Value = pinyin;
            comm.Parameters.Add(ipinyin);
            SqlParameter iwubi = new SqlParameter("@wubi", SqlDbType.NVarChar);
            iwubi.Value = wubi;
            comm.Parameters.Add(iwubi);
            SqlParameter isex = new SqlParameter("@sex", SqlDbType.NVarChar);
            isex.Value = sex;
            comm.Parameters.Add(isex);
            SqlParameter ibirthday = new SqlParameter("@birthday", SqlDbType.DateTime);
            ibirthday.Value = birthday;
            comm.Parameters.Add(ibirthday);
            SqlParameter irelation = new SqlParameter("@relation", SqlDbType.NVarChar);
            irelation.Value = relation;
            comm.Parameters.Add(irelation);
            SqlParameter icardId = new SqlParameter("@Id_card", SqlDbType.NVarChar);
            icardId.Value = cardId;
            comm.Parameters.Add(icardId);
            SqlParameter ileader = new SqlParameter("@leader", SqlDbType.Char);
            ileader.Value = leader;
            comm.Parameters.Add(ileader);
            SqlParameter ioId = new SqlParameter("@opeartorId", SqlDbType.NVarChar);
            ioId.Value = Opeartor_id;
            comm.Parameters.Add(ioId);
            SqlParameter ioName = new SqlParameter("@opeartorName", SqlDbType.NVarChar);
            ioName.Value = Opeartor;
            comm.Parameters.Add(ioName);
            SqlParameter iattribute = new SqlParameter("@attribute", SqlDbType.NVarChar);
            iattribute.Value = attribute;
            comm.Parameters.Add(iattribute);
            SqlParameter istate = new SqlParameter("@state", SqlDbType.Char);
            istate.Value = state;
            comm.Parameters.Add(istate);
            SqlParameter iremark = new SqlParameter("@remark", SqlDbType.NVarChar);
            iremark.Value = reMarks;
            comm.Parameters.Add(iremark);
            SqlParameter photed = new SqlParameter("@photo", SqlDbType.Image);
            photed.Value = phote;
            comm.Parameters.Add(photed);



            // A count of zero or below returns false instead of raising an error, so callers must
            // check the result to know whether the update took effect.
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
