/*
 * Org unit as returned to clients, with nested child units forming a tree, and a map of expandable
 * links serialized as "_expandable".
 */
using Elvono.DTO;
using Newtonsoft.Json;

using System.Collections.Generic;

namespace Elvono.Identity.Model
{
    public class OrgUnitDTO : IExpandableDTO
    {
        public int Id { get; set; }
        public int? ParentId { get; set; }
        public string Name { get; set; }
        public IEnumerable<OrgUnitDTO> Childs { get; set; }

        [JsonProperty("_expandable")]
        public Dictionary<string, string> Expandable { get; set; }
    }
}
