/*
 * Builds a dependency-injection container over one in-memory SQLite connection and gives each call
 * a scope of its own, so every call gets a fresh context, fresh repositories and fresh services
 * while the database outlives them all. The constructor opens the connection before wiring
 * anything. CreateSchema has to run before other calls so that the tables exist. Dispose tears
 * down the container before it closes the connection.
 */
using System;
using System.Threading.Tasks;
using Elvono.DataAccess;
using Elvono.DataAccess.EntityFrameworkCore;
using Elvono.Identity.Entities;
using Elvono.Identity.Model.Mappings;
using Elvono.Identity.Repository;
using Elvono.Identity.Service;
using Elvono.Mapping;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Elvono.Identity.Example
{
    /// <summary>
    /// Does the web host's part: wires the library on an in-memory SQLite database, kept open while
    /// the host lives, and runs each call in a scope of its own, as a request would.
    /// </summary>
    public sealed class ExampleHost : IDisposable
    {
        /// <summary>
        /// An in-memory SQLite database exists only while a connection to it is open, so every
        /// context uses this one connection and the data lasts until Dispose.
        /// </summary>
        private readonly SqliteConnection _connection = new SqliteConnection("Data Source=:memory:");
        private readonly ServiceProvider _provider;

        public ExampleHost()
        {
            // Opened before any context uses it: EF Core leaves a connection open if it was
            // already open when handed over, so ending a scope does not drop the database.
            _connection.Open();
            var services = new ServiceCollection();
            // One context a scope, served as DbContext too, so that the repositories, the unit of
            // work and the stores share it.
            services.AddDbContext<ElvonoIdentityDbContext>(options => options.UseSqlite(_connection));
            // A factory that returns the scope's ElvonoIdentityDbContext; a plain type
            // registration for DbContext would build a second, separate context in each scope.
            services.AddScoped<DbContext>(provider => provider.GetRequiredService<ElvonoIdentityDbContext>());
            services.AddScoped<IUnitOfWork, EFCoreUnitOfWork>();
            services.AddScoped<IModuleRepository, ModuleRepository>();
            services.AddScoped<IOrgUnitRepository, OrgUnitRepository>();
            services.AddScoped<IOrgUnitUserRepository, OrgUnitUserRepository>();
            services.AddScoped<IOrgUnitModulePermissionRepository, OrgUnitModulePermissionRepository>();
            services.AddScoped<IPermissionRepository, PermissionRepository>();
            services.AddScoped<IRoleRepository, RoleRepository>();
            services.AddScoped<IRoleModulePermissionRepository, RoleModulePermissionRepository>();
            services.AddScoped<IUserRepository, UserRepository>();
            services.AddScoped<IUserRoleRepository, UserRoleRepository>();
            services.AddScoped<IUserModulePermissionRepository, UserModulePermissionRepository>();
            services.AddAutoMapper(config => config.AddProfile<IdentityProfile>());
            services.AddScoped<IObjectMapper, ObjectMapper>();
            services.AddIdentityCore<AppUser>();
            services.AddHttpContextAccessor();
            services.AddScoped<IUserStore, UserStore>();
            services.AddScoped<IRoleStore, RoleStore>();
            services.AddScoped<UserManager>();
            services.AddScoped<RoleManager>();
            services.AddScoped<IUserService, UserService>();
            services.AddScoped<IRoleService, RoleService>();
            services.AddScoped<IModuleService, ModuleService>();
            services.AddScoped<IPermissionService, PermissionService>();
            services.AddScoped<IOrgUnitService, OrgUnitService>();
            services.AddScoped<IAuthorizationService, AuthorizationService>();
            // Each Request opens a scope from this provider, and the scoped services it resolves
            // are disposed with that scope.
            _provider = services.BuildServiceProvider();
        }

        /// <summary>
        /// Creates the tables.
        /// </summary>
        public Task CreateSchema()
        {
            // EnsureCreatedAsync builds the tables from the context's model only when the database
            // has none, so a second call does nothing.
            return Request((ElvonoIdentityDbContext context) => context.Database.EnsureCreatedAsync());
        }

        /// <summary>
        /// A call sees only what earlier calls saved: each scope has its own context, so any
        /// changes a call left unsaved are gone with its scope.
        /// </summary>
        public async Task<T> Request<TService, T>(Func<TService, Task<T>> call)
        {
            // The method awaits the call, so the scope is disposed only after the task finishes,
            // not while the task is still using the context.
            using var scope = _provider.CreateScope();
            return await call(scope.ServiceProvider.GetRequiredService<TService>());
        }

        public async Task Request<TService>(Func<TService, Task> call)
        {
            using var scope = _provider.CreateScope();
            await call(scope.ServiceProvider.GetRequiredService<TService>());
        }

        public void Dispose()
        {
            // The container goes first, disposing the services it built while the connection is
            // still open; closing the connection then discards the in-memory database.
            _provider.Dispose();
            _connection.Dispose();
        }
    }
}
