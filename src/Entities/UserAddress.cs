/*
 * Address row whose Id is also its user's id, as configured in StoreContext.
 */
using System.ComponentModel.DataAnnotations;

namespace webAPI.Entities
{
    public class UserAddress : Address
    {
        [Key]
        public int Id { get; set; }
    }
}
