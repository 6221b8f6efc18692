/*
 * Checks customer and admin credentials by an exact match on email and password, reads the
 * matching customer's Id, and lists items. All of this goes through one context owned by the
 * repository instance.
 */
using System.Collections.Generic;
using System.Linq;

namespace MvcApplication2.Models
{
    public class UserRepository : IUserRepository
    {
        myDatabaseEntities db = new myDatabaseEntities();

        public bool userLogin(string email, string password)
        {
            return db.Customers.Any(x => x.email == email && x.Password == password);
        }

        public bool adminLogin(string email, string password)
        {
            return db.Admins.Any(x => x.Email == email && x.Password == password);
        }

        public int CheckSession(string email, string password)
        {
            // First throws when no customer matches, so userLogin must succeed before this is
            // called.
            return db.Customers.First(x => x.email == email && x.Password == password).Id;
        }

        public List<Item> gallary()
        {
            return db.Items.ToList();
        }

        public void logout()
        {
            // Disposes the shared context, so any later call on this repository instance throws.
            db.Dispose();
        }
    }
}
