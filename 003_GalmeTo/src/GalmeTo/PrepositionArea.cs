/*
 * PrepositionArea names a group of PrepositionAreaRectangle entries, each a placed rectangle with
 * its own on-screen label settings. ColorConfiguration is a separate named settings record that
 * can be cloned. Every instance of the three types gets a random ID when created.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

namespace GalmeTo
{
    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class PrepositionArea
    {
        public string Name { get; set; } = "Area";

        public string Properties { get; set; } = "";

        public Guid ID { get; set; } = Guid.NewGuid();

        public List<PrepositionAreaRectangle> rectangles = new List<PrepositionAreaRectangle>();
    }

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class ColorConfiguration : ICloneable
    {
        public string Name { get; set; } = "ColorConfiguration1";

        public string Properties { get; set; } = "";

        public Guid ID { get; set; } = Guid.NewGuid();

        /// <summary>
        /// Returns a new ColorConfiguration with Name, Properties and ID copied, so the clone keeps
        /// the original's ID in place of the random one its constructor made.
        /// </summary>
        public object Clone()
        {
            ColorConfiguration ret = new ColorConfiguration();
            ret.Name = Name;
            ret.Properties = Properties;
            ret.ID = ID;
            return ret;
        }

    }

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class PrepositionAreaRectangle
    {
        public string Name { get; set; } = "";

        public string Properties { get; set; } = "";

        public Guid ID { get; set; } = Guid.NewGuid();
        public int X { get; set; }

        public int Y { get; set; }


        public int Width { get; set; }

        public int Height { get; set; }

        public bool DoDrawRectangleInUI { get; set; } = false;

        public int Size { get; set; } = 2;

        public string DrawRectangleInUIName { get; set; } = "<name>";

        public int DrawRectangleInUIFontSize { get; set; } = 5;
        /// <summary>
        /// Packed ARGB integer from Color.ToArgb, red by default; Color.FromArgb turns it back into
        /// a Color.
        /// </summary>
        public int DrawRectangleInUIColor = Color.Red.ToArgb();
    }

}
