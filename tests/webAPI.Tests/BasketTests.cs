/*
 * Drives the basket endpoints end to end through an in-memory client against a fresh seeded
 * database, checking line merging, removal, 404 answers and the shape of error responses.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using webAPI.DTOs;

namespace webAPI.Tests
{
    public class BasketTests
    {
        [Fact]
        public async Task AddMergesLinesAndRemoveDropsEmptiedLine()
        {
            using var app = new TestApp();
            // The test client keeps cookies between requests, so later calls reach the basket that
            // the first POST created.
            var client = app.CreateClient();

            await client.PostAsync("/api/basket?productId=10&quantity=2&userXKPanelId=1", null);
            await client.PostAsync("/api/basket?productId=10&quantity=1&userXKPanelId=1", null);
            var added = await (await client.PostAsync("/api/basket?productId=36&quantity=1&userXKPanelId=1", null))
                .Content.ReadFromJsonAsync<BasketDto>();

            Assert.Equal(1, added.UserXKPanelId);
            Assert.Equal(2, added.Items.Count);
            // Two adds of product 10 merge into one line: 2 + 1 = 3.
            Assert.Equal(3, added.Items.Single(i => i.ProductId == 10).Quantity);
            var module = added.Items.Single(i => i.ProductId == 36);
            Assert.Equal(("XK-12", 100L, 1), (module.Name, module.Price, module.Quantity));

            var fetched = await client.GetFromJsonAsync<BasketDto>("/api/basket");
            Assert.Equal(added.BuyerId, fetched.BuyerId);
            // Order() sorts the tuples by product id, so the check does not depend on the order in
            // which items come back.
            Assert.Equal(new[] { (10, 3), (36, 1) }, fetched.Items.Select(i => (i.ProductId, i.Quantity)).Order());

            // Removing 5 from a quantity of 3 still answers 200, and the next check expects the
            // line to be gone rather than left at zero or a negative count.
            var removed = await client.DeleteAsync("/api/basket?productId=10&quantity=5");
            Assert.Equal(HttpStatusCode.OK, removed.StatusCode);
            fetched = await client.GetFromJsonAsync<BasketDto>("/api/basket");
            Assert.Equal(36, fetched.Items.Single().ProductId);
        }

        [Fact]
        public async Task MissingBasketOrProductIsNotFound()
        {
            using var app = new TestApp();
            var client = app.CreateClient();

            // A new client sends no buyerId cookie, so neither GET nor DELETE finds a basket.
            Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("/api/basket")).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, (await client.DeleteAsync("/api/basket?productId=10&quantity=1")).StatusCode);
            // An unknown product is rejected before any basket is created.
            var unknown = await client.PostAsync("/api/basket?productId=999&quantity=1&userXKPanelId=1", null);
            Assert.Equal(HttpStatusCode.NotFound, unknown.StatusCode);
        }

        [Fact]
        public async Task UnhandledExceptionAnswersCamelCaseProblemDetails()
        {
            using var app = new TestApp();

            // Panel 99 does not exist, so saving the new basket fails on its foreign key.
            var response = await app.CreateClient().PostAsync("/api/basket?productId=10&quantity=1&userXKPanelId=99", null);

            Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
            var body = JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
            // GetProperty matches names case-sensitively, so these lookups also check that the
            // body uses camelCase.
            Assert.Equal(500, body.GetProperty("status").GetInt32());
            Assert.False(string.IsNullOrEmpty(body.GetProperty("title").GetString()));
            Assert.False(string.IsNullOrEmpty(body.GetProperty("detail").GetString()));
        }
    }
}
