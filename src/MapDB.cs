/*
 * Loads stage rows from CSV text and groups consecutive rows into categories. Load runs the CSV
 * table reader, which skips the header row and any row Set rejects, then walks rows in file order,
 * opening a new MapCategory whenever the category name changes and linking each row back to it.
 * Members that use category work only after Load has run.
 */
using System.Collections.Generic;


namespace JesusLib
{
    /**  map csv파일에 들어가는 내용물 */
    public class MapData : CSVTableData
    {
        /**  지도 번호*/
        public int stage { get; set; }
        /**  지도 분류 이름 */
        public string categoryname { get; set; }
        /**  해당 페이지 */
        public string page { get; set; }
        /**  맥스 스코어 */
        public int maxscore { get; set; }
        /**  내용 */
        public string content { get; set; }
        /**  게임 모드 타입*/
        public GameMode gamemode { get; set; }
        /**  줄여쓴 지도 이름 */
        public string shortname { get; set; }

        /**  속한 카테고리 */
        public MapCategory category { get; set; }

        /**  스테이지 보상 획득량 */
        public int stagebonus { get; set; }

        public int stageInCategory
        {
            get
            {
                // Position inside the category counted from 1: a category starting at stage 11
                // gives stage 13 the value 3.
                return stage - category.startstage + 1;
            }
        }

        /**  데이터 설정 */
        public override bool Set(CSVLineReader reader)
        {
            // Columns are consumed strictly left to right, so the call order must match the CSV
            // column order.
            stage = ParseInt(reader.Next());
            // A blank or zero stage reads as 0 and rejects the row, so it never reaches MapDB.
            if (stage == 0) return false ;

            categoryname = reader.Next();
            page = reader.Next();
            maxscore = ParseInt(reader.Next());
            content = reader.Next();
            // A blank game mode falls back to Link; names match without regard to case.
            gamemode = ParseEnum<GameMode>(reader.Next(), GameMode.Link);
            shortname = reader.Next();
            stagebonus = ParseInt(reader.Next());

            return true ;
        }

        /**  지도 카테고리에서 마지막 지도인지 */
        public bool IsLastMapOfCategory()
        {
            // A map with no category counts as the last one.
            if (category == null || category.mapdatas == null) return true;
            return category.mapdatas[category.mapdatas.Count - 1] == this;
        }

    }

    // 지도의 카테고리를 나타낸다.
    public class MapCategory
    {
        /**  카테고리 이름 */
        public string name { get; set; }
        /**  줄여쓴 이름 */
        public string shortname { get; set; }
        /**  시작 스테이지 번호 */
        public int startstage { get; set; }

        /**  맵 데이터 목록 */
        public List<MapData> mapdatas { get; set; }
    }

    /**  지도 데이터 기준의 DB */
    public class MapDB
    {
        public static List<MapData> mapDatas { get; set; }
        public static List<MapCategory> mapCategories { get; set; }

        /**  맵 DB 로드한다. */
        public static void Load(string csvtext)
        {
            CSVTable<MapData> tableReader = new CSVTable<MapData>(csvtext);
            mapDatas = tableReader.Datas;

            // 카테고리 할당
            mapCategories = new List<MapCategory>();
            MapCategory curCategory = null;
            foreach (MapData mapdata in mapDatas)
            {
                // Only consecutive rows are grouped, so a name that reappears after a different
                // one starts a second category; short name and start stage come from its first
                // row.
                if (curCategory == null || curCategory.name != mapdata.categoryname)
                {
                    curCategory = new MapCategory()
                    {
                        name = mapdata.categoryname,
                        shortname = mapdata.shortname,
                        startstage = mapdata.stage,
                        mapdatas = new List<MapData>(),
                    };
                    mapCategories.Add(curCategory);
                }
                curCategory.mapdatas.Add(mapdata);
                mapdata.category = curCategory;
            }
        }
    }
}
