using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void OpensOnTheMenuPage ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ()) {
			Assert.EndsWith ("[Menu] Menu\n", game.Opened);
		}
	}
}
