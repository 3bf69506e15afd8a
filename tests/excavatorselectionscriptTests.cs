/*
 * Tests the truck shop. Shop builds the camera, the left, right, buy and select buttons and the
 * price and cash text meshes, then wires the script. Cash, ownership and the chosen truck live in
 * PlayerPrefs under Cash, redtruckstatus and choice, so the tests read those keys to check a
 * purchase.
 */
using UnityEngine;
using Xunit;

public class excavatorselectionscriptTests : Level
{
	static excavatorselectionscript Shop()
	{
		MainCamera();
		excavatorselectionscript shop = Make("shop").AddComponent<excavatorselectionscript>();
		Button("left", 5);
		Button("right", 10);
		shop.buy = Button("buy", 15);
		Button("select", 20);
		Wire(shop);
		shop.price = Make("price").AddComponent<TextMesh>();
		shop.cash = Make("cash").AddComponent<TextMesh>();
		return shop;
	}

	[Fact]
	public void ReturnSwapsTheTruckMaterialOnEachPress()
	{
		excavatorselectionscript shop = Shop();
		shop.mat1 = new Material();
		shop.mat2 = new Material();
		// Only the last slot, index 44 of 45, is checked; each Return toggles it between mat2 and
		// mat1.
		shop.materials = new Material[45];
		Press(KeyCode.Return);
		Assert.Same(shop.mat2, shop.materials[44]);
		Press(KeyCode.Return);
		Assert.Same(shop.mat1, shop.materials[44]);
		Press(KeyCode.Return);
		Assert.Same(shop.mat2, shop.materials[44]);
	}

	[Fact]
	public void BrowsingShowsPricesAndBuyingTheTruckTakesItsPrice()
	{
		PlayerPrefs.SetInt("Cash", 7200);
		excavatorselectionscript shop = Shop();
		Run(0.1f);
		Assert.Equal("7200$", shop.cash.text);
		// The starting truck is priced at 0 and has no buy button.
		Assert.Equal("0$", shop.price.text);
		Assert.False(shop.buy.activeSelf);

		Tap(GameObject.Find("left"));
		Run(0.1f);
		Assert.Equal("5000$", shop.price.text);
		Assert.True(shop.buy.activeSelf && shop.red.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("choice"));
		Tap(shop.buy);
		// Buying leaves 7200 − 5000 = 2200, marks the red truck owned and updates the cash text at
		// once. choice changes to 2 only after the next frame.
		Assert.Equal(2200, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("redtruckstatus"));
		Assert.Equal("2200$", shop.cash.text);
		Run(0.1f);
		Assert.Equal(2, PlayerPrefs.GetInt("choice"));

		Tap(GameObject.Find("right"));
		Run(0.1f);
		Assert.Equal("0$", shop.price.text);
		Tap(GameObject.Find("left"));
		Run(0.1f);
		Assert.Equal("5000$", shop.price.text);
		// Once owned, the red truck still shows its price but no buy button.
		Assert.False(shop.buy.activeSelf);
	}

	[Fact]
	public void WithTooLittleCashTheCashDialogShows()
	{
		PlayerPrefs.SetInt("Cash", 4999);
		excavatorselectionscript shop = Shop();
		Tap(GameObject.Find("left"));
		Run(0.1f);
		Tap(shop.buy);
		// 4999 is one short of 5000, so the cash dialog shows and nothing is saved.
		Assert.True(shop.cashdialog.activeSelf);
		Assert.Equal(4999, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(0, PlayerPrefs.GetInt("redtruckstatus"));
	}

	[Fact]
	public void OnAndroidTheShopAsksForTheExitDialogAndBackLeavesIt()
	{
		Application.platform = RuntimePlatform.Android;
		Application.loadedLevel = 3;
		Shop();
		Run(0.1f);
		// On Android the shop calls the exit dialog's CreateExitDialog at start. Select then loads
		// level 4, and Escape there goes back to 3.
		Assert.Contains("com.unity.exitdialog.MainActivity.CreateExitDialog", log.ToString());

		Tap(GameObject.Find("select"));
		Assert.Equal(4, Application.loadedLevel);
		Press(KeyCode.Escape, true);
		Assert.Equal(3, Application.loadedLevel);
	}
}
