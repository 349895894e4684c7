/// <summary>
/// The platforms PlatformChecker can name; BaiDu changes how taps are handled before play starts.
/// </summary>
public enum PlatformTypes {
	Default,
	BaiDu
}
