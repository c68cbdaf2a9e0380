/*
 * Configures services for the store API, creates and seeds the SQLite database at startup, and
 * then builds the HTTP pipeline and runs it. Seeding happens in its own scope before the app
 * serves requests, since StoreContext and UserManager are scoped services.
 */
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.Net.Http.Headers;
using webAPI.Data;
using webAPI.Entities;
using webAPI.Middleware;

internal class Program
{
    private static void Main(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);

        // Add services to the container.
        builder.Services.AddControllers();
        // Learn more about configuring Swagger/OpenAPI at https://aka.ms/aspnetcore/swashbuckle
        builder.Services.AddEndpointsApiExplorer();
        builder.Services.AddSwaggerGen();

        string connString = builder.Configuration.GetConnectionString("DefaultConnection");

        builder.Services.AddDbContext<StoreContext>(
            opt =>
            {
                opt.UseSqlite(
                  connString);
            },
            ServiceLifetime.Scoped, ServiceLifetime.Scoped);

        builder.Services.AddCors();

        // The seed users' password ("SeedPassword", "Password" in appsettings.json) has no digit and no symbol.
        builder.Services.AddIdentityCore<User>(opt =>
            {
                opt.Password.RequireDigit = false;
                opt.Password.RequireNonAlphanumeric = false;
            })
            .AddRoles<Role>()
            .AddEntityFrameworkStores<StoreContext>();

        var app = builder.Build();

        // Registered first in the pipeline so its try block covers every later middleware and
        // endpoint.
        app.UseExceptionMiddleware();

        // Creates the schema with StoreContext's seed, then the seed users.
        using (var scope = app.Services.CreateScope())
        {
            var context = scope.ServiceProvider.GetRequiredService<StoreContext>();
            var userManager = scope.ServiceProvider.GetRequiredService<UserManager<User>>();
            // Creates the tables and HasData rows only when the database does not yet exist; it
            // does not apply migrations.
            context.Database.EnsureCreated();
            DbInitializer.Initialize(context, userManager, app.Configuration["SeedPassword"]).GetAwaiter().GetResult();
        }

        //// Configure the HTTP request pipeline.
        if (app.Environment.IsDevelopment())
        {
            app.UseSwagger();
            app.UseSwaggerUI();
        }

        app.UseHttpsRedirection();

        // Lets any origin call the API with any method and any header.
        app.UseCors(builder => builder.AllowAnyOrigin().AllowAnyMethod().AllowAnyHeader());

        app.UseAuthorization();

        app.UseStaticFiles();

        app.MapControllers();

        // Requests that match no controller or static file get index.html, so client-side routes
        // load the front end.
        app.MapFallbackToFile("index.html");

        app.Run();
    }
}
