using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace M_P_COOPMED {
    static class Program {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(CreateMainForm());
        }

        /// <summary>
        /// Opens the shared connection from the ConnectionString setting and creates the main window.
        /// </summary>
        internal static MainForm CreateMainForm() {
            MainForm.con = new SqlConnection(Properties.Settings.Default.ConnectionString);
            MainForm.con.Open();
            return new MainForm();
        }
    }
}
