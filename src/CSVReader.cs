using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

/** CSVParser */
namespace JesusLib
{

    public class CSVReader
    {
        /** 디버그용 그리드 내용 출력 */
        public static void DebugOutputGrid(string[,] grid)
        {
            string textOutput = "";
            // Row and column counts come from GetUpperBound, and SplitCsvGrid allocates one spare
            // row and column, so this loop stops just short of that padding.
            for (int y = 0; y < grid.GetUpperBound(1); y++)
            {
                for (int x = 0; x < grid.GetUpperBound(0); x++)
                {
                    textOutput += grid[x, y];
                    textOutput += "|";
                }
                textOutput += "\n";
            }
            Console.Write(textOutput);
        }

        /**  CSV text를 그리드로 분리한다.*/
        public static string[,] SplitCsvGrid(string csvText)
        {
            // Only '\n' is used to split lines. A trailing '\r' from CRLF text stays on each line,
            // and the field regex leaves it out of the last field.
            string[] lines = csvText.Split("\n"[0]);
            
            // 각 라인의 요소 갯수 중 최대값으로 가로 셀 갯수를 구한다.
            int width = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                string[] row = SplitCsvLine(lines[i]);
                // The grid is as wide as the longest row. Shorter rows leave null cells at their
                // right-hand end.
                width = (width > row.Length) ? width : row.Length;
            }

            // Each dimension gets one extra slot. CSVLineReader.Next therefore returns null, not
            // an empty string, for padded cells, and ReadDatas also sees one extra, all-null row.
            string[,] outputGrid = new string[width + 1, lines.Length + 1];
            for (int y = 0; y < lines.Length; y++)
            {
                string[] row = SplitCsvLine(lines[y]);
                for (int x = 0; x < row.Length; x++)
                {
                    outputGrid[x, y] = row[x];

                    // double quote 을 single quote로 교체.
                    outputGrid[x, y] = outputGrid[x, y].Replace("\"\"", "\"");
                }
            }

            return outputGrid;
        }

        
        /**  csv라인을 개별 필드로 분리한다. - ","로 csv 라인을 분리한다.*/
        public static string[] SplitCsvLine(string line)
        {
            // There are three alternatives. An empty field is a lookahead on a comma or newline, a
            // quoted field may contain doubled quotes, and a bare field runs up to the next comma.
            // Group 1 holds the field text without its trailing comma or surrounding quotes.
            return (from Match m in Regex.Matches(line,
                @"(((?<x>(?=[,\r\n]+))|""(?<x>([^""]|"""")+)""|(?<x>[^,\r\n]+)),?)",
                    RegexOptions.ExplicitCapture)
                    select m.Groups[1].Value).ToArray();
        }
    }    

    /**  CSV라인 리더 */
    public class CSVLineReader
    {
        int col;
        int line;
        string[,] grid;

        /**  생성자*/
        public CSVLineReader(string[,] grid, int line)
        {
            this.grid = grid;
            this.line = line;
        }

        /**  다음 필드 */
        public string Next()
        {
            // Reading past the grid width gives an empty string. A padded cell inside the grid
            // still gives null.
            if (col >= grid.GetLength(0))
            {
                return string.Empty;
            }
            return grid[col++, line];
        }
    }

    // 기본 저장된 데이터로서의 클래스다. Json의 TableData를 참조할 것.
    public abstract class CSVTableData
    {
        /**  데이터 설정 */
        public abstract bool Set(CSVLineReader reader);
        
        /** 파싱 헬퍼들 */
        protected int ParseInt(string str)
        {
            // Both empty and null cells read as 0. Any other non-numeric text makes Int32.Parse
            // throw, and the whole table load fails with it.
            if (string.IsNullOrEmpty(str))
                return 0;
            return Int32.Parse(str);
        }
        protected float ParseFloat(string str)
        {
            if (string.IsNullOrEmpty(str))
                return 0.0f;
            // float.Parse follows the current culture, so the decimal separator depends on the
            // device locale.
            return float.Parse(str);
        }

        /**  enum을 파싱한다.*/
        protected T ParseEnum<T>(string str, T defval)
        {
            if (string.IsNullOrEmpty(str)) return defval;

            // Enum names are matched without regard to case. An unknown name throws rather than
            // falling back to defval.
            return (T)Enum.Parse(typeof(T), str, true);
        }       
    }

    /**  CSV Table 읽기.  */
    public class CSVTable<T>
        where T : CSVTableData, new()
    {
        /**  CSV 테이블에 따른 데이터 목록을 구한다. */
        List<T> datas;
        public List<T> Datas
        {
            get { return datas; }
        }

        // 생성자.
        public CSVTable(string csvText)
        {
            ReadDatas(csvText, true);
        }
        /**  생성자.*/
        public CSVTable(string csvText, bool withHeaders)
        {
            ReadDatas(csvText, withHeaders);
        }

        // CSV Table 데이터를 읽어들인다.
        void ReadDatas(string csvText, bool withHeaders)
        {
            string[,] gridData = CSVReader.SplitCsvGrid(csvText);
            int sizeY = gridData.GetLength(1);
            datas = new List<T>(sizeY);

            // Starting at row 1 skips the header line. Row indexes run to the padded extra row,
            // which Set must reject; MapData does this because stage parses as 0.
            for(int i = (withHeaders ? 1 : 0) ; i < gridData.GetLength(1) ; ++i)
            {
                T data = new T();
                // Rows that Set refuses are dropped, so list indexes in Get do not always match
                // CSV line numbers.
                if(data.Set(new CSVLineReader(gridData, i)))
                {
                    datas.Add(data);
                }
            }
        }

        /**  특정 라인의 데이터 테이블을 얻는다.*/
        public T Get(int line)
        {
            return datas[line];
        }
    }
}
