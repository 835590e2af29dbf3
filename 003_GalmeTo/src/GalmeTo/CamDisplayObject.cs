/*
 * Groups the drawable shapes for one display target: rectangles, lines, contours, text and points,
 * together with an enabled flag and a GUID. Every shape list starts null rather than empty.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace GalmeTo
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class CamDisplayObject
	{
		public int target;

		public int targetNumber;

		public List<CamDisplayObjectRectangle> rectangles;

		public List<CamDisplayObjectLine> lines;

		public List<CamDisplayObjectContour> contour;

		public List<CamDisplayObjectString> strings;

		public List<CamDisplayObjectPoint> points;

		public bool enabled = true;

		public Guid guid = Guid.Empty;
	}
}
