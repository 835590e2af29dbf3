/*
 * Represents a drawable rectangle that can be outlined, filled or drawn as corners only. Both
 * styled constructors default to outlined, enabled and full corners, while the parameterless one
 * leaves enabled false.
 */
using System;
using System.Drawing;
using System.Reflection;

namespace GalmeTo
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class CamDisplayObjectRectangle : CamDisplayObjectBase
	{
		public RectangleF rectangle;

		public bool IsFilled;

		public bool CornersOnly;

		public CamDisplayObjectRectangle()
		{
		}

		/// <summary>
		/// Per RectangleF, x and y are the top-left corner and w and h the size. For example, (10,
		/// 20, 30, 40) spans x from 10 to 40 and y from 20 to 60.
		/// </summary>
		public CamDisplayObjectRectangle(float x, float y, float w, float h, int color, int size, bool IsFilled = false, bool enabled = true, bool cornersOnly = false)
		{
			rectangle = new RectangleF(x, y, w, h);
			this.color = color;
			this.size = size;
			this.enabled = enabled;
			this.IsFilled = IsFilled;
			CornersOnly = cornersOnly;
		}

		public CamDisplayObjectRectangle(RectangleF rect, int color, int size, bool IsFilled = false, bool enabled = true, bool cornersOnly = false)
		{
			rectangle = rect;
			this.color = color;
			this.size = size;
			this.enabled = enabled;
			this.IsFilled = IsFilled;
			CornersOnly = cornersOnly;
		}
	}
}
