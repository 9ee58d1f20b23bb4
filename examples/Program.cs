using System;
using Elvono.Identity.Example;
using Elvono.Identity.Model;
using Elvono.Identity.Service;

// Creates a user, a role, a module and a permission, grants the permission on the module to the
// role, and prints whether the user may use the module before and after it is given the role.
using var host = new ExampleHost();
await host.CreateSchema();

var user = await host.Request((IUserService users) => users.Create(new UserCreateDTO { UserName = "alice", Email = "alice@example.org" }));
var role = await host.Request((IRoleService roles) => roles.Create(new RoleCreateDTO { Name = "Editors" }));
var module = await host.Request((IModuleService modules) => modules.Create(new ModuleCreateDTO { Name = "Documents" }));
var permission = await host.Request((IPermissionService permissions) => permissions.Create(new PermissionCreateDTO { Name = "Edit" }));
await host.Request((IRoleService roles) => roles.AddModulePermission(role.Id, module.Id, permission.Id));

Console.WriteLine(await host.Request((IAuthorizationService access) => access.UserHaveModuleAccess(user.Id, "Documents", "Edit")));
await host.Request((IUserService users) => users.AddRole(user.Id, role.Id));
Console.WriteLine(await host.Request((IAuthorizationService access) => access.UserHaveModuleAccess(user.Id, "Documents", "Edit")));
