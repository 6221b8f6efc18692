/*
 * Contract for customer and admin credential checks, the signed-in customer's Id, the item gallery
 * and releasing the data context.
 */
using System.Collections.Generic;

namespace MvcApplication2.Models
{
    public interface IUserRepository
    {
        bool userLogin(string email, string password);
        bool adminLogin(string email, string password);
        int CheckSession(string email, string password);
        List<Item> gallary();
        void logout();
    }
}
