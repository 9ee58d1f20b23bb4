/*
 * Tests the record operations that the services share. Create stores the row, and Get fills
 * expandable relations on request or else returns a link to them. GetList filters, sorts and
 * pages, and Patch applies a JSON Patch document while leaving the key and the subordinate list
 * alone. Delete removes one row. Stored state is read straight from ElvonoIdentityDbContext in a
 * separate scope, so each check sees what the service committed rather than what it returned.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Elvono.DTO;
using Elvono.Identity.Repository;
using Elvono.Identity.Service;
using Microsoft.AspNetCore.JsonPatch;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace Elvono.Identity.Tests
{
    public class RecordTests : ServiceTest
    {
        [Fact]
        public async Task CreateStoresTheRecordAndReturnsItsId()
        {
            var user = await User("ada");

            var stored = await Host.Request((ElvonoIdentityDbContext db) => db.Users.SingleAsync());
            Assert.Equal((user.Id, "ada", "ada@example.org"), (stored.Id, stored.UserName, stored.Email));
        }

        [Fact]
        public async Task GetReturnsTheExpandedLevelsOrTheLinkToThem()
        {
            // Each tree has three levels, so the checks below can tell whether expansion reaches
            // the grandchildren.
            var boss = await User("boss");
            await User("clerk", boss.Id);
            var root = await Module("Root");
            await Module("Leaf", (await Module("Branch", root.Id)).Id);
            var top = await OrgUnit("Top");
            await OrgUnit("Low", (await OrgUnit("Mid", top.Id)).Id);

            var plain = await Host.Request((IUserService users) => users.Get(boss.Id, null));
            // Without expansion, the Expandable map holds the relative API path from which to load
            // the subordinates, built from the user's id.
            Assert.Equal($"api/users/{boss.Id}/users", plain.Expandable["subordinates"]);
            var expanded = await Host.Request((IUserService users) => users.Get(boss.Id, new[] { "subordinates" }));
            Assert.Equal("clerk", Assert.Single(expanded.Subordinates).UserName);
            // Once expanded, the key is expected to leave the map, so a client sees either the
            // data or the link, not both.
            Assert.False(expanded.Expandable.ContainsKey("subordinates"));
            var modules = await Host.Request((IModuleService modules) => modules.Get(root.Id, new[] { "childs" }));
            // Expanding childs is expected to load two levels down: Root's child Branch carries
            // its own child Leaf, and the org units do the same.
            Assert.Equal("Leaf", Assert.Single(Assert.Single(modules.Childs).Childs).Name);
            var units = await Host.Request((IOrgUnitService units) => units.Get(top.Id, new[] { "childs" }));
            Assert.Equal("Low", Assert.Single(Assert.Single(units.Childs).Childs).Name);
        }

        [Fact]
        public async Task GetListFiltersSortsAndCountsOnlyWhenPaged()
        {
            var top = await OrgUnit("Top");
            foreach (var name in new[] { "A", "C", "B" })
            {
                await OrgUnit(name, top.Id);
            }
            // The value is a string although ParentId holds an int, so it has to be converted to
            // the property's type. The sort name is lower case with a leading '-', so it must
            // match Name regardless of case and sort descending: C, B, A.
            var filter = new FilterDTO { Fields = new Dictionary<string, object> { { "ParentId", top.Id.ToString() } } };
            var sort = new SortDTO { Fields = new[] { "-name" } };

            var all = await Host.Request((IOrgUnitService units) => units.GetList(null, null, filter, sort, null));
            // Without skip or take, no count is taken, so Count is null.
            Assert.Null(all.Count);
            Assert.Equal(new[] { "C", "B", "A" }, all.Items.Select(u => u.Name));
            // Skip 1, take 1 of C, B, A leaves B, and Count is the filtered total, 3, not the page
            // size; Top itself fails the ParentId filter.
            var page = await Host.Request((IOrgUnitService units) => units.GetList(1, 1, filter, sort, null));
            Assert.Equal(3, page.Count);
            Assert.Equal("B", Assert.Single(page.Items).Name);
        }

        [Fact]
        public async Task PatchAppliesTheDocumentButNotIdNorSubordinates()
        {
            var boss = await User("boss");
            await User("clerk", boss.Id);
            // One allowed change mixed with three that must be ignored: a new Id, a replaced
            // subordinate list and an appended subordinate. The paths also differ in case from the
            // property names.
            var patch = new JsonPatchDocument();
            patch.Replace("/firstname", "Ada");
            patch.Replace("/ID", 99);
            patch.Replace("/Subordinates", new[] { new { UserName = "intruder" } });
            patch.Add("/subordinates/-", new { UserName = "intruder" });

            var patched = await Host.Request((IUserService users) => users.Patch(boss.Id, patch));

            Assert.Equal("Ada", patched.Firstname);
            var stored = await Host.Request((ElvonoIdentityDbContext db) => db.Users.Include(u => u.Subordinates).SingleAsync(u => u.UserName == "boss"));
            // The Id is unchanged and boss still has exactly one subordinate, clerk, so neither
            // attempt on Subordinates took effect.
            Assert.Equal((boss.Id, "Ada", 1), (stored.Id, stored.Firstname, stored.Subordinates.Count));
            // An id with no user is expected to give null rather than an exception.
            Assert.Null(await Host.Request((IUserService users) => users.Patch(999, patch)));
        }

        [Fact]
        public async Task DeleteRemovesTheRecord()
        {
            await Permission("Read");
            var write = await Permission("Write");

            await Host.Request((IPermissionService permissions) => permissions.Delete(write.Id));

            // Read straight from the context, so the check shows that only the deleted row is
            // gone.
            var names = await Host.Request((ElvonoIdentityDbContext db) => db.Permissions.Select(p => p.Name).ToListAsync());
            Assert.Equal(new[] { "Read" }, names);
        }
    }
}
