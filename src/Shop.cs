/*
 * Holds a fixed shop catalogue in static memory: egg, bread and fish packs, characters, items and
 * three upgrade tracks. ShopDB fills every list on the first call to Init, and each list property
 * and lookup calls Init first, so callers never see an unfilled catalogue. Lookups by id index the
 * lists by position, which works because each entry's id equals its list index. Upgrade prices and
 * descriptions are per-level arrays indexed by the current level, and character ownership is kept
 * as bits in a mask on the owner.
 */
using System.Collections.Generic;


namespace JesusLib
{
    /**
     * 달걀을 구매할 수 있는 정보
     */
    public class EggShopData
    {
        /**  인덱스*/
        public int id { get; set; }
        /**  달걀 획득량*/
        public int egg { get; set; }
        /**  필요한 가격*/
        public int pricefish { get; set; }
    }

    /**
     * 빵을 구매할 수 있는 정보 
     */
    public class BreadShopData
    {
        /**  인덱스*/
        public int id { get; set; }
        /**  빵 획득량*/
        public int bread { get; set; }
        /**  필요한 가격*/
        public int pricefish { get; set; }
    }

    /**
     * 생선를 구매할 수 있는 정보
     */
    public class FishShopData
    {
        /**  인덱스*/
        public int id { get; set; }
        /**  아이앱 아이디*/
        public string iapid { get; set; }
        /**  생선 획득량*/
        public int fish { get; set; }
        /**  현금 가격*/
        public float pricecash { get; set; }
    }

    /**
     * 캐릭터 정보 
     */
    public class CharacterShopData
    {
        /**  인덱스*/
        public int id { get; set; }
        /**  이름*/
        public string name { get; set; }
        /**  설명*/
        public string desc { get; set; }
        /**  필요한 가격*/
        public int pricefish { get; set; }
        /**  스프라이트 이름*/
        public string spritename { get; set; }

        /// <summary>
        /// Sets bit id in the owner's mask: id 3 ORs in 1 &lt;&lt; 3 = 8, and adding the same
        /// character again changes nothing.
        /// </summary>
        public void AddTo(ICharacterOwner chr)
        {
            chr.ownedcharacter |= (1 << id);
        }
        /// <summary>
        /// True when bit id is set; with a mask of 8, id 3 is owned and id 2 is not.
        /// </summary>
        public bool IsOwned(ICharacterOwner chr)
        {
            return ((chr.ownedcharacter & (1 << id)) != 0);
        }
    }

    /**
     * 아이템 정보 
     */
    public class ItemData
    {
        /**  인덱스*/
        public int id { get; set; } 
        /**  이름*/
        public string name { get; set; }
        /**  설명*/
        public string desc { get; set; }
        /**  설명(퍼즐에 나오는것)*/
        public string desc_puzzle { get; set; }
        /**  필요한 가격*/
        public int pricebread { get; set; }
        /**  스프라이트 이름*/
        public string spritename { get; set; } 
    }

    /**
     * 업그레이드 정보 
     */
    public class UpgradeData
    {
        /**  필요한 생선*/
        public int[] pricefish { get; set; }
        /**  필요한 빵*/
        public int[] pricebread { get; set; }
        /**  설명*/
        public string[] desc { get; set; }

        /// <summary>
        /// The level indexes both price arrays, so the last purchasable level is the shorter
        /// array's length minus one.
        /// </summary>
        public bool GetUpgradePrice(int curlevel, out int fish, out int bread)
        {
            fish = 0;
            bread = 0;
            // Past that level both outs stay 0 and false is returned: multiplier level 2 gives 700
            // bread and 0 fish, while egg slot level 1 returns false.
            if(curlevel >= pricefish.Length ||  curlevel >= pricebread.Length)
                return false;
            fish = pricefish[curlevel];
            bread = pricebread[curlevel];
            return true;
        }

        public string GetDesc(int curlevel)
        {
            // Past the last description an empty string comes back, so a fully upgraded track
            // shows no text.
            if (curlevel >= desc.Length)
                return string.Empty;
            return desc[curlevel];
        }
    }

    /**
     * 배수 업그레이드 정보 
     */
    public class UpgradeMultiplierData : UpgradeData 
    {
        // 타일이 파괴될때 출현하는 보너스 타일의 확률
        // 0.04 = 4 %
        public float GetRate(int level)
        {
            // The same rate is returned at every level; level is not read.
            return 0.04f;
        }
    }

    /**
     * 모세의 지팡이 업그레이드 정보 
     */
    public class UpgradeStaffOfMosesData : UpgradeData 
    {
    }

    /**
     * 달걀 슬롯 업그레이드 정보 
     */
    public class UpgradeEggSlotData : UpgradeData 
    {
        /**  최대 달걀 개수*/
        public int GetMaxEgg(int level)
        {
            // Level 0 allows 5 eggs and every higher level 8, matching the single egg slot
            // upgrade.
            return (level == 0) ? 5 : 8;
        }
    }

    /**
     * 상점 정보 
     */
    public class ShopDB
    {
        /**  달걀 목록 */
        static List<EggShopData> egg;
        /**  빵 목록*/
        static List<BreadShopData> bread;
        /**  생선 목록*/
        static List<FishShopData> fish;
        /**  캐릭터 목록*/
        static List<CharacterShopData> character;
        /**  아이템 목록*/
        static List<ItemData> item;
        /**  배수 업그레이드 목록*/
        static UpgradeMultiplierData upgradeMultiplierData;
        /**  모세의 지팡이 업그레이드 목록*/
        static UpgradeStaffOfMosesData upgradeStaffOfMosesData;
        /**  달걀 슬롯 업그레이드 목록*/
        static UpgradeEggSlotData upgradeEggSlotData;

        /**  초기화 여부 */
        static bool inited = false;


        /// <summary>
        /// These fixed amounts need no Init, since they do not come from the catalogue lists.
        /// </summary>
        public static int MoreTimeFish
        {
            get { return 2; }
        }
        public static int CorrectFish
        {
            get { return 3; }
        }
        public static int CorrectBread
        {
            get { return 40; }
        }

        /**  클리어 보너스 스테이지 생선 획득량*/
        public static int ClearBonusFish
        {
            get { return 5; }
        }

        /**  달걀 목록 */
        public static List<EggShopData> Egg
        {
            // Each accessor calls Init first, so the first read through any of them builds the
            // whole catalogue.
            get { Init(); return egg; }
        }
        /**  빵 목록*/
        public static List<BreadShopData> Bread
        {
            get { Init(); return bread; }
        }
        /**  생선 목록*/
        public static List<FishShopData> Fish
        {
            get { Init(); return fish; }
        }
        /**  캐릭터 목록*/
        public static List<CharacterShopData> Character
        {
            get { Init(); return character; }
        }
        /**  아이템 목록*/
        public static List<ItemData> Item
        {
            get { Init(); return item; }
        }
        /**  배수 업그레이드 목록*/
        public static UpgradeMultiplierData UpgradeMultiplier
        {
            get { Init(); return upgradeMultiplierData; }
        }
        /**  모세의 지팡이 업그레이드 목록*/
        public static UpgradeStaffOfMosesData UpgradeStaffOfMoses
        {
            get { Init(); return upgradeStaffOfMosesData; }
        }
        /**  달걀 슬롯 업그레이드 목록*/
        public static UpgradeEggSlotData UpgradeEggSlot
        {
            get { Init(); return upgradeEggSlotData; }
        }

        /**  업그레이드 목록을 구한다.*/
        public static UpgradeData GetUpgradeData(int slot)
        {
            // Slots 0, 1 and 2 map to multiplier, staff and egg slot, going through the properties
            // so Init runs; any other slot gives null.
            switch (slot)
            {
                case 0: return UpgradeMultiplier;
                case 1: return UpgradeStaffOfMoses;
                case 2: return UpgradeEggSlot;
            }
            return null;
        }

        /**  초기화한다.*/
        public static void Init()
        {
            // Later calls return at once; inited is set only after every list is built.
            if (inited) return;

            // Ids are written in ascending order from 0, matching each entry's list position;
            // GetSafeItem depends on this, so a new entry must take the next id.
            egg = new List<EggShopData>();
            // Egg packs cost one fish per egg at every size, so 30 eggs cost 30 fish.
            egg.Add(new EggShopData() { id = 0, egg = 5, pricefish = 5 });
            egg.Add(new EggShopData() { id = 1, egg = 10, pricefish = 10 });
            egg.Add(new EggShopData() { id = 2, egg = 30, pricefish = 30 });
            egg.Add(new EggShopData() { id = 3, egg = 50, pricefish = 50 });
            egg.Add(new EggShopData() { id = 4, egg = 100, pricefish = 100 });
            bread = new List<BreadShopData>();
            // Bread packs give 20 bread per fish: 10 fish buys 200 bread and 500 fish buys 10000.
            bread.Add(new BreadShopData() { id = 0, bread = 200, pricefish = 10 });
            bread.Add(new BreadShopData() { id = 1, bread = 1000, pricefish = 50 });
            bread.Add(new BreadShopData() { id = 2, bread = 2000, pricefish = 100 });
            bread.Add(new BreadShopData() { id = 3, bread = 6000, pricefish = 300 });
            bread.Add(new BreadShopData() { id = 4, bread = 10000, pricefish = 500 });
            fish = new List<FishShopData>();
            // Fish packs are the only entries priced in cash, each paired with an in-app purchase
            // id.
            fish.Add(new FishShopData() { id = 0, fish = 20, pricecash = 1.99f, iapid = "com.torrero.jesuspang.fish20" });
            fish.Add(new FishShopData() { id = 1, fish = 50, pricecash = 4.99f, iapid = "com.torrero.jesuspang.fish50" });
            fish.Add(new FishShopData() { id = 2, fish = 100, pricecash = 9.99f, iapid = "com.torrero.jesuspang.fish100" });
            fish.Add(new FishShopData() { id = 3, fish = 270, pricecash = 26.99f, iapid = "com.torrero.jesuspang.fish270" });
            fish.Add(new FishShopData() { id = 4, fish = 450, pricecash = 44.99f, iapid = "com.torrero.jesuspang.fish450" });
            character = new List<CharacterShopData>();
            // Characters 0 to 11 share one fish price; their ids double as bit positions in the
            // ownership mask.
            character.Add(new CharacterShopData() { id = 0, name = "마태", desc = "세리였는데 예수님의 제자가 됨. 전승에 의하면 복음을 전하다 에디오피아에서 순교. 마태복음을 기록.", pricefish = 59, spritename = "ARD_Tile1_01" });
            character.Add(new CharacterShopData() { id = 1, name = "빌립보", desc = "세례 요한의 제자였다가 예수님의 제자가 됨. 다섯개의 떡과 두 마리의 생선을 가지고 5천명을 먹이신 기적에 참석.", pricefish = 59, spritename = "ARD_Tile2_01" });
            character.Add(new CharacterShopData() { id = 2, name = "시몬", desc = "유대법을 철저히 준수하는 열심당원으로 있다가 예수님의 제자가 됨. 전승에 의하면 페르시아에서 순교.", pricefish = 59, spritename = "ARD_Tile3_01" });
            character.Add(new CharacterShopData() { id = 3, name = "야고보", desc = "사도 요한 친형. 예루살렘 교회 지도자가 되고 선교하여 사도 중 첫 번째 순교자이다.", pricefish = 59, spritename = "ARD_Tile4_01" });
            character.Add(new CharacterShopData() { id = 4, name = "요한", desc = "야고보 친동생. 성격이 급하고 잘 흥분하여, 예수님께서는 “천둥의 아들”이라는 별명. 요한복음, 요한1,2,3서와 요한계시록을 기록.", pricefish = 59, spritename = "ARD_Tile5_01" });
            character.Add(new CharacterShopData() { id = 5, name = "유다", desc = "예수님의 제자 중 재정을 담당하였던 제자. 예수님을 팔아 넘김. 예수님 판 것을 후회하다 자살.", pricefish = 59, spritename = "ARD_Tile6_01" });
            character.Add(new CharacterShopData() { id = 6, name = "베드로", desc = "안드레의 친형이며, 12제자들의 대표. 예수님께 반석이라는 뜻의 베드로라는 새 이름을 받음. 역십자가에 못 박혀 순교.", pricefish = 59, spritename = "ARD_Tile7_01"});
            character.Add(new CharacterShopData() { id = 7, name = "바돌로메", desc = "다른 이름은 나타나엘. 전승에 의하면 인도와 아르메니아에서 선교 그리고 그곳에서 순교.", pricefish = 59, spritename = "ARD_Tile8_01" });
            character.Add(new CharacterShopData() { id = 8, name = "소야고보", desc = "요한의 형제 야고보와 구별하기 위해 \"소야고보\"라고 불림. 전승에 의하면 시리아 기독교인을 박해하는 유대인들에게 돌에 맞아 순교.", pricefish = 59, spritename = "ARD_Tile9_01"});
            character.Add(new CharacterShopData() { id = 9, name = "안드레", desc = "베드로 친동생. 세례요한의 제자였으며, 예수님께서 세례 요한으로 부터 세례를 받을때 그를 처음 만남.", pricefish = 59, spritename = "ARD_Tile10_01" });
            character.Add(new CharacterShopData() { id = 10, name = "다대오", desc = "전승에 의하면 메소포타미아에서 선교 하였고 페르시아에서 선교하다가 순교.", pricefish = 59, spritename = "ARD_Tile11_01" });
            character.Add(new CharacterShopData() { id = 11, name = "도마", desc = "의심이 많은 제자. 전승에 의하면 인도로 가서 복음을 선포하던 중 순교.", pricefish = 59, spritename = "ARD_Tile12_01" });
            // The last character is priced far above all the others.
            character.Add(new CharacterShopData() { id = 12, name = "예수님", desc = "예수님.", pricefish = 999999, spritename = "ARD_Tile13_01" });
            item = new List<ItemData>();
            item.Add(new ItemData() { id = 0, name = "전도사", desc = "주변 9개의 제자 캐릭터를 동일한 제자 캐릭터로 변경시킵니다.", desc_puzzle = "게임 화면 내 랜덤한 9개의 제자 캐릭터를 동일한 제자 캐릭터로 변경시킵니다", pricebread = 40, spritename = "item_missionary" });
            // Only item 0 sets desc_puzzle; every other item leaves it null.
            item.Add(new ItemData() { id = 1, name = "추가 시간", desc = "5초의 추가시간이 주어집니다.", pricebread = 45, spritename = "item_time" });
            item.Add(new ItemData() { id = 2, name = "할렐루야", desc = "게임 시작과 동시에 할렐루야 모드가 발동됩니다.", pricebread = 35, spritename = "item_hallelujah" });
            item.Add(new ItemData() { id = 3, name = "추가 점수", desc = "게임 종료 시 획득 한 점수의 +10%를 더 획득하게 됩니다.", pricebread = 45, spritename = "item_bonus_score" });
            item.Add(new ItemData() { id = 4, name = "라스트팡", desc = "게임 종료 후 게임 화면 내 가장 많은 제자 캐릭터를 사라지게 합니다.", pricebread = 20, spritename = "item_last_pang" });
            item.Add(new ItemData() { id = 5, name = "이지 콤보", desc = "콤보연결 시간이 늘어납니다.", pricebread = 30, spritename = "item_easy_combo" });
            item.Add(new ItemData() { id = 6, name = "빠른 도움말", desc = "매우 빠른 속도로 힌트가 나옵니다.", pricebread = 20, spritename = "item_speed_hint" });
            // Fish and bread arrays both hold eight entries, one per description, giving eight
            // levels; all fish prices are 0, so this track costs bread only.
            upgradeMultiplierData = new UpgradeMultiplierData()
            {
                pricebread = new int[] { 300, 500, 700, 900, 1200, 1500, 1800, 2100 },
                pricefish = new int[] { 0, 0, 0, 0, 0, 0, 0, 0 },
                desc = new string[] { 
                    "업그레이드 시 점수가 X2 가 되는 제자 캐릭터가 나타납니다.",
                    "업그레이드 시 점수가 X3 가 되는 제자 캐릭터가 나타납니다.",
                    "업그레이드 시 점수가 X4 가 되는 제자 캐릭터가 나타납니다.",
                    "업그레이드 시 점수가 X5 가 되는 제자 캐릭터가 나타납니다.",
                    "업그레이드 시 점수가 X6 가 되는 제자 캐릭터가 나타납니다.",
                    "업그레이드 시 점수가 X7 가 되는 제자 캐릭터가 나타납니다.",
                    "업그레이드 시 점수가 X8 가 되는 제자 캐릭터가 나타납니다.",
                    "업그레이드 시 점수가 X9 가 되는 제자 캐릭터가 나타납니다."
            }
            };
            // Same eight-level layout with steeper bread prices at the top: level 7 costs 6000
            // bread.
            upgradeStaffOfMosesData = new UpgradeStaffOfMosesData()
            {
                pricebread = new int[] { 300, 500, 700, 900, 1800, 2400, 3000, 6000 },
                pricefish = new int[] { 0, 0, 0, 0, 0, 0, 0, 0 },
                desc = new string[] { 
                    "2단계 : 가로, 세로 1줄의 파도가 나타납니다",
                    "3단계 : 세로 2줄의 파도가 나타납니다",
                    "4단계 : 가로, 세로 2줄의 파도가 나타납니다",
                    "5단계 : 가로 2줄 세로 3줄의 파도가 나타납니다",
                    "6단계 : 가로3줄 세로3줄의 파도가 나타납니다",
                    "7단계 : 가로3줄 세로4줄의 파도가 나타납니다",
                    "8단계 : 가로, 세로 4줄의 파도가 나타납니다",
                    "9단계 : 가로, 세로 5줄의 파도가 나타납니다.(2회발동)",
                }
            };
            // A single level: level 0 costs 39 fish and no bread, after which GetUpgradePrice
            // returns false.
            upgradeEggSlotData = new UpgradeEggSlotData()
            {
                pricebread = new int[] { 0 },
                pricefish = new int[] { 39 },
                desc = new string[] { "달걀 슬롯 추가" } 
            };

            inited = true;
        }

        /**  달걀 상점 정보를 구한다.*/
        public static EggShopData GetEggShopData(int id) { Init(); return GetSafeItem(egg, id); }
        /**  빵 상점 정보를 구한다.*/
        public static BreadShopData GetBreadShopData(int id) { Init(); return GetSafeItem(bread, id); }
        /**  생선 상점 정보를 구한다.*/
        public static FishShopData GetFishShopData(int id) { Init(); return GetSafeItem(fish, id); }
        /**  캐릭터 상점 정보를 구한다.*/
        public static CharacterShopData GetCharacterShopData(int id) { Init(); return GetSafeItem(character, id); }
        /**  아이템 상점 정보를 구한다.*/
        public static ItemData GetItem(int id) { Init(); return GetSafeItem(item, id); }

        static T GetSafeItem<T>(List<T> list, int index) where T : class
        {
            // Negative or too large ids return null instead of throwing, so callers must check the
            // result for null.
            if (index < 0 || index >= list.Count) return null;
            return list[index];
        }

    }
}
