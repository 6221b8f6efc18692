/*
 * Lists every Item row through a myDatabaseEntities context that is created along with the
 * repository.
 */
using System.Collections.Generic;
using System.Linq;

namespace MvcApplication2.Models
{
    public class TableListRepository : ITableListRepository
    {
        myDatabaseEntities db = new myDatabaseEntities();

        public List<Item> Items()
        {
            return db.Items.ToList();
        }
    }
}
