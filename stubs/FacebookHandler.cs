// Stand-in for the social sign-in and share service: it records that a share was asked for and
// posts nothing.
public class FacebookHandler
{
	public static readonly FacebookHandler Instance = new FacebookHandler();

	/// <summary>How many shares were asked for.</summary>
	public int SharesAsked;

	public void Share() { SharesAsked++; }
}
