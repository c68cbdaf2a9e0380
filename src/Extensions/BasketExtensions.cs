/*
 * Maps a basket to its DTO and builds the query that loads a buyer's basket together with its
 * items and their products. MapBasketToDto reads item.Product on every line, so the basket must
 * come from RetrieveBasketWithItems or otherwise have its products loaded.
 */
using Microsoft.EntityFrameworkCore;
using webAPI.DTOs;
using webAPI.Entities;

namespace webAPI.Extensions
{
    public static class BasketExtensions
    {
        public static BasketDto MapBasketToDto(this Basket basket)
        {
            return new BasketDto
            {
                Id = basket.Id,
                BuyerId = basket.BuyerId,
                UserXKPanelId = basket.UserXKPanelId,
                Items = basket.Items.Select(item => new BasketItemDto
                {
                    ProductId = item.ProductId,
                    Name = item.Product.Name,
                    Price = item.Product.Price,
                    PictureUrl = item.Product.ImageUrl,
                    Quantity = item.Quantity
                }).ToList()
            };
        }

        /// <summary>
        /// Returns a query rather than a result, so nothing runs against the database until the
        /// caller materializes it, for example with FirstOrDefault.
        /// </summary>
        public static IQueryable<Basket> RetrieveBasketWithItems(this IQueryable<Basket> query, string buyerId)
        {
            return query.Include(i => i.Items)
            .ThenInclude(p => p.Product)
            .Where(b => b.BuyerId == buyerId);
        }
    }
}
