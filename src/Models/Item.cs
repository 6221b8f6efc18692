/*
 * An item row holding a name and the Path string of its picture.
 */
namespace MvcApplication2.Models
{
    public class Item
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }
    }
}
