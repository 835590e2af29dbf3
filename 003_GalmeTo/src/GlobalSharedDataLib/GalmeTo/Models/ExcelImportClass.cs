/*
 * Serializable bundle of an Excel file's name and bytes, together with the list of accompanying
 * images, which starts empty.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace GlobalSharedDataLib.GalmeTo.Models
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class ExcelImportClass
	{
		public List<ExcelImagesClass> excelImages = new List<ExcelImagesClass>();
		public string ExcelFileName = "";
		public byte[] ExcelContents;
	}
}
