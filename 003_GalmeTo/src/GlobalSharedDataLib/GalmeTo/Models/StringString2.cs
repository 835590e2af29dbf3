/*
 * A general carrier of nine strings and one byte array. Unlike most models here, every field
 * starts null rather than empty.
 */
using System;
using System.Reflection;

namespace GlobalSharedDataLib.GalmeTo.Models
{
  [Serializable]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public class StringString2
  {
    public string string1;
    public string string2;
    public string string3;
    public string string4;
    public string string5;
    public string string6;
    public string string7;
    public string string8;
    public string string9;
    public byte[] data1;
  }
}
