/*
 * Contract for Item writes, key lookups and full listings, which AddItemsRepository implements.
 */
using System.Collections.Generic;

namespace MvcApplication2.Models
{
    public interface IAddItemsRepository
    {
        void save(Item item);
        Item update(int id);
        void update1(Item item, int IID);
        void DeleteItem(int id);
        List<Item> EditItem();
        List<Item> gallary();
    }
}
