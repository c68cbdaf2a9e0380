/*
 * Lets Program add ExceptionMiddleware with one call; the middleware's logger and environment come
 * from dependency injection.
 */
namespace webAPI.Middleware
{
    public static class ExceptionMiddlewareExtensions
    {
        public static IApplicationBuilder UseExceptionMiddleware(this IApplicationBuilder builder)
        {
            return builder.UseMiddleware<ExceptionMiddleware>();
        }
    }
}
