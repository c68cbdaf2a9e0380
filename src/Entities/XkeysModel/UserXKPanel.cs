/*
 * Named panel record with a description, an image and a LastEdited value kept as a plain string.
 */
namespace webAPI.Entities.XkeysModel
{
    public class UserXKPanel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ImageUrl { get; set; }
        public string LastEdited { get; set; }
    }
}
