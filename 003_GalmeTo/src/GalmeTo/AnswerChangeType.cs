/*
 * Vote answer states; by declaration order Answer1 is 3 and NotVoted is 2.
 */
using System;
using System.Reflection;

namespace GalmeTo;

[Serializable]
[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
public enum AnswerChangeType
{
	Answer2,
	Answer3,
	NotVoted,
	Answer1
}
