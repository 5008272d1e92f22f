/*
 * Turns a fraction of a width or height into a pixel offset. It negates the offset for Right or
 * Bottom anchors. Width 800 and 0.1 give 80, or -80 from the right.
 */
using UnityEngine;

public static class GUIRelative
{
	public static float xPercentFrom(MUIxAnchor anchor, float width, float percentOffset)
	{
		float offset = width * percentOffset;
		if (anchor == MUIxAnchor.Right)
		{
			offset = -offset;
		}
		return offset;
	}

	public static float yPercentFrom(MUIyAnchor anchor, float height, float percentOffset)
	{
		float offset = height * percentOffset;
		if (anchor == MUIyAnchor.Bottom)
		{
			offset = -offset;
		}
		return offset;
	}
}

public enum MUIxAnchor
{
	Left,
	Right
}

public enum MUIyAnchor
{
	Top,
	Bottom
}
