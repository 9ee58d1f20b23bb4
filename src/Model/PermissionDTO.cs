/*
 * Permission as returned to clients: its id and name only.
 */
namespace Elvono.Identity.Model
{
    public class PermissionDTO
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
