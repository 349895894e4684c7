/// <summary>
/// A static, settable platform choice, which stays Default unless the host's first argument or a
/// test sets it.
/// </summary>
public class PlatformChecker {
	public static PlatformTypes PlatformType = PlatformTypes.Default;
}
