/*
 * Serves a shopping basket over HTTP: each action finds the caller's basket through the buyerId
 * cookie, changes it through the Basket entity's own methods, and writes the result with one
 * SaveChangesAsync on the shared StoreContext. Only adding an item can create a basket. The new
 * basket is tracked, and its cookie set, before the save that stores it together with its first
 * item.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using webAPI.Data;
using webAPI.DTOs;
using webAPI.Entities;
using webAPI.Extensions;

namespace webAPI.Controllers
{
    /// <summary>
    /// The buyer is known by the "buyerId" cookie, set when their first add creates the basket.
    /// </summary>
    [ApiController]
    [Route("api/[controller]")]
    public class BasketController : ControllerBase
    {
        private readonly StoreContext _context;

        public BasketController(StoreContext context)
        {
            _context = context;
        }

        [HttpGet]
        public async Task<ActionResult<BasketDto>> GetBasket()
        {
            var basket = await RetrieveBasket();
            if (basket == null) return NotFound();

            return basket.MapBasketToDto();
        }

        [HttpPost]
        public async Task<ActionResult<BasketDto>> AddItemToBasket(int productId, int quantity, int userXKPanelId)
        {
            var product = await _context.Products.FindAsync(productId);
            // The product is checked before any basket is made, so an unknown id answers 404
            // without creating a basket or setting a cookie.
            if (product == null) return NotFound();

            var basket = await RetrieveBasket() ?? CreateBasket(userXKPanelId);
            basket.AddItem(product, quantity);
            await _context.SaveChangesAsync();

            return basket.MapBasketToDto();
        }

        [HttpDelete]
        public async Task<ActionResult> RemoveBasketItem(int productId, int quantity)
        {
            var basket = await RetrieveBasket();
            if (basket == null) return NotFound();

            basket.RemoveItem(productId, quantity);
            await _context.SaveChangesAsync();

            return Ok();
        }

        private Task<Basket> RetrieveBasket()
        {
            // With no cookie or no matching row, FirstOrDefaultAsync yields null, which GetBasket
            // and RemoveBasketItem turn into 404 and AddItemToBasket turns into a new basket.
            return _context.Baskets.RetrieveBasketWithItems(Request.Cookies["buyerId"]).FirstOrDefaultAsync();
        }

        private Basket CreateBasket(int userXKPanelId)
        {
            var buyerId = Guid.NewGuid().ToString();
            Response.Cookies.Append("buyerId", buyerId);
            var basket = new Basket { BuyerId = buyerId, UserXKPanelId = userXKPanelId };
            _context.Baskets.Add(basket);
            return basket;
        }
    }
}
