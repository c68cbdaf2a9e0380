using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using webAPI.Entities;

namespace webAPI.Data
{
    public static class DbInitializer
    {
        /// <summary>
        /// Seeds a member and an admin only when no user exists, so repeated runs add nothing. Role
        /// names must match those seeded in StoreContext; both users get the password given.
        /// </summary>
        public static async Task Initialize(StoreContext context, UserManager<User> userManager, string password)
        {
            if (!userManager.Users.Any())
            {
                var user = new User
                {
                    UserName = "user",
                    Email = "user@test.com"
                };

                await userManager.CreateAsync(user, password);
                await userManager.AddToRoleAsync(user, "Member");

                var admin = new User
                {
                    UserName = "admin",
                    Email = "admin@test.com"
                };

                await userManager.CreateAsync(admin, password);
                await userManager.AddToRolesAsync(admin, new[] { "Member", "Admin" });
            }

            context.SaveChanges();
        }
    }
}
