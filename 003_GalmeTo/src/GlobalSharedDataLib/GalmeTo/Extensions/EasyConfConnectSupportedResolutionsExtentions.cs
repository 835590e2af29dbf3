/*
 * Reads pixel width and height out of the name of a resolution enum member.
 */
using System.Text.RegularExpressions;
using GlobalSharedDataLib.GalmeTo.Models.Enums;

namespace GlobalSharedDataLib.GalmeTo.Extensions
{
    public static class EasyConfConnectSupportedResolutionsExtentions
    {
        /// <summary>
        /// For _1920x1080, splitting on runs of non-digits gives "", "1920" and "1080", so Width
        /// returns 1920 and Height returns 1080. An undefined value such as 99 yields a single
        /// part, and indexing result[1] throws.
        /// </summary>
        public static int Width(this EasyConfConnectSupportedResolutions resolution)
        {
            var result = Regex.Split(resolution.ToString(), @"\D+");

            return string.IsNullOrEmpty(result[1]) == false ? int.Parse(result[1]) : 0;
        }


        public static int Height(this EasyConfConnectSupportedResolutions resolution)
        {
            var result = Regex.Split(resolution.ToString(), @"\D+");

            return string.IsNullOrEmpty(result[2]) == false ? int.Parse(result[2]) : 0;
        }
    }
}
