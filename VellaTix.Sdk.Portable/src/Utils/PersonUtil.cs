/*
 * Joins the "FirstName LastName" of every person with the given role code, in list order and
 * separated by ", ". A null list or no match gives an empty string. For example, two directors
 * give "Ann Lee, Bo Kim".
 */
using System.Collections.Generic;
using System.Linq;
using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace VellaTix.Sdk.Portable.Utils
{
    public static class PersonUtil
    {
        public static string GetPersons(IEnumerable<TilePerson> personList, string roleCodename)
        {
            var personsName = string.Empty;
            if (personList != null && personList.Any(p => p.RoleCodename == roleCodename))
            {
                personsName = string.Join(", ", personList.Where(p => p.RoleCodename == roleCodename).Select(p => p.FirstName + " " + p.LastName));
            }

            return personsName;
        }
    }
}
