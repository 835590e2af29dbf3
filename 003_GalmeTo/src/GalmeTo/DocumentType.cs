/*
 * Marks whether a document reference is a web URL or a file path.
 */
using System;
using System.Reflection;

namespace GalmeTo;

[Serializable]
[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
public enum DocumentType
{
	WebUrl,
	FilePath
}
