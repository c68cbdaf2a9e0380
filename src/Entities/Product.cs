/*
 * Catalog product, linked to its category by id and navigation; Price is a whole-number long, not
 * a decimal.
 */
namespace webAPI.Entities
{
    public class Product
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Sizing { get; set; }
        public string ImageUrl { get; set; }
        public string Description { get; set; }
        public long Price { get; set; }
        public int Quantity { get; set; }
        public int ProductCategoryId { get; set; }
        public ProductCategory ProductCategory { get; set; }
    }
}
