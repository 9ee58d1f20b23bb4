/*
 * Role as returned to clients: its id and name only.
 */
namespace Elvono.Identity.Model
{
    public class RoleDTO
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
