/*
 * Basket shape returned to clients, with its buyer, panel id and item lines.
 */
namespace webAPI.DTOs
{
    public class BasketDto
    {
        public int Id { get; set; }
        public string BuyerId { get; set; }
        public int UserXKPanelId { get; set; }
        public List<BasketItemDto> Items { get; set; }
    }
}
