/*
 * Accumulates a URL query string in one StringBuilder and returns it from Build. Each added pair
 * is prefixed with "?" when nothing has been written yet and "&" otherwise. Names and values are
 * appended exactly as given, with no escaping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace VellaTix.Sdk.Portable.Builders
{
    public class QueryBuilder
    {
        private readonly StringBuilder query;
        public QueryBuilder()
        {
            query = new StringBuilder(64);
        }

        public QueryBuilder AddParameter(string name, string value)
        {
            // Null or empty values are skipped entirely, with no separator and no name, e.g.
            // AddParameter("a", "") then AddParameter("b", "1") builds "?b=1".
            if (String.IsNullOrEmpty(value))
            {
                return this;
            }
            AddOperatorForParameter();
            query.Append(name + "=" + value);
            return this;
        }

        public QueryBuilder AddParameter(string name, IEnumerable<string> value)
        {
            // The sequence is materialized once, and a null sequence throws here. Each element
            // becomes its own "name[]=element" pair, e.g. name "tags" with {x, y} builds
            // "?tags[]=x&tags[]=y".
            var parameters = value.ToList();
            if (!parameters.Any())
            {
                return this;
            }
            foreach (var parameter in parameters)
            {
                AddOperatorForParameter();
                query.Append(name + "[]=" + parameter);
            }
            return this;
        }

        public string Build()
        {
            return query.ToString();
        }

        private void AddOperatorForParameter()
        {
            query.Append(query.Length == 0 ? "?" : "&");
        }
    }
}
