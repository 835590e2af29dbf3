/*
 * Represents a drawable outline made from a list of float points that starts empty. The styled
 * constructor sets only color, size and enabled; parameterless construction leaves enabled false,
 * while the styled one defaults it to true.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

namespace GalmeTo
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class CamDisplayObjectContour : CamDisplayObjectBase
	{
		public List<PointF> points = new List<PointF>();

		public CamDisplayObjectContour()
		{
		}

		public CamDisplayObjectContour(int color, int size, bool enabled = true)
		{
			this.color = color;
			this.size = size;
			this.enabled = enabled;
		}
	}
}
