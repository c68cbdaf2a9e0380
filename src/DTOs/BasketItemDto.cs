/*
 * One basket line as sent to clients, with product details flattened beside the quantity.
 */
namespace webAPI.DTOs
{
    public class BasketItemDto
    {
        public int ProductId { get; set; }
        public string Name { get; set; }
        public long Price { get; set; }
        public string PictureUrl { get; set; }
        public int Quantity { get; set; }
    }
}
