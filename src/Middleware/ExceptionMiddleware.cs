/*
 * Wraps the rest of the request pipeline in a try block and turns any unhandled exception into a
 * 500 response. The response body is a camelCase JSON ProblemDetails whose title is the exception
 * message. The stack trace is included only when the host runs in Development.
 */
using System.Net;
using System.Text.Json;
using Microsoft.AspNetCore.Mvc;

namespace webAPI.Middleware
{
    public class ExceptionMiddleware
    {
        private readonly RequestDelegate _next;
        private readonly ILogger<ExceptionMiddleware> _logger;
        private readonly IHostEnvironment _env;

        public ExceptionMiddleware(RequestDelegate next
        , ILogger<ExceptionMiddleware> logger
        , IHostEnvironment env)
        {
            _next = next;
            _logger = logger;
            _env = env;
        }

        /// <summary>
        /// Only exceptions thrown by later middleware and endpoints are caught, which is why
        /// Program registers this middleware first.
        /// </summary>
        public async Task InvokeAsync(HttpContext context)
        {
            try
            {
                Console.WriteLine("RUPEE11");
                await _next(context);
            }
            catch (Exception ex)
            {

                Console.WriteLine("RUPEE");
                _logger.LogError(ex, ex.Message);
                context.Response.ContentType = "application/json";
                context.Response.StatusCode = StatusCodes.Status500InternalServerError;

                var response = new ProblemDetails
                {
                    Status = (int)HttpStatusCode.InternalServerError,
                    Detail = _env.IsDevelopment() ? ex.StackTrace : null,
                    Title = ex.Message
                };

                var options = new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase };

                var json = JsonSerializer.Serialize(response, options);

                await context.Response.WriteAsync(json);
            }
        }
    }
}
