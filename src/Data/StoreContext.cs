/*
 * Defines the Entity Framework Core model for the store. It is an Identity context keyed by int
 * that adds products, categories, baskets, orders and saved panels, along with fixed seed rows for
 * roles, panels, categories and products. The seed rows go in through HasData, so they are part of
 * the model and are written when the schema is created from it. Program calls EnsureCreated for
 * that before DbInitializer adds users. Role names seeded here are the ones DbInitializer assigns,
 * and product rows point at categories only through the id constants, so the two seeds must stay
 * in step with each other.
 */
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using webAPI.Entities;
using webAPI.Entities.OrderAggregate;
using webAPI.Entities.XkeysModel;

namespace webAPI.Data
{
    /// <summary>
    /// Inherits the Identity tables (users, roles, claims, logins and tokens) with User and Role as
    /// the entity types and int as the key of both, so every Identity foreign key in this schema is
    /// an int as well.
    /// </summary>
    public class StoreContext : IdentityDbContext<User, Role, int>
    {
        /// <summary>
        /// Takes untyped options so whatever provider the host configures is used; Program
        /// registers it with SQLite and a connection string read from configuration.
        /// </summary>
        public StoreContext(DbContextOptions options) : base(options)
        {
        }

        /// <summary>
        /// Category ids used by both the category seed and the product seed below, e.g. MODULESID
        /// 4 is "Module".
        /// </summary>
        public const int PANELID = 1;
        public const int RACKOPTIONSID = 2;
        public const int SPACERSID = 3;
        public const int MODULESID = 4;
        public const int RACKMOUNTSID = 5;

        /// <summary>
        /// Each DbSet exposes a queryable table; BasketItem has no set of its own and is mapped
        /// through Basket.Items, and UserAddress through the User relationship configured below.
        /// </summary>
        public DbSet<Product> Products { get; set; }
        public DbSet<ProductCategory> ProductCategories { get; set; }
        public DbSet<Basket> Baskets { get; set; }
        public DbSet<Order> Orders { get; set; }
        /// <summary>
        /// With no table name configured here, EF names this table after the property, so it stays
        /// singular unlike the other sets.
        /// </summary>
        public DbSet<UserXKPanel> UserXKPanel { get; set; }

        /// <summary>
        /// EF builds the model once per context type and caches it, so this method and the seed
        /// data in it are read when the model is first built, not every time a context is created.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder builder)
        {
            // Must run first: the base call maps the Identity tables, keys and indexes, and the
            // configuration below builds on the User and Role entities it sets up.
            base.OnModelCreating(builder);

            // One-to-one from User to UserAddress with no navigation back. UserAddress.Id is both
            // its key and the foreign key, so an address row shares its user's id; a user with id
            // 7 has address row 7. The address is optional, so a user can exist without one, and
            // cascade delete removes the address when its user is deleted.
            builder.Entity<User>()
                .HasOne(a => a.Address)
                .WithOne()
                .HasForeignKey<UserAddress>(a => a.Id)
                .OnDelete(DeleteBehavior.Cascade);

            // HasData needs explicit key values, hence ids 1 and 2. NormalizedName is filled in by
            // hand because seeding bypasses RoleManager, and Identity finds roles by the
            // upper-case normalized name. That lookup is what lets DbInitializer's AddToRoleAsync
            // calls with "Member" and "Admin" resolve to these rows.
            builder.Entity<Role>().HasData(
                new Role { Id = 1, Name = "Member", NormalizedName = "MEMBER" },
                new Role { Id = 2, Name = "Admin", NormalizedName = "ADMIN" }
            );

            // Two sample saved panels with fixed ids. LastEdited is stored as plain text, not a
            // date type, and ImageUrl values are relative paths stored as given; nothing here
            // checks that the image files exist.
            builder.Entity<UserXKPanel>().HasData(
                new UserXKPanel { Id = 1, Name = "X-keys Panel 1", Description = "X-keys Panel 1 Description", ImageUrl = "../images/XK-24 background.png", LastEdited = "9/2/2022" },
                new UserXKPanel { Id = 2, Name = "X-keys Panel 2", Description = "X-keys Panel 2 Description", ImageUrl = "../images/XK-80 background.png", LastEdited = "9/2/2022" }
                );
            // Ids 1 to 5 come from the constants PANELID through RACKMOUNTSID. The product seed below
            // refers to categories only through those constants.
            builder.Entity<ProductCategory>().HasData(
              new ProductCategory { ProductCategoryId = PANELID, CategoryName = "Panel" },
              new ProductCategory { ProductCategoryId = RACKOPTIONSID, CategoryName = "Rack Option" },
              new ProductCategory { ProductCategoryId = SPACERSID, CategoryName = "Spacer" },
              new ProductCategory { ProductCategoryId = MODULESID, CategoryName = "Module" },
              new ProductCategory { ProductCategoryId = RACKMOUNTSID, CategoryName = "Rack Mount" });

            // Forty-five products with explicit ids 1 to 45. A new product needs the next unused
            // id, since HasData rows are matched by key and two rows with the same id make model
            // building fail. Every seeded product has Price 100 and Quantity 50. Sizing is set for
            // rack mounts, spacers and modules, and left null for rack options and panels. Program
            // uses EnsureCreated, which does nothing once the database exists, so edits here reach
            // an existing database only after it is deleted and recreated.
            builder.Entity<Product>().HasData(
              //Rack Mounts (5)
              new Product { Id = 1, Name = "Module Holder", Sizing = "3 RU", ImageUrl = "../images/Rack Mount - Module Holder.png", Description = "Add modules to your rack", Price = 100, Quantity = 50, ProductCategoryId = RACKMOUNTSID },
              new Product { Id = 2, Name = "XKE-40", Sizing = "1 RU", ImageUrl = "../images/Rack Mount - XKE-40.png", Description = "40 programmable keys", Price = 100, Quantity = 50, ProductCategoryId = RACKMOUNTSID },

              //Rack Options (5)
              new Product { Id = 3, Name = "1 RU", ImageUrl = "../images/Rack - 1 RU.png", Description = "Rack Mount Attachment", Price = 100, Quantity = 50, ProductCategoryId = RACKOPTIONSID },
              new Product { Id = 4, Name = "2 RU", ImageUrl = "../images/Rack - 2 RU.png", Description = "Rack Mount Attachment", Price = 100, Quantity = 50, ProductCategoryId = RACKOPTIONSID },
              new Product { Id = 5, Name = "3 RU", ImageUrl = "../images/Rack - 3 RU.png", Description = "Rack Mount Attachment", Price = 100, Quantity = 50, ProductCategoryId = RACKOPTIONSID },
              new Product { Id = 6, Name = "4 RU", ImageUrl = "../images/Rack - 4 RU.png", Description = "Rack Mount Attachment", Price = 100, Quantity = 50, ProductCategoryId = RACKOPTIONSID },
              new Product { Id = 7, Name = "5 RU", ImageUrl = "../images/Rack - 5 RU.png", Description = "Rack Mount Attachment", Price = 100, Quantity = 50, ProductCategoryId = RACKOPTIONSID },

              //Spacers (2)
              new Product { Id = 8, Name = "Small Spacer", Sizing = "1/2 KU", ImageUrl = "../images/Spacer - half KU.png", Description = "Metal spacer to go between modules", Price = 100, Quantity = 50, ProductCategoryId = SPACERSID },
              new Product { Id = 9, Name = "Large Spacer", Sizing = "1 KU", ImageUrl = "../images/Spacer - 1 KU.png", Description = "Metal spacer to go between modules", Price = 100, Quantity = 50, ProductCategoryId = SPACERSID },

              //Panels (26, using Non-Programmable Panels for now - 2022-10-03)
              new Product { Id = 10, Name = "3 KU", ImageUrl = "../images/Panel - 3 KU.png", Description = "Base housing for Modules", Price = 100, Quantity = 50, ProductCategoryId = PANELID }, // With VESA MOUNT Holes
              new Product { Id = 11, Name = "4 KU", ImageUrl = "../images/Panel - 4 KU.png", Description = "Base housing for Modules", Price = 100, Quantity = 50, ProductCategoryId = PANELID }, // With VESA MOUNT Holes
              new Product { Id = 12, Name = "5 KU", ImageUrl = "../images/Panel - 5 KU.png", Description = "Base housing for Modules", Price = 100, Quantity = 50, ProductCategoryId = PANELID }, // With VESA MOUNT Holes
              new Product { Id = 13, Name = "6 KU", ImageUrl = "../images/Panel - 6 KU.png", Description = "", Price = 100, Quantity = 50, ProductCategoryId = PANELID }, // With VESA MOUNT Holes
              new Product { Id = 14, Name = "7 KU", ImageUrl = "../images/Panel - 7 KU.png", Description = "", Price = 100, Quantity = 50, ProductCategoryId = PANELID }, // With VESA MOUNT Holes
              new Product { Id = 15, Name = "8 KU", ImageUrl = "../images/Panel - 8 KU.png", Description = "", Price = 100, Quantity = 50, ProductCategoryId = PANELID }, // With VESA MOUNT Holes
              new Product { Id = 16, Name = "9 KU", ImageUrl = "../images/Panel - 9 KU.png", Description = "", Price = 100, Quantity = 50, ProductCategoryId = PANELID },
              new Product { Id = 17, Name = "10 KU", ImageUrl = "../images/Panel - 10 KU.png", Description = "", Price = 100, Quantity = 50, ProductCategoryId = PANELID }, // With VESA MOUNT Holes
              new Product { Id = 18, Name = "11 KU", ImageUrl = "../images/Panel - 11 KU.png", Description = "", Price = 100, Quantity = 50, ProductCategoryId = PANELID },
              new Product { Id = 19, Name = "12 KU", ImageUrl = "../images/Panel - 12 KU.png", Description = "", Price = 100, Quantity = 50, ProductCategoryId = PANELID }, // With VESA MOUNT Holes
              new Product { Id = 20, Name = "13 KU", ImageUrl = "../images/Panel - 13 KU.png", Description = "", Price = 100, Quantity = 50, ProductCategoryId = PANELID },
              new Product { Id = 21, Name = "14 KU", ImageUrl = "../images/Panel - 14 KU.png", Description = "", Price = 100, Quantity = 50, ProductCategoryId = PANELID }, // With VESA MOUNT Holes
              new Product { Id = 22, Name = "15 KU", ImageUrl = "../images/Panel - 15 KU.png", Description = "", Price = 100, Quantity = 50, ProductCategoryId = PANELID }, // With VESA MOUNT Holes
              new Product { Id = 23, Name = "16 KU", ImageUrl = "../images/Panel - 16 KU.png", Description = "", Price = 100, Quantity = 50, ProductCategoryId = PANELID }, // With VESA MOUNT Holes
              new Product { Id = 24, Name = "17 KU", ImageUrl = "../images/Panel - 17 KU.png", Description = "", Price = 100, Quantity = 50, ProductCategoryId = PANELID },
              new Product { Id = 25, Name = "18 KU", ImageUrl = "../images/Panel - 18 KU.png", Description = "", Price = 100, Quantity = 50, ProductCategoryId = PANELID }, // With VESA MOUNT Holes
              new Product { Id = 26, Name = "19 KU", ImageUrl = "../images/Panel - 19 KU.png", Description = "", Price = 100, Quantity = 50, ProductCategoryId = PANELID },
              new Product { Id = 27, Name = "20 KU", ImageUrl = "../images/Panel - 20 KU.png", Description = "", Price = 100, Quantity = 50, ProductCategoryId = PANELID }, // With VESA MOUNT Holes
              new Product { Id = 28, Name = "21 KU", ImageUrl = "../images/Panel - 21 KU.png", Description = "", Price = 100, Quantity = 50, ProductCategoryId = PANELID },
              new Product { Id = 29, Name = "22 KU", ImageUrl = "../images/Panel - 22 KU.png", Description = "", Price = 100, Quantity = 50, ProductCategoryId = PANELID }, // With VESA MOUNT Holes
              new Product { Id = 30, Name = "23 KU", ImageUrl = "../images/Panel - 23 KU.png", Description = "", Price = 100, Quantity = 50, ProductCategoryId = PANELID },
              new Product { Id = 31, Name = "24 KU", ImageUrl = "../images/Panel - 24 KU.png", Description = "", Price = 100, Quantity = 50, ProductCategoryId = PANELID }, // With VESA MOUNT Holes
              new Product { Id = 32, Name = "25 KU", ImageUrl = "../images/Panel - 25 KU.png", Description = "", Price = 100, Quantity = 50, ProductCategoryId = PANELID },
              new Product { Id = 33, Name = "26 KU", ImageUrl = "../images/Panel - 26 KU.png", Description = "", Price = 100, Quantity = 50, ProductCategoryId = PANELID },
              new Product { Id = 34, Name = "27 KU", ImageUrl = "../images/Panel - 27 KU.png", Description = "", Price = 100, Quantity = 50, ProductCategoryId = PANELID },
              new Product { Id = 35, Name = "28 KU", ImageUrl = "../images/Panel - 28 KU.png", Description = "", Price = 100, Quantity = 50, ProductCategoryId = PANELID }, // With VESA MOUNT Holes

              //Modules (10)
              new Product { Id = 36, Name = "XK-12", ImageUrl = "../images/Module - XK- 12.png", Sizing = "2 KU", Description = "12 programmable keys", Price = 100, Quantity = 50, ProductCategoryId = MODULESID },
              new Product { Id = 37, Name = "XK-18", ImageUrl = "../images/Module - XK-18.png", Sizing = "3 KU", Description = "18 programmable keys", Price = 100, Quantity = 50, ProductCategoryId = MODULESID },
              new Product { Id = 38, Name = "XK-14 T-bar", ImageUrl = "../images/Module - XK-12 Tbar.png", Sizing = "3 KU", Description = "14 programmable keys with a T-bar", Price = 100, Quantity = 50, ProductCategoryId = MODULESID },
              new Product { Id = 39, Name = "XK-24", ImageUrl = "../images/Module - XK-24.png", Sizing = "4 KU", Description = "24 programmable keys", Price = 100, Quantity = 50, ProductCategoryId = MODULESID },
              new Product { Id = 40, Name = "XK-12 Jog & Shuttle", ImageUrl = "../images/Module - XK 12 Jog & Shuttle.png", Sizing = "4 KU", Description = "12 programmable keys with a Jog & Shuttle", Price = 100, Quantity = 50, ProductCategoryId = MODULESID },
              new Product { Id = 41, Name = "XK-12 Joystick", ImageUrl = "../images/Module - XK-12 Joystick.png", Sizing = "4 KU", Description = "12 programmable keys with a Joystick", Price = 100, Quantity = 50, ProductCategoryId = MODULESID },
              new Product { Id = 42, Name = "XK-12 Trackball", ImageUrl = "../images/Module - XK-12 Trackball.png", Sizing = "4 KU", Description = "12 programmable keys with a Trackball", Price = 100, Quantity = 50, ProductCategoryId = MODULESID },
              new Product { Id = 43, Name = "XK-4 Fader", ImageUrl = "../images/Module - XK-4 Faders.png", Sizing = "4 KU", Description = "4 programmable keys with 4 Faders", Price = 100, Quantity = 50, ProductCategoryId = MODULESID },
              new Product { Id = 44, Name = "XK-84 QWERTY", ImageUrl = "../images/Module - QWERTY.png", Sizing = "16 KU", Description = "Reprogrammable QWERTY keyboard", Price = 100, Quantity = 50, ProductCategoryId = MODULESID },
              new Product { Id = 45, Name = "XK-96", ImageUrl = "../images/Module - XK-96.png", Sizing = "16 KU", Description = "96 programmable keys", Price = 100, Quantity = 50, ProductCategoryId = MODULESID });

        }
    }
}
