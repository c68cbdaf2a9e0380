/*
 * Order record holding its buyer id and a shipping address.
 */
namespace webAPI.Entities.OrderAggregate
{
    public class Order
    {
        public int Id { get; set; }
        public string BuyerId { get; set; }
        public ShippingAddress ShippingAddress { get; set; }
    }
}
