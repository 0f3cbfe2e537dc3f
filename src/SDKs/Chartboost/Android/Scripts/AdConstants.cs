using UnityEngine;

/**
 * Enum for the AdColony AdGender
 */
public enum AdGender {
	UNKNOWN = 0,
	MALE = 1,
	FEMALE = 2
}
 
/**
 * Enum for determining the horizontal position of a banner ad.
 */
public enum AdHorizontalPosition {
	CENTER_HORIZONTAL,
	LEFT,
	RIGHT
}

/**
 * Enum for determining the style of mockup to display in ad experience prototyping mode.
 */
public enum AdMockupStyle {
	DARK = 0,
	LIGHT = 1
}

/**
 * Enum for the AdColony AdMonth
 */
public enum AdMonth {
	/// <summary>
	/// Zero-based: JANUARY is 0, so a calendar month number needs 1 subtracted before casting.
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

/**
 * Enum for the UI orientation
 */
public enum AdOrientation {
	HORIZONTAL,
	VERTICAL
}

/**
 * Enum for determining the dimensions of a banner ad.
 */
public enum AdSize {
	BANNER,                 // 320x50
	IAB_MRECT,              // inline 300x250
	IAB_BANNER,             // inline 468x60
	IAB_LEADERBOARD,        // inline 728x90
	SMART_BANNER            // leverages commonly used ad sizes
}

/**
 * Enum for determining the vertical position of a banner ad.
 */
public enum AdVerticalPosition {
	CENTER_VERTICAL,
	TOP,
	BOTTOM
}

/**
 * Enum for determining the impression error.
 */
namespace ChartboostSDK
{
	public enum CBImpressionError {
		Internal,
		InternetUnavailable,
		TooManyConnections,
		WrongOrientation,
		FirstSessionInterstitialsDisabled,
		NetworkFailure, 
		NoAdFound,
		/// <summary>
		/// Pinned to 8, so value 7 is unused. NoAdFound stays 6, and the next two members become 9
		/// and 10.
		/// </summary>
		ImpressionAlreadyVisible = 8,
		NoHostActivity,
		UserCancellation
	}
}

/**
  * Enum for determining the dialog mode.
  */
namespace NativeDialogModes
{
	public enum eModes {
		WEBVIEW_DIALOG_MODE, 
		FAST_APP_SWITCH_SHARE_DIALOG
	}
}
