/*
 * Test base for xUnit that gives each test its own example host, builds the schema before the test
 * runs and disposes the host afterwards. The protected helpers create users, roles, modules,
 * permissions and org units, each as one request through the matching host service.
 */
using System.Threading.Tasks;
using Elvono.Identity.Example;
using Elvono.Identity.Model;
using Elvono.Identity.Service;
using Xunit;

namespace Elvono.Identity.Tests
{
    /// <summary>
    /// Runs each test on a fresh database, through the services as the example host wires them.
    /// </summary>
    public abstract class ServiceTest : IAsyncLifetime
    {
        /// <summary>
        /// xUnit makes a new instance of the test class for each test, so no host is shared between
        /// tests.
        /// </summary>
        protected ExampleHost Host { get; } = new ExampleHost();

        public Task InitializeAsync()
        {
            // xUnit awaits this before the test body, so the helpers below can rely on the schema
            // existing.
            return Host.CreateSchema();
        }

        public Task DisposeAsync()
        {
            Host.Dispose();
            return Task.CompletedTask;
        }

        protected Task<UserDTO> User(string name, int? superordinateId = null)
        {
            return Host.Request((IUserService users) => users.Create(new UserCreateDTO { UserName = name, Email = name + "@example.org", SuperordinateId = superordinateId }));
        }

        protected Task<RoleDTO> Role(string name)
        {
            return Host.Request((IRoleService roles) => roles.Create(new RoleCreateDTO { Name = name }));
        }

        /// <summary>
        /// Each helper returns the created DTO, and its Id can be passed as parentId or
        /// superordinateId when building hierarchies.
        /// </summary>
        protected Task<ModuleDTO> Module(string name, int? parentId = null)
        {
            return Host.Request((IModuleService modules) => modules.Create(new ModuleCreateDTO { Name = name, ParentId = parentId }));
        }

        protected Task<PermissionDTO> Permission(string name)
        {
            return Host.Request((IPermissionService permissions) => permissions.Create(new PermissionCreateDTO { Name = name }));
        }

        protected Task<OrgUnitDTO> OrgUnit(string name, int? parentId = null)
        {
            return Host.Request((IOrgUnitService units) => units.Create(new OrgUnitCreateDTO { Name = name, ParentId = parentId }));
        }
    }
}
