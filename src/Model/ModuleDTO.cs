/*
 * Module as returned to clients, with nested child modules so a tree can be sent, and a map of
 * expandable links serialized as "_expandable".
 */
using Elvono.DTO;
using Newtonsoft.Json;

using System.Collections.Generic;

namespace Elvono.Identity.Model
{
    public class ModuleDTO : IExpandableDTO
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int? ParentId { get; set; }
        public IEnumerable<ModuleDTO> Childs { get; set; }

        [JsonProperty("_expandable")]
        public Dictionary<string, string> Expandable { get; set; }
    }
}
