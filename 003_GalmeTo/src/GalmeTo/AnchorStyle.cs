/*
 * Edge anchoring options, whose implicit values add up like bits: Top 1, Bottom 2, Left 4, Right
 * 8, so TopAndLeft is 5.
 */
using System;
using System.Reflection;

namespace GalmeTo;

[Serializable]
[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
public enum AnchorStyle
{
	None,
	Top,
	Bottom,
	TopAndBottom,
	Left,
	TopAndLeft,
	BottomAndLeft,
	TopAndBottomAndLeft,
	Right,
	TopAndRight,
	BottomAndRight,
	TopAndBottomAndRight,
	RightAndLeft,
	RightAndLeftAndTop,
	RightAndLeftAndBottom,
	RightAndLeftAndBottomAndTop
}
