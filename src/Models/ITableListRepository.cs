/*
 * Contract for one call that returns every Item row as a list.
 */
using System.Collections.Generic;

namespace MvcApplication2.Models
{
    public interface ITableListRepository
    {
        List<Item> Items();
    }
}
