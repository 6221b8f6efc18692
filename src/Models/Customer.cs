/*
 * Customer account row; userLogin and CheckSession match its lower-case email and Password.
 */
namespace MvcApplication2.Models
{
    public class Customer
    {
        public int Id { get; set; }
        public string email { get; set; }
        public string Password { get; set; }
    }
}
