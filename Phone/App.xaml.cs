/*
 * The walking guide's application, created by the phone platform with the path where the places
 * database lies. The first time no file is there, it is made from the embedded script Places.sql.
 */
using System.IO;
using Museum.Model;
using SQLite;
using Xamarin.Forms;

namespace Museum
{
    public partial class App : Application
    {
        public static Repository Repository { get; private set; }

        public App(string databasePath)
        {
            InitializeComponent();
            if (!File.Exists(databasePath))
                CreateDatabase(databasePath);
            Repository = new Repository(databasePath);
            MainPage = new MainPage();
        }

        static void CreateDatabase(string databasePath)
        {
            using (var script = new StreamReader(typeof(App).Assembly.GetManifestResourceStream("Museum.Places.sql")))
            using (var connection = new SQLiteConnection(databasePath))
            {
                if (SQLitePCL.raw.sqlite3_exec(connection.Handle, script.ReadToEnd(), out string error) != SQLitePCL.raw.SQLITE_OK)
                    throw SQLiteException.New(SQLite3.Result.Error, error);
            }
        }
    }
}
