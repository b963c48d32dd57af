/*
 * Turns request objects into either a JSON body or a URL query string. ToPost hands the whole
 * object to Json.NET with the injected settings. ToGet walks the object's properties by
 * reflection, drops those whose value is null, and renders each remaining one as a piece joined
 * with '&'. GetPropertyNameAndValue picks how each piece is written: a caller-supplied formatter
 * for the property's exact type wins, then the two identifier types get a dotted field name,
 * string and int lists become comma lists, and anything else is converted with the invariant
 * culture and URL-encoded. The only state is the settings object given at construction.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using Formatting = Newtonsoft.Json.Formatting;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class ApiDataSerializer : IApiDataSerializer, Dordenor.Sdk.Abstractions.Services.IApiDataSerializer
    {
        private readonly StandardJsonSerializerSettings standardJsonSerializerSettings;

        /// <summary>
        /// Parameterless constructor that builds a fresh StandardJsonSerializerSettings and passes
        /// it to the main constructor.
        /// </summary>
        public ApiDataSerializer() : this(new StandardJsonSerializerSettings()) { }

        public ApiDataSerializer(StandardJsonSerializerSettings standardJsonSerializerSettings)
        {
            this.standardJsonSerializerSettings = standardJsonSerializerSettings;
        }

        public string ToPost(object obj)
        {
            // A null object gives an empty string rather than the JSON text "null".
            string jsonString = string.Empty;
            if (obj != null)
            {
                jsonString = JsonConvert.SerializeObject(obj, Formatting.None, this.standardJsonSerializerSettings);
            }

            return jsonString;
        }

        public string ToGet(object obj, Dictionary<string, string> fieldsMap = null, Dictionary<Type, Func<string, object, string>> funcs = null)
        {
            if (obj == null)
            {
                // A null object gives null here, not the empty string that ToPost returns.
                return null;
            }

            var properties = new List<PropertyInfo>();
            // The list holds the type's own properties first, then those of each base type in
            // turn, so the query keeps that order.
            GetProperties(properties, obj.GetType());

            // Null values are filtered before formatting, so an unset property adds no piece. For
            // example, Page=2, Name="x y" and a null Sort give "Page=2&Name=x+y".
            var outputList = properties
                .Where(p => p.GetValue(obj, null) != null)
                .Select(p => GetPropertyNameAndValue(obj, p, fieldsMap, funcs));
            return string.Join("&", outputList.ToArray());
        }

        private void GetProperties(List<PropertyInfo> properties, Type obj)
        {
            // DeclaredProperties gives only the properties declared on this exact type, so the
            // base chain is climbed by recursion until BaseType is null, which ends at object.
            properties.AddRange(obj.GetTypeInfo().DeclaredProperties);
            if (obj.GetTypeInfo().BaseType != null)
            {
                GetProperties(properties, obj.GetTypeInfo().BaseType);
            }
        }

        private static string GetPropertyNameAndValue(object sourceObject, PropertyInfo property, Dictionary<string, string> fieldsMap, Dictionary<Type, Func<string, object, string>> funcs)
        {
            string propertyValue;
            // A fieldsMap entry renames the query key; the formatter below receives this mapped
            // name, not the property's own name.
            var fieldName = fieldsMap != null && fieldsMap.ContainsKey(property.Name) ? fieldsMap[property.Name] : property.Name;
            // Matching is on the exact declared property type, and a custom formatter is checked
            // first, so it can replace any of the built-in cases below.
            if (funcs != null && funcs.ContainsKey(property.PropertyType))
            {
                propertyValue = funcs[property.PropertyType].Invoke(fieldName, property.GetValue(sourceObject, null));
            }
            else if (property.PropertyType == typeof(ExternalEntityIdentifier))
            {
                propertyValue = GetExternalEntityIdentifierValue(property, fieldName, sourceObject);
            }
            else if (property.PropertyType == typeof(EntityIdentifier))
            {
                propertyValue = GetEntityIdentifierValue(property, fieldName, sourceObject);
            }
            else if (property.PropertyType == typeof(IList<string>))
            {
                propertyValue = GetCommaDelimitedString<string>(property, fieldName, sourceObject);
            }
            else if (property.PropertyType == typeof(IList<int>))
            {
                propertyValue = GetCommaDelimitedString<int>(property, fieldName, sourceObject);
            }
            else
            {
                // This fallback branch and list items URL-encode; identifier values are written as
                // they are.
                propertyValue = fieldName + "=" + WebUtility.UrlEncode(Convert.ToString(property.GetValue(sourceObject, null), CultureInfo.InvariantCulture));
            }

            return propertyValue;
        }

        private static string GetExternalEntityIdentifierValue(PropertyInfo property, string fieldName, object sourceObject)
        {
            var ident = (ExternalEntityIdentifier)property.GetValue(sourceObject, null);
            // The output has the form "Field.ExternalId=value", using a dotted key rather than a
            // plain name.
            var propertyValue = fieldName + ".";

            // Priority is ExternalId, then Codename, then Id. For example, an empty ExternalId and
            // a Codename "vip" give "Field.Codename=vip".
            if (!string.IsNullOrEmpty(ident.ExternalId))
            {
                propertyValue += $"ExternalId={ident.ExternalId}";
            }
            else if (!string.IsNullOrEmpty(ident.Codename))
            {
                propertyValue += $"Codename={ident.Codename}";
            }
            else
            {
                propertyValue += $"Id={ident.Id}";
            }

            return propertyValue;
        }

        private static string GetEntityIdentifierValue(PropertyInfo property, string fieldName, object sourceObject)
        {
            var ident = (EntityIdentifier)property.GetValue(sourceObject, null);
            // Same dotted form as the external identifier, but only Codename and Id are
            // considered.
            var propertyValue = fieldName + ".";

            if (!string.IsNullOrEmpty(ident.Codename))
            {
                propertyValue += $"Codename={ident.Codename}";
            }
            else
            {
                propertyValue += $"Id={ident.Id}";
            }

            return propertyValue;
        }

        /// <summary>
        /// Returns null for a null or empty list; items are URL-encoded and joined with commas.
        /// </summary>
        private static string GetCommaDelimitedString<T>(PropertyInfo property, string fieldName, object sourceObject)
        {
            var values = (IList<T>)property.GetValue(sourceObject, null);

            if (values == null || !values.Any())
            {
                return null;
            }

            // For example, a field "Ids" with 3 and 7 gives "Ids=3,7", and ["a b","c"] gives
            // "Tags=a+b,c".
            return $"{fieldName}=" + string.Join(",", values.Select(v => WebUtility.UrlEncode(Convert.ToString(v, CultureInfo.InvariantCulture))).ToArray());
        }
    }
}
