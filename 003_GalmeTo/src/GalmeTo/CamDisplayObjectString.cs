/*
 * Represents a drawable text label anchored at a float point. It can be built from a PointF or
 * from x and y floats, and both forms store the same point and text. Enabled defaults to true in
 * the styled constructors but false with the parameterless one.
 */
using System;
using System.Drawing;
using System.Reflection;

namespace GalmeTo
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class CamDisplayObjectString : CamDisplayObjectBase
	{
		public PointF point;

		public string text;

		public CamDisplayObjectString()
		{
		}

		public CamDisplayObjectString(PointF point, string text, int color, int size, bool enabled = true)
		{
			this.point = point;
			this.color = color;
			this.size = size;
			this.text = text;
			this.enabled = enabled;
		}

		public CamDisplayObjectString(float x, float y, string text, int color, int size, bool enabled = true)
		{
			point = new PointF(x, y);
			this.color = color;
			this.size = size;
			this.text = text;
			this.enabled = enabled;
		}
	}
}
