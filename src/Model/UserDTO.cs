/*
 * User as returned to clients, holding contact and name fields, an optional superordinate id and
 * nested subordinates, so a reporting tree can be sent. The expandable links map is serialized as
 * "_expandable"; subordinates appear when the service's "subordinates" expansion loads them.
 */
using Newtonsoft.Json;

using System.Collections.Generic;

namespace Elvono.Identity.Model
{
    public class UserDTO
    {
        public int Id { get; set; }
        public string Email { get; set; }

        public string PhoneNumber { get; set; }
        public string UserName { get; set; }
        
        public string Firstname { get; set; }
        public string Surname { get; set; }
        public string PositionTitle { get; set; }

        public int? SuperordinateId { get; set; }
        public IEnumerable<UserDTO> Subordinates { get; set; }

        [JsonProperty("_expandable")]
        public Dictionary<string, string> Expandable { get; set; }
    }
}
