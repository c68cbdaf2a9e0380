/*
 * Identity user keyed by int, with the optional one-to-one address configured in StoreContext.
 */
using Microsoft.AspNetCore.Identity;


namespace webAPI.Entities
{
    public class User : IdentityUser<int>
    {
        public UserAddress Address { get; set; }
    }
}
