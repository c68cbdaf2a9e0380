/*
 * One basket line, tying a quantity to a Product and its owning Basket by id and navigation.
 */
namespace webAPI.Entities
{
    public class BasketItem
    {
        public int Id { get; set; }
        public int Quantity { get; set; }
        public int ProductId { get; set; }
        public Product Product { get; set; }
        public int BasketId { get; set; }
        public Basket Basket { get; set; }
    }
}
