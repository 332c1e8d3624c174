using UnityEngine;
using Xunit;
using Xunit.Abstractions;
public class ZDbgH5
{
	ITestOutputHelper o; public ZDbgH5(ITestOutputHelper o){this.o=o;}
	[Fact]
	public void D()
	{
		TestGame.Start(2, () => { GameVar.levelSmall = 1; PlayerPrefs.SetInt("tutorial", 1); PlayerPrefs.SetInt("UserCoins", 100); });
		o.WriteLine("coins " + PlayerPrefs.GetInt("UserCoins", -1) + " " + GameVar.GetUserCoins());
		o.WriteLine(TestGame.Do("click panelGameBegin/panel/BtOK", "wait 1", "click buttonNavigator"));
		o.WriteLine("coins " + PlayerPrefs.GetInt("UserCoins", -1) + " " + GameVar.GetUserCoins());
		o.WriteLine(TestGame.Do("click dialogWarning/panel/BtOK", "wait 1"));
		o.WriteLine("coins " + PlayerPrefs.GetInt("UserCoins", -1) + " " + GameVar.GetUserCoins());
	}
}
