using Xunit;

public class MercenariesTests : GameTest
{
	[Fact]
	public void FirstHireOfBaseTenCostsTenAndTheSecondEleven()
	{
		Mercenaries.PricesUpdate(0);
		Assert.Equal(10, Mercenaries.mercs_prices[0, 0]);
		Mercenaries.mercs_count[0] = 1;
		Mercenaries.PricesUpdate(0);
		Assert.Equal(11, Mercenaries.mercs_prices[0, 0]);
	}
}
