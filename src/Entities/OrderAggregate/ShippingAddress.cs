/*
 * Stored in the table of the entity that holds it, as an owned type with no key of its own.
 */
using Microsoft.EntityFrameworkCore;

namespace webAPI.Entities.OrderAggregate
{
    [Owned]
    public class ShippingAddress : Address
    {
    }
}
