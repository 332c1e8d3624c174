/// <summary>
/// Holds one shared static flag, handAd, that can be read without an instance.
/// </summary>
public class HomeKey {
	public static bool handAd;
}
