using System.ComponentModel.DataAnnotations;

namespace webAPI.Entities
{
    public class ProductCategory
    {
        /// <summary>
        /// Seeded ids 1 to 5 are the category constants in StoreContext.
        /// </summary>
        [Key]
        public int ProductCategoryId { get; set; }

        public string CategoryName { get; set; }

        public List<Product> Product { get; set; }

    }
}
