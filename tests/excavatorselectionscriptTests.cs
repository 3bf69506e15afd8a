using UnityEngine;
using Xunit;

public class excavatorselectionscriptTests : Level
{
	static excavatorselectionscript Shop()
	{
		MainCamera();
		excavatorselectionscript shop = Wire(Make("shop").AddComponent<excavatorselectionscript>());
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
		shop.materials = new Material[45];
		Press(KeyCode.Return);
		Assert.Same(shop.mat2, shop.materials[44]);
		Press(KeyCode.Return);
		Assert.Same(shop.mat1, shop.materials[44]);
		Press(KeyCode.Return);
		Assert.Same(shop.mat2, shop.materials[44]);
	}
}
