using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void StartUp_LoadsTables_ShowsHomeWithStartingCoins_AndAsksForLanguage ()
	{
		Boot ();
		Assert.True (XML_DB.g_bLoad_Done);
		Assert.Equal (4, XML_DB.g_lis_Car.Count);
		Assert.True (On ("container2"));
		Assert.True (On ("container25"));
		Assert.Equal (8888, Money);
		Assert.Contains ("8,888", Text ("label55"));
		Assert.Empty (Engine.Errors);
	}
}
