using UnityEngine;

public partial class WJUtils {
	/// <summary>
	/// Asks the phone for the camera permission. There is no phone bridge here, so nothing is asked.
	/// </summary>
	public static void RequestCameraPermission() {
	}

	/// <summary>
	/// Whether the phone granted the permission. Without a phone bridge nothing is granted; the
	/// engine's own authorization (Application.HasUserAuthorization) still applies.
	/// </summary>
	public static bool CheckPermission(string permission) {
		return false;
	}
}
