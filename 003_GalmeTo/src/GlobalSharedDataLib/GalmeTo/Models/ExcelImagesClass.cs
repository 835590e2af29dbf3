/*
 * Serializable image attachment holding a file name and raw bytes, with ErrorFile starting as
 * true.
 */
using System;
using System.Reflection;

namespace GlobalSharedDataLib.GalmeTo.Models
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class ExcelImagesClass
	{
		public string FileName = "";
		public byte[] ImageContents;
		public bool ErrorFile = true;
	}
}
