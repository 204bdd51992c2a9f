// Stand-in for the Facebook SDK's sign-in (FB): nobody is signed in unless the host signs in.
public static class FB
{
	public static bool IsLoggedIn { get; set; }
}
