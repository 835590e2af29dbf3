/*
 * Represents a drawable straight segment from point a to point b. Both styled constructors store
 * the same data, one from two PointF values and one from four floats. For example, (0, 0, 10, 5,
 * ...) gives a = (0, 0) and b = (10, 5). Enabled defaults to true there but stays false with the
 * parameterless constructor.
 */
using System;
using System.Drawing;
using System.Reflection;

namespace GalmeTo
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class CamDisplayObjectLine : CamDisplayObjectBase
	{
		public PointF a;

		public PointF b;

		public CamDisplayObjectLine()
		{
		}

		public CamDisplayObjectLine(PointF a, PointF b, int color, int size, bool enabled = true)
		{
			this.a = a;
			this.b = b;
			this.color = color;
			this.size = size;
			this.enabled = enabled;
		}

		public CamDisplayObjectLine(float ax, float ay, float bx, float by, int color, int size, bool enabled = true)
		{
			a = new PointF(ax, ay);
			b = new PointF(bx, by);
			this.color = color;
			this.size = size;
			this.enabled = enabled;
		}
	}
}
