// Stand-in for the ad mediation plug-in: no ad service here, each call prints one line.
public class callUnityad
{
	public static callUnityad instance = new callUnityad();

	public void callMediation(int placement) => System.Console.WriteLine("ad: callMediation " + placement);
	public void callUnity(int placement) => System.Console.WriteLine("ad: callUnity " + placement);
}
