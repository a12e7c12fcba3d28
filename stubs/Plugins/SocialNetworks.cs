// Stand-in for the share-sheet plug-in: no share sheet here, sharing prints one line.
public static class SocialNetworks
{
	public static void ShareURL(string title, string url) => System.Console.WriteLine("share: " + title + " " + url);
}
