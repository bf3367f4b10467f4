using System.Drawing;

/// <summary>
/// standard IXVEVO colors as taken from the 2004 digital style guide
/// </summary>
public class HPColors
{
	/// <summary>
	/// Each constant is the decimal value of the hex pair in its name, for example c_H33 = 51 =
	/// 0x33 and c_HE5 = 229 = 0xE5; they are used only as colour channel values.
	/// </summary>
	private const int c_H00  = 0;
	private const int c_H33  = 51;
	private const int c_H66  = 102;
	private const int c_H99  = 153;
	private const int c_HCC  = 204;
	private const int c_HE5  = 229;
	private const int c_HFF  = 255;
	/// <summary>
	/// 205 = 0xCD, used only for the blue channel of LightYellow.
	/// </summary>
	private const int c_HCD  = 205;

	/// <summary>
	/// RGB(FF,FF,FF)
	/// </summary>
	public static Color White { get { return g_White; } }
	/// <summary>
	/// RGB(00,00,00)
	/// </summary>
	public static Color Black { get { return g_Black; } }
	/// <summary>
	/// RGB(33, 66, 99)
	/// </summary>
	public static Color DarkBlue { get { return g_DarkBlue; } }
	/// <summary>
	/// RGB(66, 99, CC)
	/// </summary>
	public static Color MediumBlue { get { return g_MediumBlue; } }
	/// <summary>
	/// RGB(99, CC, FF)
	/// </summary>
	public static Color LightBlue { get { return g_LightBlue; } }
	/// <summary>
	/// RGB(00, 33, 66)
	/// </summary>
	public static Color MidnightBlue { get { return g_MidnightBlue; } }
	/// <summary>
	/// RGB(E5, E5, E5)
	/// </summary>
	public static Color AlmostWhite { get { return g_AlmostWhite; } }
	/// <summary>
	/// RGB(99, 99, 99)
	/// </summary>
	public static Color Grey { get { return g_Grey; } }
	/// <summary>
	/// RGB(00, 33, FF)
	/// </summary>
	public static Color RoyalBlue { get { return g_RoyalBlue; } }
	/// <summary>
	/// RGB(CC, CC, CC)
	/// </summary>
	public static Color LightGrey { get { return g_LightGrey; } }
	/// <summary>
	/// RGB(33, 33, 33)
	/// </summary>
	public static Color DarkGrey { get { return g_DarkGrey; } }
	/// <summary>
	/// RGB(FF, FF, CD)
	/// </summary>
	public static Color LightYellow { get { return g_LightYellow; } }
	/// <summary>
	/// RGB(66, 00, 99)
	/// </summary>
	public static Color Purple { get { return g_Purple; } }
	/// <summary>
	/// RGB(F5, F5, F5)
	/// </summary>
	public static Color GridAlternatingRow1 { get { return Color.WhiteSmoke; } }
	/// <summary>
	/// RGB(C0, C0, C0)
	/// </summary>
	public static Color GridAlternatingRow2 { get { return Color.Silver; } }

	/// <summary>
	/// The three-argument FromArgb gives a fully opaque colour (alpha 255), so RGB(33,66,99)
	/// becomes ARGB 255,51,102,153. These are not named known colours, so compare them by ToArgb()
	/// rather than against Color.White or Color.Black.
	/// </summary>
	private static Color g_White       = Color.FromArgb(c_HFF, c_HFF, c_HFF);
	private static Color g_Black       = Color.FromArgb(c_H00, c_H00, c_H00);
	private static Color g_DarkBlue    = Color.FromArgb(c_H33, c_H66, c_H99);
	private static Color g_MediumBlue  = Color.FromArgb(c_H66, c_H99, c_HCC);
	private static Color g_LightBlue   = Color.FromArgb(c_H99, c_HCC, c_HFF);
	private static Color g_MidnightBlue= Color.FromArgb(c_H00, c_H33, c_H66);
	private static Color g_AlmostWhite = Color.FromArgb(c_HE5, c_HE5, c_HE5);
	private static Color g_Grey        = Color.FromArgb(c_H99, c_H99, c_H99);
	private static Color g_RoyalBlue   = Color.FromArgb(c_H00, c_H33, c_HFF);
	private static Color g_LightGrey   = Color.FromArgb(c_HCC, c_HCC, c_HCC);
	private static Color g_DarkGrey    = Color.FromArgb(c_H33, c_H33, c_H33);
	private static Color g_LightYellow = Color.FromArgb(c_HFF, c_HFF, c_HCD);
	private static Color g_Purple      = Color.FromArgb(c_H66, c_H00, c_H99);
}
