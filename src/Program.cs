/*
 * Creates the owner object that holds the log, database and data managers, then opens a login
 * connection to the configured server within five seconds. On success it refreshes the model
 * status and runs the map form as the main window. Every other class receives this Program
 * instance and reaches the managers and shared flags through its public fields.
 */
using System;
using System.Configuration;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DetectorThinClient
{
    /// <summary>
    /// The owner object that every class of the thin client receives: holds the managers and the shared state.
    /// </summary>
    public class Program
    {
        public LogManager myLogManager;
        public DBManager myDBManager;
        public DataRepository myDataRepository;
        public GeneralLib myGenerslLib;
        public frmMap fMap;

        public bool DBIsOpen = false;
        public string ServerName = "";
        public int UserLevel = 3;
        public DateTime LastRecordScannedTimeStamp = DateTime.MinValue;
        public bool DetectorsOffExists = false;
        public bool RequestForChart = false;
        public DateTime RequestForChartDateTime = DateTime.Now;
        public string AlarmingVars = "";

        /// <summary>
        /// Creates the managers of the program.
        /// </summary>
        public Program()
        {
            // Created before the try, so the catch can log a failure of the other managers. Such a
            // failure leaves every manager created after the failing one null.
            myLogManager = new LogManager();
            try
            {
                myDBManager = new DBManager(this);
                myDataRepository = new DataRepository(this);
                myGenerslLib = new GeneralLib(this);
            }
            catch (Exception ex)
            {
                myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Connects to the server of the settings and loads the models.
        /// </summary>
        /// <returns>true when the login connection was opened</returns>
        public bool Connect(string server, string user, string password)
        {
            try
            {
                ServerName = server;
                myDBManager.SetDBManagerConnParams(server, "MindsetDetectorSystem", user, password);
                myDBManager.DBNames[0] = "MindsetDetectorSystem";
                // the login gets the same 5 seconds as DBManager.OpenDBConn gives Open()
                Task<bool> login = Task.Run(() => myDBManager.LoginOpenDBConn(0, "Login", user, password));
                // Wait(5000) returns false if the login has not finished in time, and && then
                // skips Result, so a slow login counts as failure without blocking. The task
                // itself is not cancelled.
                DBIsOpen = login.Wait(5000) && login.Result;
                // Slot 0 serves only the login test and is released as soon as the test succeeds.
                if (DBIsOpen)
                    myDBManager.FreeDBConn(0);
                if (DBIsOpen)
                {
                    new SQLManager(this).UpdateModelsStatus();
                }
                return DBIsOpen;
            }
            catch (Exception ex)
            {
                myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }

        [STAThread]
        static void Main()
        {
            Thread.CurrentThread.Name = "Main";
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Program owner = new Program();
            string server = ConfigurationManager.AppSettings["ServerName"];
            // All three values come from the application settings; a missing key is read as null.
            if (!owner.Connect(server, ConfigurationManager.AppSettings["UserName"], ConfigurationManager.AppSettings["Password"]))
            {
                MessageBox.Show("Cannot connect to the server " + server + ".", "DetectorThinClient", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            owner.fMap = new frmMap(owner);
            // Called once before the message loop starts.
            owner.fMap.OneMinuteAction();
            Application.Run(owner.fMap);
        }
    }
}
