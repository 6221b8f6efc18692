/*
 * Saves, looks up, edits and deletes Item rows through one myDatabaseEntities context, which is
 * created with the repository and shared by all its methods. Each write calls SaveChanges at once.
 * update only fetches a row by key. update1 copies Name and Path from the given item onto the row
 * found by IID and leaves that row's Id unchanged.
 */
using System.Collections.Generic;
using System.Linq;

namespace MvcApplication2.Models
{
    public class AddItemsRepository : IAddItemsRepository
    {
        myDatabaseEntities db = new myDatabaseEntities();

        public void save(Item item)
        {
            db.Items.Add(item);
            db.SaveChanges();
        }

        /// <summary>
        /// Find returns null when no row has this id.
        /// </summary>
        public Item update(int id)
        {
            return db.Items.Find(id);
        }

        public void update1(Item item, int IID)
        {
            Item row = db.Items.Find(IID);
            row.Name = item.Name;
            row.Path = item.Path;
            db.SaveChanges();
        }

        public void DeleteItem(int id)
        {
            db.Items.Remove(db.Items.Find(id));
            db.SaveChanges();
        }

        public List<Item> EditItem()
        {
            return db.Items.ToList();
        }

        public List<Item> gallary()
        {
            return db.Items.ToList();
        }
    }
}
