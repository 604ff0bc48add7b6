/*
 * Holds the places from the app-wide repository whose Visites flag is set; Where is deferred, so
 * it filters on each enumeration.
 */
using Museum.Model;
using System.Collections.Generic;
using System.Linq;

namespace Museum.ModelView
{
    public class OpenViewModel
    {
        public IEnumerable<Place> Places { get; set; }

        public OpenViewModel()
        {
            Places = App.Repository.GetAll().Where(x => x.Visites);
        }
    }
}
