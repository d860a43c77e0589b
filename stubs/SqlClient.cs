// Stand-in for System.Data.SqlClient: SQL Server can't be had here, so these four types take the
// place of the framework's and hand each call on to MySqlConnector and the MariaDB database.
// Only the members the project calls are here.
using System.Collections.Generic;
using MySqlConnector;

namespace System.Data.SqlClient {
    public class SqlConnection {
        internal readonly MySqlConnection Inner;

        public SqlConnection(string connectionString) {
            Inner = new MySqlConnection(connectionString);
        }

        public void Open() {
            Inner.Open();
        }
    }

    public class SqlParameter {
        /// <summary>
        /// dbType is ignored here, unlike SqlClient, where it sets the parameter's type.
        /// </summary>
        public SqlParameter(string parameterName, SqlDbType dbType) {
            ParameterName = parameterName;
        }

        public string ParameterName { get; }
        public ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public object Value { get; set; }
    }

    public class SqlParameterCollection : List<SqlParameter> {
        public SqlParameter Add(string parameterName, SqlDbType dbType) {
            SqlParameter parameter = new SqlParameter(parameterName, dbType);
            Add(parameter);
            return parameter;
        }

        public SqlParameter Add(string parameterName, SqlDbType dbType, int size) {
            return Add(parameterName, dbType);
        }
    }

    public class SqlCommand {
        public SqlConnection Connection { get; set; }
        public string CommandText { get; set; }
        public CommandType CommandType { get; set; } = CommandType.Text;
        public SqlParameterCollection Parameters { get; } = new SqlParameterCollection();

        /// <summary>
        /// Builds the MySqlConnector command; a null Value goes out as NULL.
        /// </summary>
        internal MySqlCommand ToMySql() {
            MySqlCommand command = new MySqlCommand(CommandText, Connection.Inner);
            command.CommandType = CommandType;
            foreach (SqlParameter parameter in Parameters) {
                MySqlParameter inner = new MySqlParameter(parameter.ParameterName, parameter.Value ?? DBNull.Value);
                inner.Direction = parameter.Direction;
                command.Parameters.Add(inner);
            }
            return command;
        }

        /// <summary>
        /// Output values never come back into SqlParameter.Value here, unlike SqlClient, which
        /// fills them after the call.
        /// </summary>
        public int ExecuteNonQuery() {
            using (MySqlCommand command = ToMySql()) {
                return command.ExecuteNonQuery();
            }
        }
    }

    public class SqlDataAdapter {
        public SqlDataAdapter() {
        }

        public SqlDataAdapter(SqlCommand selectCommand) {
            SelectCommand = selectCommand;
        }

        public SqlCommand SelectCommand { get; set; }

        public int Fill(DataSet dataSet) {
            using (MySqlCommand command = SelectCommand.ToMySql()) {
                return new MySqlDataAdapter(command).Fill(dataSet);
            }
        }
    }
}
