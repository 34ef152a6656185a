// Stand-in for the Facebook SDK (Facebook.Unity): no Facebook here; a share prints what it shares.
namespace Facebook.Unity
{
	public static class FB
	{
		public static void ShareLink (string description)
		{
			UnityEngine.Debug.Log ("[facebook] shared: " + description);
		}
	}
}
