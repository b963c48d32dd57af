/*
 * Describes a person, optionally in a role, with a translated name, description, birth and death
 * places, and role name. Each translated property stores its raw value in a private field. Its
 * getter passes that value to TranslationHelper.Translate with PersonTranslations, or with
 * RoleTranslations for RoleName. Two static methods build cache keys: one from a media content id,
 * optionally narrowed by person roles, and one from a person id with flags, platform, category
 * type and optional roles.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Dordenor.ResourceStrings.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    [DebuggerDisplay("{Codename}/{Id} - {FirstName} {LastName} - ({RoleCodename})")]
    public class PersonResult
    {
        private string lastName;
        private string firstName;
        private string description;
        private string birthPlace;
        private string deathPlace;
        private string roleName;

        public int Id { get; set; }
        public string Codename { get; set; }

        public string LastName
        {
            get => TranslationHelper.Translate(PersonTranslations, "LastName", lastName);
            set { lastName = value; }
        }

        public string FirstName
        {
            get => TranslationHelper.Translate(PersonTranslations, "FirstName", firstName);
            set { firstName = value; }
        }

        public string Description
        {
            get => TranslationHelper.Translate(PersonTranslations, "Description", description);
            set { description = value; }
        }

        public string BirthPlace
        {
            get => TranslationHelper.Translate(PersonTranslations, "BirthPlace", birthPlace);
            set { birthPlace = value; }
        }

        public string DeathPlace
        {
            get => TranslationHelper.Translate(PersonTranslations, "DeathPlace", deathPlace);
            set { deathPlace = value; }
        }

        public DateTimeOffset? BirthDate { get; set; }
        public DateTimeOffset? DeathDate { get; set; }
        public string ImageUrl { get; set; }
        public string ImageName { get; set; }

        /// <summary>
        /// A read-only alias with no setter that always returns Codename.
        /// </summary>
        [Obsolete("Use Codename field instead")]
        public string PersonCodename => Codename;
        public string RoleCodename { get; set; }
        public string RoleName
        {
            get => TranslationHelper.Translate(RoleTranslations, "Name", roleName);
            set { roleName = value; }
        }
        public string FunctionDescription { get; set; }
        public int RoleId { get; set; }
        public static string CacheKeyForMediaContentId(int mediaContentId, string[] postFilterOnlyPersonRoles)
        {
            string key;
            // A null or empty role array yields the unfiltered key, so both share one cache entry.
            if (postFilterOnlyPersonRoles != null && postFilterOnlyPersonRoles.Any())
            {
                // Roles are joined in the order given, so actor,director and director,actor
                // produce different keys; for example, id 5 with actor,director gives a key ending
                // in MediaContentId.5.PostFilterOnlyPersonRoles.actor,director.
                var rolesString = string.Join(",", postFilterOnlyPersonRoles);
                key =
                    $"PersonService.GetPersonsForMediaContents.MediaContentId.{mediaContentId}.PostFilterOnlyPersonRoles.{rolesString}";
            }
            else
            {
                key = $"PersonService.GetPersonsForMediaContents.MediaContentId.{mediaContentId}";
            }

            return key;
        }
        public static string CacheKeyForPersonId(int personId, PeopleFlags peopleFlags, string platformCodename, string categoryTypeCodename, string[] roleCodenames)
        {
            string key;
            if (roleCodenames != null && roleCodenames.Any())
            {
                // PeopleFlags is interpolated as its ToString text rather than as a number, so
                // renaming an enum member changes the key. A null platform or category type
                // becomes an empty segment.
                key =
                    $"PersonService.GetPeopleData.PersonId.{personId}.PeopleFlags.{peopleFlags}.Platform.{platformCodename}.CategoryType.{categoryTypeCodename}.roles.{string.Join(",", roleCodenames)}";
            }
            else
            {
                key =
                    $"PersonService.GetPeopleData.PersonId.{personId}.PeopleFlags.{peopleFlags}.Platform.{platformCodename}.CategoryType.{categoryTypeCodename}";
            }

            return key;
        }

        public int OrderNumber { get; set; }

        public TranslationDictionary PersonTranslations { get; set; }
        public TranslationDictionary RoleTranslations { get; set; }
    }
}
