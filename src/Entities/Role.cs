/*
 * Identity role keyed by int that adds nothing to the base role.
 */
using Microsoft.AspNetCore.Identity;

namespace webAPI.Entities
{
    public class Role : IdentityRole<int>
    {
    }
}
