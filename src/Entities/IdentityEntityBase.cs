/*
 * Shared base for the identity entities; it adds nothing to EntityBase beyond a public
 * parameterless constructor.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using Elvono.DataAccess;

namespace Elvono.Identity.Entities
{
    public class IdentityEntityBase : EntityBase
    {
        public IdentityEntityBase()
        {
        }
    }
}
