/*
 * Links a typed-in password to the template id used to log in with it, under a display name and a
 * random guid.
 */
using System;
using System.Reflection;

namespace GalmeTo
{
    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class TypedInPasswordSettings
    {
        public Guid guid { get; set; } = Guid.NewGuid();
        public string TemplateName { get; set; } = "";
        public string Password { get; set; } = "";
        public long SelectedTemplateId { get; set; } // The template used to login with this password.

        /// <summary>
        /// The object's text is its template name, not the password.
        /// </summary>
        public override string ToString()
        {
            return TemplateName;
        }
    }
}
