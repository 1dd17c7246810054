/// <summary>
/// Holds the coin, diamond and stamina type codes as static strings.
/// </summary>
public class GlobalConstant {

	public static string COIN_TYPE = "d010";
	public static string DIAMOND_TYPE = "d011";
	public static string STAMINA_TYPE = "d012";

}
