/*
 * Lets platform code open a SQLiteConnection on a named database file.
 */
using SQLite;

namespace Museum.Interface
{
    public interface ISQLite
    {
        SQLiteConnection GetConnection(string filename);
    }
}
