/*
 * Keeps one SQLite-net connection to the Place and Picture tables and offers listing, lookup by
 * key, deletion and saving. The constructor opens the connection and creates the Place table, and
 * every other method then uses that same connection. Save methods choose between update and insert
 * by Id, with zero meaning the row is not stored yet. Dispose closes the connection, so nothing
 * else can be called after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace Museum.Model
{
    public class Repository : IDisposable
    {
        SQLiteConnection dataBase;

        public Repository(string filename)
        {
            if (dataBase == null)
            {
                // The true argument makes SQLite-net store DateTime values as ticks.
                dataBase = new SQLiteConnection(filename, true);
                dataBase.CreateTable<Place>();
            }
        }

        public IEnumerable<Place> GetAll()
        {
            // ToList runs the query at once, so callers get a finished list rather than a live
            // query.
            return (from p in dataBase.Table<Place>() select p).ToList();
        }

        public IEnumerable<Place> GetPlaces()
        {
            return (from p in dataBase.Table<Place>() select p).ToList();
        }

        public IEnumerable<Picture> GetPictures()
        {
            return (from p in dataBase.Table<Picture>() select p).ToList();
        }

        public Place GetPlace(int id)
        {
            // SQLite-net Get throws when no row has this primary key, so it never returns null.
            return dataBase.Get<Place>(id);
        }

        public Picture GetPicture(int id)
        {
            return dataBase.Get<Picture>(id);
        }

        public int DeletePlace(int id)
        {
            return dataBase.Delete<Place>(id);
        }

        public int DeletePicture(int id)
        {
            return dataBase.Delete<Picture>(id);
        }

        public int SavePlace(Place place)
        {
            // On update the caller's Id is returned; on insert, Insert's return is its row count,
            // and SQLite-net writes any auto-incremented key back into place.Id.
            if (place.Id != 0)
            {
                dataBase.Update(place);
                return place.Id;
            }
            else
            {
                return dataBase.Insert(place);
            }
        }

        public int SavePicture(Picture picture)
        {
            if (picture.Id != 0)
            {
                dataBase.Update(picture);
                return picture.Id;
            }
            else
            {
                return dataBase.Insert(picture);
            }
        }

        public void Dispose()
        {
            dataBase.Dispose();
        }
    }
}
