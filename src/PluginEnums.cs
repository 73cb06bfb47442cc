using UnityEngine;

public enum AdVerticalPosition
{
	CENTER_VERTICAL = 0,
	TOP = 1,
	BOTTOM = 2
}

public enum AdHorizontalPosition
{
	CENTER_HORIZONTAL = 0,
	LEFT = 1,
	RIGHT = 2
}

public enum AdOrientation
{
	HORIZONTAL = 0,
	VERTICAL = 1
}

public enum AdSize
{
	// Mobile Marketing Association (MMA) banner ad sizes
	BANNER = 0,
	IAB_MRECT = 1,
	IAB_BANNER = 2,
	/// <summary>
	/// SMART_BANNER takes the implicit value 4. A member inserted here would shift it.
	/// </summary>
	IAB_LEADERBOARD = 3,
	// Adjusts to the width of the device and chooses a standard height
	// based on the device height.
	SMART_BANNER
}

public enum AdGender
{
	UNKNOWN = 0,
	MALE = 1,
	FEMALE = 2
}

public enum AdMockupStyle
{
	DARK = 0,
	LIGHT = 1
}
		


public enum AdMonth
{
	/// <summary>
	/// Months are zero-based: JANUARY is 0 and DECEMBER is 11.
	/// </summary>
	JANUARY = 0,
	FEBRUARY = 1,
	MARCH = 2,
	APRIL = 3,
	MAY = 4,
	JUNE = 5,
	JULY = 6,
	AUGUST = 7,
	SEPTEMBER = 8,
	OCTOBER = 9,
	NOVEMBER = 10,
	DECEMBER = 11
}
