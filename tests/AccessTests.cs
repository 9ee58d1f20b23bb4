/*
 * Exercises the services through the host, one scope per step, as separate requests would. It
 * covers granting and revoking module permissions for users, roles and org units, adding and
 * replacing a user's roles, org unit membership with paging, and the direct children of both
 * trees. It also checks the authorization calls that combine a user's own grants, role grants and
 * org unit grants. Because every step commits in its own scope, each assertion reads only what the
 * earlier steps saved.
 */
using System.Linq;
using System.Threading.Tasks;
using Elvono.Identity.Model;
using Elvono.Identity.Service;
using Xunit;

namespace Elvono.Identity.Tests
{
    public class AccessTests : ServiceTest
    {
        /// <summary>
        /// With no permission names given, this calls the overload that asks about the module
        /// alone; with names, the tests expect the user to hold every one of them.
        /// </summary>
        private Task<bool> Access(UserDTO user, string module, params string[] permissions)
        {
            return Host.Request((IAuthorizationService access) => permissions.Length == 0
                ? access.UserHaveModuleAccess(user.Id, module)
                : access.UserHaveModuleAccess(user.Id, module, permissions));
        }

        /// <summary>
        /// Sorted so that the assertions do not depend on the order in which the service returns
        /// roles.
        /// </summary>
        private async Task<string[]> RoleNames(UserDTO user)
        {
            var roles = await Host.Request((IUserService users) => users.GetRoles(user.Id));
            return roles.Select(r => r.Name).OrderBy(n => n).ToArray();
        }

        [Fact]
        public async Task ModulePermissionsAreGrantedListedAndRevokedForEachOwner()
        {
            var user = await User("ada");
            var role = await Role("Editors");
            var unit = await OrgUnit("Sales");
            var module = await Module("Documents");
            var read = await Permission("Read");
            var write = await Permission("Write");

            await Host.Request((IUserService users) => users.AddModulePermission(user.Id, module.Id, read.Id));
            await Host.Request((IRoleService roles) => roles.AddModulePermission(role.Id, module.Id, write.Id));
            await Host.Request((IOrgUnitService units) => units.AddModulePermission(unit.Id, module.Id, read.Id));
            await Host.Request((IOrgUnitService units) => units.AddModulePermission(unit.Id, module.Id, write.Id));
            // The org unit gets Read and Write and then loses Read, so exactly Write must remain;
            // removal has to delete only the row for that one permission.
            await Host.Request((IOrgUnitService units) => units.RemoveModulePermission(unit.Id, module.Id, read.Id));

            // Assert.Single fails on zero rows or on several, so each owner's grants must not leak
            // into another's: the user holds only Read, although the org unit held Read too.
            Assert.Equal("Read", Assert.Single(await Host.Request((IUserService users) => users.GetModulePermissions(user.Id, module.Id))).Name);
            Assert.Equal("Write", Assert.Single(await Host.Request((IRoleService roles) => roles.GetModulePermissions(role.Id, module.Id))).Name);
            Assert.Equal("Write", Assert.Single(await Host.Request((IOrgUnitService units) => units.GetModulePermissions(unit.Id, module.Id))).Name);
            // Removing each owner's last grant must leave an empty list rather than fail.
            await Host.Request((IUserService users) => users.RemoveModulePermission(user.Id, module.Id, read.Id));
            await Host.Request((IRoleService roles) => roles.RemoveModulePermission(role.Id, module.Id, write.Id));
            Assert.Empty(await Host.Request((IUserService users) => users.GetModulePermissions(user.Id, module.Id)));
            Assert.Empty(await Host.Request((IRoleService roles) => roles.GetModulePermissions(role.Id, module.Id)));
        }

        [Fact]
        public async Task UserRolesAreAddedListedDeletedAndUpdated()
        {
            var user = await User("ada");
            var first = await Role("First");
            var second = await Role("Second");
            var third = await Role("Third");

            await Host.Request((IUserService users) => users.AddRole(user.Id, first.Id));
            await Host.Request((IUserService users) => users.AddRole(user.Id, second.Id));
            Assert.Equal(new[] { "First", "Second" }, await RoleNames(user));
            // UpdateRoles is expected to replace the whole set: First, missing from the new list,
            // goes, Second stays and Third is added.
            await Host.Request((IUserService users) => users.UpdateRoles(user.Id, new[] { second, third }));
            Assert.Equal(new[] { "Second", "Third" }, await RoleNames(user));
            // DeleteRole takes a role id and is expected to remove only that one link.
            await Host.Request((IUserService users) => users.DeleteRole(user.Id, second.Id));
            Assert.Equal(new[] { "Third" }, await RoleNames(user));
        }

        [Fact]
        public async Task OrgUnitMembersAndDirectChildsAreListed()
        {
            var top = await OrgUnit("Top");
            var mid = await OrgUnit("Mid", top.Id);
            await OrgUnit("Low", mid.Id);
            var root = await Module("Root");
            await Module("Leaf", (await Module("Branch", root.Id)).Id);
            var ada = await User("ada");
            var bob = await User("bob");

            await Host.Request((IOrgUnitService units) => units.AddUser(top.Id, ada.Id));
            await Host.Request((IOrgUnitService units) => units.AddUser(top.Id, bob.Id));
            // Ada joins Mid as well, so she belongs to two units, but her Mid membership must not
            // add a second entry to Top's member list.
            await Host.Request((IOrgUnitService units) => units.AddUser(mid.Id, ada.Id));
            // Skip 1, take 1 of Top's two members gives one item on the page, while Count still
            // reports the member total, 2, not the page size.
            var page = await Host.Request((IOrgUnitService units) => units.GetUsers(top.Id, 1, 1));
            Assert.Equal(2, page.Count);
            Assert.Single(page.Items);
            await Host.Request((IOrgUnitService units) => units.RemoveUser(top.Id, bob.Id));
            var all = await Host.Request((IOrgUnitService units) => units.GetUsers(top.Id, null, null));
            // With no paging after bob leaves, Count is expected to be 1, so this list is counted
            // even when no page was asked for.
            Assert.Equal((1, "ada"), (all.Count, Assert.Single(all.Items).UserName));
            var adaUnits = await Host.Request((IUserService users) => users.GetOrgUnits(ada.Id));
            // Ada's Mid membership is unaffected by bob's removal from Top, so she still lists
            // both units.
            Assert.Equal(new[] { "Mid", "Top" }, adaUnits.Select(u => u.Name).OrderBy(n => n));
            // GetChilds is expected to return direct children only: Top gives Mid but not Low, and
            // Root gives Branch but not Leaf.
            Assert.Equal("Mid", Assert.Single(await Host.Request((IOrgUnitService units) => units.GetChilds(top.Id))).Name);
            Assert.Equal("Branch", Assert.Single(await Host.Request((IModuleService modules) => modules.GetChilds(root.Id))).Name);
        }

        [Fact]
        public async Task AccessSeesDirectRoleAndOrgUnitGrants()
        {
            var direct = await User("direct");
            var member = await User("member");
            var staff = await User("staff");
            var role = await Role("Editors");
            var unit = await OrgUnit("Sales");
            var documents = await Module("Documents");
            await Module("Reports");
            var read = await Permission("Read");
            var write = await Permission("Write");
            // Three users reach Documents in three ways: direct holds Read as a user grant, member
            // gets Read and Write through the Editors role, and staff gets Write through
            // membership of Sales. Reports exists but has no grant at all.
            await Host.Request((IUserService users) => users.AddModulePermission(direct.Id, documents.Id, read.Id));
            await Host.Request((IRoleService roles) => roles.AddModulePermission(role.Id, documents.Id, read.Id));
            await Host.Request((IRoleService roles) => roles.AddModulePermission(role.Id, documents.Id, write.Id));
            await Host.Request((IUserService users) => users.AddRole(member.Id, role.Id));
            await Host.Request((IOrgUnitService units) => units.AddModulePermission(unit.Id, documents.Id, write.Id));
            await Host.Request((IOrgUnitService units) => units.AddUser(unit.Id, staff.Id));

            // Permission names are expected to match regardless of case, so READ matches Read and,
            // further down, write matches Write.
            Assert.True(await Access(direct, "Documents", "READ"));
            // With several names every one must be held: direct has Read but not Write, so access
            // is refused.
            Assert.False(await Access(direct, "Documents", "Read", "Write"));
            // Grants through a role count, and both of member's permissions come from that one
            // role.
            Assert.True(await Access(member, "Documents", "Read", "Write"));
            Assert.True(await Access(staff, "Documents", "write"));
            // The unit of staff holds only Write, so asking for Read fails even though staff can
            // reach the module.
            Assert.False(await Access(staff, "Documents", "Read"));
            // With no permission named, any permission on the module is expected to be enough;
            // Reports has none, so the next check is refused.
            Assert.True(await Access(staff, "Documents"));
            Assert.False(await Access(staff, "Reports"));
            await Host.Request((IUserService users) => users.RemoveModulePermission(direct.Id, documents.Id, read.Id));
            // Once its only grant is removed, direct has no access of any kind left to Documents.
            Assert.False(await Access(direct, "Documents"));
        }

        [Fact]
        public async Task UserIsInARoleOnceItIsGiven()
        {
            var user = await User("ada");
            var role = await Role("Editors");

            // The role is looked up by its name; the user has no roles yet, so the answer is false
            // before AddRole and true after it.
            Assert.False(await Host.Request((IAuthorizationService access) => access.UserIsInRole(user.Id, "Editors")));
            await Host.Request((IUserService users) => users.AddRole(user.Id, role.Id));
            Assert.True(await Host.Request((IAuthorizationService access) => access.UserIsInRole(user.Id, "Editors")));
        }

        [Fact]
        public async Task EnsurePermittedThrowsOnlyWhenThePermissionIsMissing()
        {
            var user = await User("ada");
            var module = await Module("Documents");
            var read = await Permission("Read");
            await Host.Request((IUserService users) => users.AddModulePermission(user.Id, module.Id, read.Id));

            // Holding Read on Documents, the call returns without throwing.
            await Host.Request((IAuthorizationService access) => access.EnsurePermitted(user.Id, "Documents", "Read"));
            // The test expects a blank module name not to throw, even for Write, which the user
            // lacks.
            await Host.Request((IAuthorizationService access) => access.EnsurePermitted(user.Id, " ", "Write"));
            // Only a real module with a missing permission is expected to throw
            // AlgUnathorizedAccessException.
            await Assert.ThrowsAsync<AlgUnathorizedAccessException>(
                () => Host.Request((IAuthorizationService access) => access.EnsurePermitted(user.Id, "Documents", "Write")));
        }

        [Fact]
        public async Task ChangePasswordNeedsTheCurrentPassword()
        {
            var user = await User("ada");
            // Loads the user afresh in its own scope each time, so the check sees the password
            // hash stored by the last committed change.
            Task<bool> Check(string password) => Host.Request(async (UserManager manager) =>
                await manager.CheckPasswordAsync(await manager.FindByIdAsync(user.Id.ToString()), password));
            // The user was created without a password, so AddPasswordAsync sets the first one.
            // Old-pass1 meets Identity's default rules: at least six characters, with an
            // upper-case letter, a lower-case letter, a digit and a non-alphanumeric character.
            var added = await Host.Request(async (UserManager manager) =>
                await manager.AddPasswordAsync(await manager.FindByIdAsync(user.Id.ToString()), "Old-pass1"));
            Assert.True(added.Succeeded);

            // A wrong current password is expected to give a failed result rather than an
            // exception.
            Assert.False((await Host.Request((UserManager manager) => manager.ChangePassword(user.Id, "Wrong-pass1", "New-pass1"))).Succeeded);
            // 999 is not the id of any user created here, and the change is expected to fail
            // without throwing.
            Assert.False((await Host.Request((UserManager manager) => manager.ChangePassword(999, "Old-pass1", "New-pass1"))).Succeeded);
            // The failed attempts must leave the old password working.
            Assert.True(await Check("Old-pass1"));
            Assert.True((await Host.Request((UserManager manager) => manager.ChangePassword(user.Id, "Old-pass1", "New-pass1"))).Succeeded);
            Assert.True(await Check("New-pass1"));
            // After the change, the old password no longer matches.
            Assert.False(await Check("Old-pass1"));
        }
    }
}
