/// <summary>
/// Holds ad unit identifiers for interstitial and banner ads, one pair per mobile platform, as
/// assignable static strings.
/// </summary>
public static class Constants
{
    public static string Admob_Android_Id_INTER = "ca-app-pub-0000000000000000/0000000001";
    public static string Admob_Android_Id_BANNER = "ca-app-pub-0000000000000000/0000000002";

    public static string Admob_iOS_Id_INTER = "ca-app-pub-0000000000000000/0000000003";
    public static string Admob_iOS_Id_BANNER = "ca-app-pub-0000000000000000/0000000004";
}
