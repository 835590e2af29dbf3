/*
 * Describes a screen layout as data. ClassIconObjectBase carries the position, size, label fonts,
 * images and button behaviour of one placed icon. APISynopticTemplate and ClassTemplateLayoutBase
 * each hold a list of such icons, and the layout adds a canvas size and template identity. Colours
 * are stored as packed ARGB integers and images as byte arrays, so every member serializes as
 * plain data. Both Base methods build a new instance by assigning member by member, and they share
 * the byte arrays and the icon list rather than duplicating them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using GlobalSharedDataLib.GalmeTo.Models.Enums;

using NameSpaceMeetingPresenter;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace GalmeTo
{
    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class ClassIconObjectBase : IDisposable
    {
        public int PositionX;
        public int PositionY;
        public int Width = 50;
        public int Height = 50;
        public int LabelX = 0;
        public int LabelY = 0;
        public AnchorStyle Anchors;
        /// <summary>
        /// Packed ARGB integer from Color.ToArgb, and Color.FromArgb turns it back into a Color;
        /// ActiveLabelColor below uses the same scheme.
        /// </summary>
        public int LabelColor = Color.Black.ToArgb();
        public string LabelFontName = "Arial";
        public string LabelFontStyle = "Regular";
        public float LabelFontSize = 15;
        public int LabelFontAngle;
        public int LabelFontGlow;
        public int MaxLabelWidth;
        public bool UseMaxLabelWidth;
        public bool CrunchTxt;

        public bool ShowName = true;
        public bool ReplaceSeatName = true;
        public bool ReplaceIconGroup = false;
        public bool ReplaceIconDelegate = false;
        public bool CropVideo = false;

        public string Name = "";
        public string Tag = "";
        public string TagGroup = "";
        public string TagUid = "";
        public string TagLanguage = "";
        public string TagVisibility = "";

        public int ActiveLabelFontGlow = 0;
        public bool UseActiveFont = false;


        public bool Fill;
        public bool ClickRemovesDelegate;

        /// <summary>
        /// Raw image bytes, null until an image is assigned; the hash beside it is a separate field
        /// that this class neither computes nor checks.
        /// </summary>
        public byte[] IconImage = null;
        public byte[] IconImageHash;

        public byte[] IconActiveImage = null;
        public byte[] IconActiveImageHash;


        public EnumAllignment TextAllignment;

        public bool TemplateAllUsers;
        public bool TemplateAllControl;
        public bool TemplateOpenAppOnDevices;
        public long TemplateID = 0;


        public EnumControlButtonActiveState defaultButtonState = EnumControlButtonActiveState.Inactive;
        public EnumControlButtonEnabledState defaultButtonEnabledState = EnumControlButtonEnabledState.Enabled;
        public EnumDragDropType type;
        public EnumTouchControlAction Action;
        public int Value = 1;

        public bool TemplateCurrentControl = true;

        /// <summary>
        /// Two identities: guid starts empty and must be assigned by a caller, while
        /// UniqueIdentifier gets a random value for each new instance, and XML loading overwrites
        /// both with stored values.
        /// </summary>
        public Guid guid = Guid.Empty;

        public Guid UniqueIdentifier = Guid.NewGuid();

        public string ActiveLabelFontName = "Arial";
        public string ActiveLabelFontStyle = "Regular";
        public float ActiveLabelFontSize = 15;
        public int ActiveLabelColor = Color.Black.ToArgb();
        public string CustomText = "";
        public string GroupOrCountry = "";

        /// <summary>
        /// Anchors, MaxLabelWidth, UseMaxLabelWidth, CrunchTxt, CropVideo and GroupOrCountry are
        /// not assigned, so the copy holds their initial values, for example CropVideo false.
        /// UniqueIdentifier is copied, so the copy carries the same identity as this icon.
        /// </summary>
        public ClassIconObjectBase Base()
        {
            ClassIconObjectBase ret = new ClassIconObjectBase();

            ret.PositionX = PositionX;
            ret.PositionY = PositionY;
            ret.Width = Width;
            ret.Height = Height;
            ret.LabelX = LabelX;
            ret.LabelY = LabelY;
            ret.LabelColor = LabelColor;
            ret.LabelFontName = LabelFontName;
            ret.LabelFontStyle = LabelFontStyle;
            ret.LabelFontSize = LabelFontSize;
            ret.LabelFontAngle = LabelFontAngle;
            ret.LabelFontGlow = LabelFontGlow;
            ret.ReplaceIconGroup = ReplaceIconGroup;
            ret.ReplaceIconDelegate = ReplaceIconDelegate;
            ret.ShowName = ShowName;
            ret.ReplaceSeatName = ReplaceSeatName;
            ret.Name = Name;
            ret.Tag = Tag;
            ret.TagGroup = TagGroup;
            ret.TagUid = TagUid;
            ret.TagLanguage = TagLanguage;
            ret.TagVisibility = TagVisibility;
            ret.Fill = Fill;
            ret.ClickRemovesDelegate = ClickRemovesDelegate;

            ret.defaultButtonState = defaultButtonState;
            ret.defaultButtonEnabledState = defaultButtonEnabledState;


            // Arrays are assigned by reference, so changing bytes inside the copy's image also
            // changes this instance's image.
            ret.IconImage = IconImage;
            ret.IconImageHash = IconImageHash;

            ret.IconActiveImage = IconActiveImage;
            ret.IconActiveImageHash = IconActiveImageHash;


            ret.TextAllignment = TextAllignment;
            ret.type = type;
            ret.Action = Action;
            ret.Value = Value;

            ret.TemplateCurrentControl = TemplateCurrentControl;
            ret.TemplateAllUsers = TemplateAllUsers;
            ret.TemplateAllControl = TemplateAllControl;
            ret.TemplateOpenAppOnDevices = TemplateOpenAppOnDevices;
            ret.TemplateID = TemplateID;
            ret.guid = guid;
            ret.UniqueIdentifier = UniqueIdentifier;

            ret.ActiveLabelFontName = ActiveLabelFontName;
            ret.ActiveLabelFontStyle = ActiveLabelFontStyle;
            ret.ActiveLabelFontSize = ActiveLabelFontSize;
            ret.ActiveLabelFontGlow = ActiveLabelFontGlow;
            ret.ActiveLabelColor = ActiveLabelColor;
            ret.UseActiveFont = UseActiveFont;
            ret.CustomText = CustomText;
            return ret;
        }

        /// <summary>
        /// Virtual and empty: the base type has nothing to release, and a derived type can override
        /// it.
        /// </summary>
        public virtual void Dispose() { }

        /// <summary>
        /// Read-only, so XML serialization skips it. Example: PositionX 10 and PositionY 20 with
        /// the default 50 by 50 size give a rectangle whose Right is 60 and Bottom is 70.
        /// </summary>
        public Rectangle BoundingBox
        {
            get
            {
                return new Rectangle(PositionX, PositionY, Width, Height);
            }
        }
    }
    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class APISynopticTemplate
    {
        /// <summary>
        /// Starts as an empty list, unlike IconObjectsBase in the layout type below, which starts
        /// null.
        /// </summary>
        public List<ClassIconObjectBase> iconObjects = new List<ClassIconObjectBase>();
    }
    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class ClassTemplateLayoutBase
    {
        [System.Xml.Serialization.XmlElement]
        public string TemplateName { get; set; } = "<New Template>";
        [System.Xml.Serialization.XmlElement]
        public long TemplateID { get; set; } = DateTime.Now.Ticks;
        [System.Xml.Serialization.XmlElement]
        public string TemplateProperties { get; set; } = "";
        [System.Xml.Serialization.XmlElement]
        public int Width = 1920;
        [System.Xml.Serialization.XmlElement]
        public int Height = 1080;

        /// <summary>
        /// Null on a new layout until assigned; in XML each icon is written as its own
        /// IconObjectsBase element with no wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlElement("IconObjectsBase")]
        public List<ClassIconObjectBase> IconObjectsBase;
        [System.Xml.Serialization.XmlElement]
        public bool Select { get; set; } = false;
        [System.Xml.Serialization.XmlElement]
        public bool IsReferenceTemplate { get; set; } = false;
        [System.Xml.Serialization.XmlElement]
        public long ReferenceTemplateId { get; set; } = 0;
        /// <summary>
        /// A public parameterless constructor, which XmlSerializer needs in order to create the
        /// object before filling its members.
        /// </summary>
        public ClassTemplateLayoutBase()
        {

        }

        /// <summary>
        /// Select is not assigned, so it is false in the copy. IconObjectsBase is the same list
        /// object, so adding or removing icons through either layout shows in both.
        /// </summary>
        public ClassTemplateLayoutBase Base()
        {
            ClassTemplateLayoutBase ret = new ClassTemplateLayoutBase();
            ret.IconObjectsBase = IconObjectsBase;
            ret.IsReferenceTemplate = IsReferenceTemplate;
            ret.ReferenceTemplateId = ReferenceTemplateId;
            ret.TemplateID = TemplateID;
            ret.TemplateName = TemplateName;
            ret.TemplateProperties = TemplateProperties;
            ret.Width = Width;
            ret.Height = Height;
            return ret;
        }
        public void Dispose()
        {

        }
    }
}
