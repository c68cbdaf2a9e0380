/*
 * Holds one buyer's basket, tied to a saved panel, as a list of product lines matched by
 * ProductId. AddItem and RemoveItem change only the in-memory list; nothing is stored until the
 * caller saves the context.
 */
using webAPI.Entities.XkeysModel;

namespace webAPI.Entities
{
    public class Basket
    {
        public int Id { get; set; }
        public string BuyerId { get; set; }
        public int UserXKPanelId { get; set; }
        public UserXKPanel UserXKPanel { get; set; }
        public List<BasketItem> Items { get; set; } = new List<BasketItem>();

        public void AddItem(Product product, int quantity)
        {
            if (Items.All(item => item.ProductId != product.Id))
            {
                Items.Add(new BasketItem { Product = product, Quantity = quantity });
            }

            var existingItem = Items.FirstOrDefault(item => item.ProductId == product.Id);

            if (existingItem != null) existingItem.Quantity += quantity;
        }

        /// <summary>
        /// An unknown product id is ignored. Otherwise the quantity is subtracted and the line is
        /// dropped once it reaches zero or below: with 3 held, removing 5 gives -2 and removes the
        /// line.
        /// </summary>
        public void RemoveItem(int productId, int quantity)
        {
            var item = Items.FirstOrDefault(item => item.ProductId == productId);
            if (item == null) return;

            item.Quantity -= quantity;
            if (item.Quantity <= 0) Items.Remove(item);
        }
    }
}
