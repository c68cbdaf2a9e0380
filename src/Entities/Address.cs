/*
 * Plain set of postal address fields, each a string with no validation of its own.
 */
namespace webAPI.Entities
{
    public class Address
    {
        public string FullName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Country { get; set; }
    }
}
