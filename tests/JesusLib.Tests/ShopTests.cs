/*
 * Tests the static shop catalogue ShopDB. It covers lookups by index into each list, the three
 * upgrade slots with their prices and descriptions for each level, and character ownership.
 * UserInfo.ownedcharacter stores one bit per character. Any lookup outside a list's range returns
 * null rather than throwing.
 */
using Xunit;

namespace JesusLib.Tests
{
    public class ShopTests
    {
        [Fact]
        public void LooksUpCatalogueEntriesAndUpgradePrices()
        {
            Assert.Equal(5, ShopDB.Egg.Count);
            // Lookups take an index from 0 to Count - 1, so GetEggShopData(2) is the third egg
            // entry; -1 and Item.Count both give null.
            Assert.Equal(30, ShopDB.GetEggShopData(2).egg);
            Assert.Equal(1000, ShopDB.GetBreadShopData(1).bread);
            Assert.Equal(100, ShopDB.GetFishShopData(2).fish);
            Assert.Equal(59, ShopDB.GetCharacterShopData(11).pricefish);
            Assert.Equal(45, ShopDB.GetItem(1).pricebread);

            // Slot 1 returns the UpgradeStaffOfMoses instance itself.
            Assert.Same(ShopDB.UpgradeStaffOfMoses, ShopDB.GetUpgradeData(1));
            // Slot 0 is UpgradeMultiplier, and its level 2 costs bread only: 0 fish and 700 bread.
            Assert.True(ShopDB.GetUpgradeData(0).GetUpgradePrice(2, out int fish, out int bread));
            Assert.Equal((0, 700), (fish, bread));
            Assert.Equal(ShopDB.UpgradeMultiplier.desc[2], ShopDB.GetUpgradeData(0).GetDesc(2));
            // GetMaxEgg maps an egg-slot level to a life cap: level 0 gives 5 and level 1 gives 8.
            Assert.Equal((5, 8), (ShopDB.UpgradeEggSlot.GetMaxEgg(0), ShopDB.UpgradeEggSlot.GetMaxEgg(1)));
        }

        [Fact]
        public void OutOfRangeIdsSlotsAndLevelsGiveNothing()
        {
            Assert.Null(ShopDB.GetEggShopData(-1));
            Assert.Null(ShopDB.GetItem(ShopDB.Item.Count));
            Assert.Null(ShopDB.GetUpgradeData(3));
            Assert.Null(ShopDB.GetUpgradeData(-1));

            // Slot 2 has a price only at level 0, which is 39 fish. At level 1 GetUpgradePrice
            // returns false, sets both outs to 0, and GetDesc gives string.Empty.
            Assert.True(ShopDB.GetUpgradeData(2).GetUpgradePrice(0, out int fish, out int bread));
            Assert.Equal((39, 0), (fish, bread));
            Assert.False(ShopDB.GetUpgradeData(2).GetUpgradePrice(1, out fish, out bread));
            Assert.Equal((0, 0), (fish, bread));
            Assert.Equal(string.Empty, ShopDB.GetUpgradeData(2).GetDesc(1));
        }

        [Fact]
        public void AllTwelveDisciplesAreNeededForAllCharacters()
        {
            var user = new UserInfo();
            // AddTo sets bit 3, so ownedcharacter becomes 8, and both IsOwned and HasCharacter(3)
            // read that bit.
            ShopDB.GetCharacterShopData(3).AddTo(user);
            Assert.Equal(8, user.ownedcharacter);
            Assert.True(ShopDB.GetCharacterShopData(3).IsOwned(user));
            Assert.True(user.HasCharacter(3));
            Assert.False(user.HasCharacter(0));

            for (int i = 0; i < 11; i++)
                ShopDB.GetCharacterShopData(i).AddTo(user);
            // HasAllCharacter needs characters 0 to 11. It is false while only 0 to 10 are owned
            // and true once 11 is added.
            Assert.False(user.HasAllCharacter());
            ShopDB.GetCharacterShopData(11).AddTo(user);
            Assert.True(user.HasAllCharacter());
            // Index 12 still reads as not owned, even after all twelve characters have been added.
            Assert.False(user.HasCharacter(12));
            Assert.False(ShopDB.GetCharacterShopData(12).IsOwned(user));
        }
    }
}
