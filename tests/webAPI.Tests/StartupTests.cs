/*
 * Checks what starting the real app does: it creates and seeds the SQLite file, and it seeds two
 * users with roles and a configurable password without repeating them on a restart. It also falls
 * back to the client index page for unknown paths, allows any CORS origin and publishes a Swagger
 * document.
 */
using System.Net;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Identity;
using Microsoft.Extensions.DependencyInjection;
using webAPI.Data;
using webAPI.Entities;

namespace webAPI.Tests
{
    public class StartupTests
    {
        [Fact]
        public async Task StartCreatesSeedAndUsersOnce()
        {
            using var first = new TestApp();
            using (var scope = first.Services.CreateScope())
            {
                var context = scope.ServiceProvider.GetRequiredService<StoreContext>();
                var userManager = scope.ServiceProvider.GetRequiredService<UserManager<User>>();
                Assert.True(File.Exists(first.DbPath));
                // These seed counts are what the rest of the suite relies on, such as products 10
                // and 36 used by the basket tests.
                Assert.Equal(5, context.ProductCategories.Count());
                Assert.Equal(45, context.Products.Count());
                Assert.Equal(2, context.UserXKPanel.Count());

                var user = await userManager.FindByNameAsync("user");
                var admin = await userManager.FindByNameAsync("admin");
                Assert.Equal(new[] { "Member" }, await userManager.GetRolesAsync(user));
                // Role order is not fixed, so the admin's roles are sorted before comparing.
                Assert.Equal(new[] { "Admin", "Member" }, (await userManager.GetRolesAsync(admin)).Order());
                Assert.True(await userManager.CheckPasswordAsync(user, "Password"));
                Assert.True(await userManager.CheckPasswordAsync(admin, "Password"));
            }

            // Passing the first path makes this instance reuse the same file and leave it for its
            // owner to delete; the unchanged count of two users shows that a second start adds no
            // users.
            using var second = new TestApp(first.DbPath);
            using (var scope = second.Services.CreateScope())
            {
                Assert.Equal(2, scope.ServiceProvider.GetRequiredService<StoreContext>().Users.Count());
            }

            // A deployment sets its own seed password in place of the default.
            using var deployed = new TestApp();
            // WithWebHostBuilder layers the SeedPassword setting over TestApp's own configuration,
            // so this start still uses its own fresh database.
            using (var scope = deployed.WithWebHostBuilder(b => b.UseSetting("SeedPassword", "Deployed")).Services.CreateScope())
            {
                var userManager = scope.ServiceProvider.GetRequiredService<UserManager<User>>();
                var admin = await userManager.FindByNameAsync("admin");
                Assert.True(await userManager.CheckPasswordAsync(admin, "Deployed"));
                Assert.False(await userManager.CheckPasswordAsync(admin, "Password"));
            }
        }

        [Fact]
        public async Task UnknownPathAnswersIndexAndAnyOriginIsAllowed()
        {
            using var app = new TestApp();
            var client = app.CreateClient();

            // A path that no API route matches is answered with the client's index page.
            var page = await client.GetStringAsync("/basket/7");
            Assert.Contains("<div id=\"root\">", page);

            var request = new HttpRequestMessage(HttpMethod.Get, "/index.html");
            request.Headers.Add("Origin", "http://shop.test");
            var response = await client.SendAsync(request);
            // A request carrying an Origin header gets the wildcard allow-origin header back.
            Assert.Equal("*", response.Headers.GetValues("Access-Control-Allow-Origin").Single());
        }

        [Fact]
        public async Task SwaggerDescribesTheApi()
        {
            using var app = new TestApp();
            var response = await app.CreateClient().GetAsync("/swagger/v1/swagger.json");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            // The [controller] route token yields the path /api/Basket in the document.
            Assert.Contains("/api/Basket", await response.Content.ReadAsStringAsync());
        }
    }
}
