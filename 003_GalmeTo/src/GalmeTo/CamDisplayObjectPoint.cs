/*
 * Represents a single drawable point. It can be built from a PointF or from separate x and y
 * floats, and both forms store the same PointF. Enabled defaults to true in the styled
 * constructors but stays false with the parameterless one.
 */
using System;
using System.Drawing;
using System.Reflection;

namespace GalmeTo
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class CamDisplayObjectPoint : CamDisplayObjectBase
	{
		public PointF point;

		public CamDisplayObjectPoint()
		{
		}

		public CamDisplayObjectPoint(PointF point, int color, int size, bool enabled = true)
		{
			this.point = point;
			this.color = color;
			this.size = size;
			this.enabled = enabled;
		}

		public CamDisplayObjectPoint(float x, float y, int color, int size, bool enabled = true)
		{
			point = new PointF(x, y);
			this.color = color;
			this.size = size;
			this.enabled = enabled;
		}
	}
}
