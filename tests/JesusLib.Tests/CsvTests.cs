/*
 * Tests the CSV layer from the bottom up: splitting one line, splitting a whole grid, the debug
 * dump of a grid, CSVTable turning rows into MapData, and MapDB.Load. MapDB.Load fills the static
 * mapDatas list and groups rows into categories.
 */
using System;
using System.IO;
using Xunit;

namespace JesusLib.Tests
{
    public class CsvTests
    {
        [Fact]
        public void SplitsLinesWithQuotedAndEmptyFields()
        {
            // SplitCsvLine keeps the doubled quotes inside a quoted field as they are. It also
            // keeps the empty field between the two commas, giving four fields.
            Assert.Equal(new[] { "a", "b, \"\"c\"\"", "", "d" }, CSVReader.SplitCsvLine("a,\"b, \"\"c\"\"\",,d"));

            // The grid turns "" into a single quote and is indexed [column, row], so grid[1, 0] is
            // the second cell of the first row.
            string[,] grid = CSVReader.SplitCsvGrid("a,\"x\"\"y\"\r\nc,d\r\n");
            Assert.Equal(new[] { "a", "x\"y", "c", "d" }, new[] { grid[0, 0], grid[1, 0], grid[0, 1], grid[1, 1] });
        }

        [Fact]
        public void DebugOutputGridWritesTheGrid()
        {
            // Console output is redirected to a StringWriter and restored in finally, so a failing
            // call cannot leave later tests writing into the capture.
            TextWriter before = Console.Out;
            var captured = new StringWriter();
            Console.SetOut(captured);
            try
            {
                CSVReader.DebugOutputGrid(CSVReader.SplitCsvGrid("a,b\nc,d"));
            }
            finally
            {
                Console.SetOut(before);
            }
            // Each cell is followed by '|' and each row by '\n'.
            Assert.Equal("a|b|\nc|d|\n", captured.ToString());
        }

        [Fact]
        public void TableSkipsHeaderRowAndThrowsOnBadCells()
        {
            // By default the first line is treated as a header and skipped, which leaves two data
            // rows.
            Assert.Equal(2, new CSVTable<MapData>("stage,categoryname\n1,A\n2,A").Datas.Count);
            var noHeader = new CSVTable<MapData>("1,A\n2,A", false);
            Assert.Equal(new[] { 1, 2 }, noHeader.Datas.ConvertAll(d => d.stage));
            // Get(1) gives the second row, which is stage 2.
            Assert.Equal(2, noHeader.Get(1).stage);

            // A non-numeric stage or maxscore throws FormatException, while an unknown gamemode
            // name throws ArgumentException.
            Assert.Throws<FormatException>(() => new CSVTable<MapData>("x,A", false));
            Assert.Throws<FormatException>(() => new CSVTable<MapData>("1,A,p,ten", false));
            Assert.Throws<ArgumentException>(() => new CSVTable<MapData>("1,A,p,10,c,Tetris", false));
        }
    }

    public class MapDBTests
    {
        /// <summary>
        /// The data holds a lowercase "match3", an empty gamemode, a row of empty fields, a blank
        /// line, and Genesis appearing in two separate runs.
        /// </summary>
        const string MapCsv =
            "stage,categoryname,page,maxscore,content,gamemode,shortname,stagebonus\r\n" +
            "1,Genesis,p1,1000,first,,Gen,5\r\n" +
            "2,Genesis,p1,2000,second,match3,Gen,6\r\n" +
            ",,,,,,,\r\n" +
            "\r\n" +
            "3,Exodus,p2,3000,third,Link,Ex,7\r\n" +
            "4,Genesis,p3,4000,fourth,,Gen2,8\r\n";

        [Fact]
        public void LoadGroupsConsecutiveRunsIntoCategories()
        {
            // The all-comma row and the blank line produce no maps, leaving stages 1 to 4.
            MapDB.Load(MapCsv);

            Assert.Equal(new[] { 1, 2, 3, 4 }, MapDB.mapDatas.ConvertAll(m => m.stage));
            // Categories follow consecutive runs, not distinct names. Genesis, Exodus, Genesis
            // makes three categories, each with startstage set to its first stage, and the third
            // takes its shortname from stage 4.
            Assert.Equal(new[] { "Genesis", "Exodus", "Genesis" }, MapDB.mapCategories.ConvertAll(c => c.name));
            Assert.Equal(new[] { 1, 3, 4 }, MapDB.mapCategories.ConvertAll(c => c.startstage));
            Assert.Equal("Gen2", MapDB.mapCategories[2].shortname);

            MapData first = MapDB.mapDatas[0], second = MapDB.mapDatas[1];
            // An empty gamemode field reads as GameMode.Link.
            Assert.Equal(("Genesis", "p1", 1000, "first", GameMode.Link, "Gen", 5),
                (first.categoryname, first.page, first.maxscore, first.content, first.gamemode, first.shortname, first.stagebonus));
            // Gamemode names are parsed without regard to case.
            Assert.Equal(GameMode.Match3, second.gamemode);
            // stageInCategory counts from 1 within each run. IsLastMapOfCategory is false only for
            // stage 1, because stage 2 follows it in the same run.
            Assert.Equal(new[] { 1, 2, 1, 1 }, MapDB.mapDatas.ConvertAll(m => m.stageInCategory));
            Assert.Equal(new[] { false, true, true, true }, MapDB.mapDatas.ConvertAll(m => m.IsLastMapOfCategory()));
        }
    }
}
