/*
 * Admin account row; adminLogin compares Email and Password exactly.
 */
namespace MvcApplication2.Models
{
    public class Admin
    {
        public int Id { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
    }
}
