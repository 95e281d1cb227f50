/*
 * Holds the program's dimension settings and reads and writes two Shift-JIS text formats: a
 * key=value settings file beside the executable, and cut-data files in a Data folder. GlobalRead
 * and GlobalWrite round-trip four integer arrays, a file name and the APPSIZE value, and any read
 * failure loads fixed defaults instead. FileRead fills a CutData from records whose first field
 * picks the record type, and FileWrite produces the same layout. That layout is a header line, a
 * type-1 record carrying a line count that the reader recomputes and checks, then type 2 and type
 * 3 records, then each type-4 record followed by its type-5 records. S2b, S2i and S2d turn fields
 * into values, and S2i and S2d fall back to 0 on bad input.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace CutGuide
{
    /// <summary>
    /// FileRead and FileWrite touch none of the settings fields; they work only on the CutData
    /// passed in, so one instance can load and save any number of cut-data files.
    /// </summary>
    public class Setting
    {
        private const double INCH = 0.25393;

        /// <summary>
        /// HEAD_TEXT plus VER_TEXT makes the 17-character first line of every cut-data file.
        /// FileRead compares the first 15 characters with HEAD_TEXT and parses the next two as an
        /// integer that must equal 1. "01" passes, while "02" gives 2 and "0x" parses to 0, and
        /// both are rejected.
        /// </summary>
        private const string HEAD_TEXT = "ITADORIDATA_VER";
        private const string VER_TEXT = "01";

        public Setting()
		{
        }

        #region プロパティ
        /// <summary>
        /// Stored under FILENAME in the global file. GlobalRead clears it only after the file has
        /// opened, so a missing file leaves the previous value in place.
        /// </summary>
        string fileName = "";
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
        /// <summary>
        /// Five entries, saved as PATTERNLIST0 to PATTERNLIST4. Both global methods loop over the
        /// current array length, so an array of another length given to the setter changes which
        /// keys are written and matched.
        /// </summary>
        int[] patternList = new int[5];
        public int[] PatternList
        {
            get { return patternList; }
            set { patternList = value; }
        }
        /// <summary>
        /// Six entries, saved as HOUSINGLIST0 to HOUSINGLIST5.
        /// </summary>
        int[] housingList = new int[6];
        /// <summary>
        /// ハウジング切出し寸法
        /// </summary>
        public int[] HousingList
        {
            get { return housingList; }
            set { housingList = value; }
        }
        /// <summary>
        /// Six entries, saved as GENBANLIST0 to GENBANLIST5.
        /// </summary>
        int[] genbanList = new int[6];
        /// <summary>
        /// 現場切出し寸法
        /// </summary>
        public int[] GenbanList
        {
            get { return genbanList; }
            set { genbanList = value; }
        }
        /// <summary>
        /// Seven entries, saved as BUZAILIST0 to BUZAILIST6.
        /// </summary>
        int[] buzaiList = new int[7];
        /// <summary>
        /// 部材切出し寸法
        /// </summary>
        public int[] BuzaiList
        {
            get { return buzaiList; }
            set { buzaiList = value; }
        }
        /// <summary>
        /// Saved under APPSIZE. It is reset to 1 before a read and in the fallback defaults.
        /// </summary>
        int appSize;
        public int AppSize
        {
            get { return appSize; }
            set { appSize = value; }
        }
        #endregion

        #region グローバル設定ファイル入出力
        /// <summary>
        /// ファイル入力
        /// </summary>
        /// <returns></returns>
        public bool GlobalRead()
        {
            // GlobalWrite builds the same path, so the two methods must keep the name in step or
            // settings written by one will not be found by the other.
            string filePath = Application.StartupPath + "\\" + "gloval.par";
            StreamReader streamReader = null;
            string str;
            string[] strs;
            int i;
            bool ret = true;

            // The file is opened inside the try, so a missing or unreadable file goes straight to
            // the catch. Any exception during parsing does the same, and the catch then overwrites
            // every list with its fixed defaults, including values already loaded from earlier
            // lines.
            try
            {
                // The file is read in Shift-JIS, the encoding GlobalWrite writes it in.
                streamReader = new StreamReader(filePath, Encoding.GetEncoding("shift-jis"));

                //項目初期化
                fileName = "";
                // Every list entry starts at 100 and appSize at 1, so a key absent from the file
                // keeps 100 rather than a value left over from an earlier load.
                for (i = 0; i < this.HousingList.Length; i++)
                    this.housingList[i] = 100;

                for (i = 0; i < this.GenbanList.Length; i++)
                    this.genbanList[i] = 100;

                for (i = 0; i < this.BuzaiList.Length; i++)
                    this.buzaiList[i] = 100;

                for (i = 0; i < this.PatternList.Length; i++)
                    this.patternList[i] = 100;
                this.appSize = 1;

                //読込み
                while(streamReader.Peek()!=-1)
                {
                    str = streamReader.ReadLine();
                    // Splitting on every '=' means "FILENAME=a=b" yields three parts and only "a"
                    // is kept.
                    strs = str.Split('=');
                    // After trimming, " HOUSINGLIST2 = 80 " gives key "HOUSINGLIST2" and value
                    // "80". A line whose key matches but has no '=' has only one part, so strs[1]
                    // throws, the read ends in the catch and the defaults replace everything.
                    if (strs.Length > 0)
                    {
                        //item=
                        for (i = 0; i < strs.Length; i++)
                            strs[i] = strs[i].Trim();


                        //ファイル名
                        if (strs[0].Trim() == "FILENAME")
                            this.fileName = strs[1];
                        //ハウジング設定値
                        for (i = 0; i < this.housingList.Length; i++)
                        {
                            string s;
                            // Keys must match exactly, so "housinglist0" or "HOUSINGLIST6" matches
                            // nothing and the line is ignored. If a key appears twice, the later
                            // line wins. break stops at the first matching index.
                            s = "HOUSINGLIST" + i.ToString();
                            if (strs[0].Trim() == s)
                            {
                                // S2i turns a non-numeric value into 0, so "HOUSINGLIST1=abc"
                                // stores 0, not the pre-filled 100.
                                this.housingList[i] = S2i(strs[1]);
                                break;
                            }
                        }
                        //現場設定値
                        for (i = 0; i < this.genbanList.Length; i++)
                        {
                            string s;
                            // Same index-suffixed matching as the housing keys, over GENBANLIST0
                            // to GENBANLIST5.
                            s = "GENBANLIST" + i.ToString();
                            if (strs[0].Trim() == s)
                            {
                                this.genbanList[i] = S2i(strs[1]);
                                break;
                            }
                        }
                        //部材設定値
                        for (i = 0; i < this.buzaiList.Length; i++)
                        {
                            string s;
                            // Same matching over BUZAILIST0 to BUZAILIST6, one key more than the
                            // housing and genban lists.
                            s = "BUZAILIST" + i.ToString();
                            if (strs[0].Trim() == s)
                            {
                                this.buzaiList[i] = S2i(strs[1]);
                                break;
                            }
                        }
                        //パターン設定値
                        for (i = 0; i < this.patternList.Length; i++)
                        {
                            string s;
                            // Same matching over PATTERNLIST0 to PATTERNLIST4.
                            s = "PATTERNLIST" + i.ToString();
                            if (strs[0].Trim() == s)
                            {
                                this.patternList[i] = S2i(strs[1]);
                                break;
                            }
                        }
                        //アプリケーションサイズ
                        string s1;
                        s1 = "APPSIZE";
                        // APPSIZE carries no index suffix and is compared directly. Each line is
                        // tested against every key family, but a line can match only one of them.
                        if (strs[0].Trim() == s1)
                        {
                            this.appSize = S2i(strs[1]);
                        }
                    }
                }
            }
            catch
            {
                //基本データセット
                ret = false;

                //ハウジング設定値
                this.housingList[0] = 120;
                // These fixed defaults replace all four lists whenever GlobalRead fails, whatever
                // the file held.
                this.housingList[1] = 120;
                this.housingList[2] = 200;
                this.housingList[3] = 200;
                this.housingList[4] = 150;
                this.housingList[5] = 0;

                //現場設定値
                this.genbanList[0] = 125;
                this.genbanList[1] = 200;
                this.genbanList[2] = 100;
                this.genbanList[3] = 250;
                this.genbanList[4] = 100;
                this.genbanList[5] = 100;

                //部材設定値
                this.buzaiList[0] = 100;
                this.buzaiList[1] = 200;
                this.buzaiList[2] = 100;
                this.buzaiList[3] = 250;
                this.buzaiList[4] = 100;
                this.buzaiList[5] = 100;
                this.buzaiList[6] = 100;

                //パターン設定値
                this.patternList[0] = 150;
                this.patternList[1] = 150;
                this.patternList[2] = 150;
                this.patternList[3] = 125;
                this.patternList[4] = 100;
                // fileName is not reset here. It keeps whatever it held when the exception hit:
                // the old value for a missing file, or "" or the file's FILENAME value if parsing
                // failed part-way.
                this.appSize = 1;

                

            }
            finally
            {
                // The reader is null when the constructor itself threw, so the null check is what
                // lets this finally run on every path.
                if(streamReader!=null)
                    streamReader.Close();
            }
            // true only when the whole file was read without an exception; false means the
            // defaults above are in effect.
            return ret;
        }
        /// <summary>
        /// ファイル出力
        /// </summary>
        /// <returns></returns>
        public bool GlobalWrite()
        {
            // Must match the path in GlobalRead.
            string filePath = Application.StartupPath + "\\" + "gloval.par";
            StreamWriter streamWriter = null;
            string str;
            bool ret = true;
            try
            {
                // Passing false overwrites any existing file instead of appending, so each save
                // replaces all settings. Shift-JIS matches the encoding GlobalRead decodes with.
                streamWriter = new StreamWriter(filePath,false,Encoding.GetEncoding("shift-jis"));

                //ファイル名
                str = "FILENAME" + "=" + fileName;
                streamWriter.WriteLine(str);

                //ハウジング設定値
                for (int i = 0; i < this.HousingList.Length; i++)
                {
                    // The loop index becomes the key suffix, e.g. "HOUSINGLIST3=200".
                    str = "HOUSINGLIST" + i.ToString() + "=" + this.housingList[i].ToString(); 
                    streamWriter.WriteLine(str);
                }
                //現場設定値
                for (int i = 0; i < this.GenbanList.Length; i++)
                {
                    str = "GENBANLIST" + i.ToString() + "=" + this.genbanList[i].ToString();
                    streamWriter.WriteLine(str);
                }
                //部材設定値
                for (int i = 0; i < this.BuzaiList.Length; i++)
                {
                    str = "BUZAILIST" + i.ToString() + "=" + this.buzaiList[i].ToString();
                    streamWriter.WriteLine(str);
                }
                //パターン設定値
                for (int i = 0; i < this.PatternList.Length; i++)
                {
                    str = "PATTERNLIST" + i.ToString() + "=" + this.patternList[i].ToString();
                    streamWriter.WriteLine(str);
                }
                //アプリケーションサイズ
                str = "APPSIZE" + "=" + this.appSize.ToString();
                streamWriter.WriteLine(str);
            }
            catch
            {
                // Any exception, such as an unwritable folder, is reported only through the false
                // return.
                ret = false;
            }
            finally
            {
                // Closing flushes the writer's buffered text to disk. It runs even after an
                // exception, so whatever was written before the failure is kept.
                if(streamWriter!=null)
                    streamWriter.Close();
            }
            return ret;
        }

        #endregion

        #region 切出しデータファイル入出力
        /// <summary>
        /// 切出しファイル入力
        /// </summary>
        /// <returns></returns>
        public string FigureStrDouble(double val)
        {
            // "F" plus the length gives the format "F2": 3.14159 becomes "3.14" and 2.5 becomes
            // "2.50". The decimal separator follows the current culture.
            int len = 2;
            string str = val.ToString("F" + len.ToString());
            return str;
        }
        /// <summary>
        /// 切出しファイル入力
        /// </summary>
        /// <returns></returns>
        public bool FileRead(string file, ref CutData cd)
        {
            StreamReader streamReader = null;
            string[] strs;
            int i, j;
            string str,str2;

            // One scratch object per record type is cleared and refilled for every record. Only
            // its Clone() result is added to cd's lists.
            Genban genban = new Genban();
            Buzai buzai = new Buzai();
            Haichi haichi = new Haichi();
            HaichiDetail haichiDetail = new HaichiDetail();

            bool ret = true;
            // Set once any type-5 record is stored. The finally block forces a false result
            // without one, so a file holding only types 1 to 4 is rejected.
            bool mFlg = false;
            int val;
            // lineCnt is the count declared in the type-1 record. maxCnt is recomputed from what
            // was actually loaded, and the two must agree.
            int lineCnt = 0;
            int maxCnt = 0;


            // Chooses between splitting each line on commas (false) and the fixed-width branch
            // that reads 4-character binary numbers (true).
            bool txtFile = false;

            // cd is cleared before anything else, so after a failure the caller sees whatever was
            // loaded up to that point, not the previous contents.
            try
            {
                //項目初期化
                cd.Clear();

                // An empty name opens nothing, leaves mFlg false and so returns false.
                if (file != "")
                {
                    // Files are read from the Data folder under the executable's folder. A missing
                    // file throws here and ends in the catch.
                    streamReader = new StreamReader(Application.StartupPath + "\\" + "Data" + "\\" + file, Encoding.GetEncoding("shift-jis"));

                    // An empty file skips the header check with ret still true. The read loop then
                    // finds nothing, and mFlg turns the result false.
                    if (streamReader.Peek() != -1)
                    {
                        str = streamReader.ReadLine();
                        str = str.Trim();
                        // The trimmed first line needs at least 17 characters; anything after the
                        // 17th is ignored. "ITADORIDATA_VER01" passes, and a shorter line fails
                        // outright.
                        if (str.Length >= 17)
                        {
                            if (str.Substring(0, 15) != HEAD_TEXT)
                                ret = false;

                            val = S2i(str.Substring(15, 2));
                            if (val != 1)
                                ret = false;
                        }
                        else
                            ret = false;
                    }


                    // Records are read only after a valid header; otherwise the method goes
                    // straight to cleanup with false.
                    if (ret)
                    {
                        //読込み
                        while (streamReader.Peek() != -1)
                        {
                            // Line-based reading: each record is one text line split on commas.
                            if (!txtFile)
                            {
                                str = streamReader.ReadLine();

                                // Blank lines are skipped. This also keeps Substring(0, 1) from
                                // throwing on an empty string.
                                if (str == "")
                                    continue;

                                // Fields are split on every comma, with no quoting, so a name or
                                // comment containing a comma shifts all later fields.
                                strs = str.Split(',');
                                // Only the first character picks the record type. A line starting
                                // with any other character falls to default, is ignored, and is
                                // not counted toward the line total.
                                str2 = str.Substring(0, 1);
                                switch (str2)
                                {
                                    //設定項目
                                    case "1":
                                        // After the type come the declared line count, Noki,
                                        // Count, Zan, Comment and Haba.
                                        if (strs.Length >= 6)
                                        {
                                            // Housing holds the full file name for now. It is
                                            // shortened to the part before the last dot only if
                                            // the line count checks out.
                                            cd.FileName = file;
                                            cd.Housing = file;
                                            lineCnt = S2i(strs[1]);
                                            cd.Noki = strs[2];
                                            cd.Count = S2i(strs[3]);
                                            cd.Zan = S2i(strs[4]);
                                            cd.Comment = strs[5];
                                            cd.Haba = S2d(strs[6]);
                                        }
                                        else
                                        {
                                            // A short record sets ret false. break leaves the
                                            // switch, and the check after the switch then leaves
                                            // the loop.
                                            ret = false;
                                            break;
                                        }
                                        break;
                                    // Type 2 fields after the type: name, type, three sizes,
                                    // count, Zan, four trim values and a note, e.g.
                                    // "2,N,T,10,20,30,4,0,1,1,1,1,x". Fields beyond the thirteenth
                                    // are ignored.
                                    case "2":
                                        //切出し資材
                                        if (strs.Length >= 13)
                                        {
                                            genban.Clear();

                                            genban.Name = strs[1];
                                            genban.Type = strs[2];
                                            genban.Size[0] = S2d(strs[3]);
                                            genban.Size[1] = S2d(strs[4]);
                                            genban.Size[2] = S2d(strs[5]);
                                            genban.Count = S2i(strs[6]);
                                            genban.Zan = S2i(strs[7]);
                                            genban.Trim[0] = S2d(strs[8]);
                                            genban.Trim[1] = S2d(strs[9]);
                                            genban.Trim[2] = S2d(strs[10]);
                                            genban.Trim[3] = S2d(strs[11]);
                                            genban.Ect = strs[12];

                                            cd.Genban.Add(genban.Clone());
                                        }
                                        else
                                        {
                                            ret = false;
                                            break;
                                        }
                                        break;
                                    // Type 3 fields after the type: name, type, three sizes,
                                    // count, Zan, the Itame flag, the SecondBuzai flag and a note.
                                    // In S2b only the exact text "false" gives false.
                                    case "3":
                                        //補強資材
                                        if (strs.Length >= 11)
                                        {
                                            buzai.Clear();

                                            buzai.Name = strs[1];
                                            buzai.Type = strs[2];
                                            buzai.Size[0] = S2d(strs[3]);
                                            buzai.Size[1] = S2d(strs[4]);
                                            buzai.Size[2] = S2d(strs[5]);
                                            buzai.Count = S2i(strs[6]);
                                            buzai.Zan = S2i(strs[7]);
                                            buzai.Itame = S2b(strs[8]);
                                            buzai.SecondBuzai = S2b(strs[9]);
                                            buzai.Ect = strs[10];


                                            cd.Buzai.Add(buzai.Clone());
                                        }
                                        else
                                        {
                                            ret = false;
                                            break;
                                        }
                                        break;
                                    // Type 4 starts a new header that the following type-5 records
                                    // attach to.
                                    case "4":
                                        //配置ヘッダー
                                        if (strs.Length >= 4)
                                        {
                                            haichi.Clear();

                                            haichi.WorkNo = S2i(strs[1]);
                                            haichi.Count = S2i(strs[2]);
                                            haichi.Zan = S2i(strs[3]);
                                            // PatNo is the number of headers loaded before this
                                            // one, so the first header gets 0 and the second gets
                                            // 1.
                                            haichi.PatNo = cd.Haichi.Count;

                                            cd.Haichi.Add(haichi.Clone());
                                        }
                                        else
                                        {
                                            ret = false;
                                            break;
                                        }
                                        break;
                                    // Type 5 fields after the type: No, DispNo, the two XY sizes,
                                    // Count[0], Count[1] and Turn.
                                    case "5":
                                        //配置詳細
                                        if (strs.Length >= 8)
                                        {
                                            haichiDetail.Clear();

                                            haichiDetail.No = S2i(strs[1]);
                                            haichiDetail.DispNo = S2i(strs[2]);
                                            haichiDetail.XY[0] = S2d(strs[3]);
                                            haichiDetail.XY[1] = S2d(strs[4]);
                                            haichiDetail.Count[0] = S2i(strs[5]);
                                            haichiDetail.Count[1] = S2i(strs[6]);
                                            haichiDetail.Turn = S2b(strs[7]);

                                            // Builds Count[1] rows of Count[0] booleans in both
                                            // Sele and Sele2. For example, Count {3, 2} gives two
                                            // arrays of three false values each. A negative
                                            // Count[0] makes new bool[] throw, and the catch
                                            // returns false.
                                            for (i = 0; i < haichiDetail.Count[1]; i++)
                                            {
                                                haichiDetail.Sele.Add(new bool[haichiDetail.Count[0]]);
                                                haichiDetail.Sele2.Add(new bool[haichiDetail.Count[0]]);
                                                for (j = 0; j < haichiDetail.Count[0]; j++)
                                                {
                                                    ((bool[])haichiDetail.Sele[i])[j] = false;
                                                    ((bool[])haichiDetail.Sele2[i])[j] = false;
                                                }
                                            }
                                            ((Haichi)cd.Haichi[cd.Haichi.Count - 1]).HaichiList.Add(haichiDetail.Clone());
                                            // The detail was attached to the most recently loaded
                                            // header, so type-5 records must follow their type-4
                                            // record. A detail before any header indexes -1,
                                            // throws and ends in the catch.
                                            mFlg = true;
                                        }
                                        else
                                        {
                                            // No break is needed inside this branch, because the
                                            // break after it leaves the switch and the check below
                                            // ends the loop.
                                            ret = false;
                                        }
                                        break;
                                    // Unknown type characters are skipped silently.
                                    default:
                                        break;
                                }
                                // Reading stops at the first malformed record. The line-count
                                // check below still runs, but it can only keep ret false or set it
                                // false.
                                if (!ret)
                                    break;

                            }
                            else
                            {

                                // Fixed-width reading: the record type and every numeric field are
                                // 4 characters turned into an int by getNum, and each is followed
                                // by one separator character.
                                char[] c = new char[4];
                                streamReader.ReadBlock(c, 0, 4);

                                i = getNum(c);

                                // Only types 1 to 5 are accepted; anything else sets false and
                                // ends the loop.
                                if (i >= 1 && i <= 5)
                                {
                                    // Skips the separator after the type field.
                                    streamReader.Read();

                                    if (i == 1)
                                    {
                                        cd.FileName = file;
                                        cd.Housing = file;
                                        // Type-1 field order here: Noki as text, Count and Zan as
                                        // 4-character numbers, then Comment and Haba as text.
                                        for (j = 0; j < 5; j++)
                                        {
                                            str = "";
                                            if (j == 1 || j == 2)
                                            {
                                                // A numeric field is read as 4 characters, and then
                                                // one more Read() consumes its separator.
                                                streamReader.ReadBlock(c, 0, 4);
                                                int val2 = getNum(c);
                                                streamReader.Read();

                                                if (j == 1)
                                                {
                                                    //切出し本数
                                                    cd.Count = val2;
                                                }
                                                else
                                                {
                                                    //残本数
                                                    cd.Zan = val2;
                                                }
                                            }
                                            else
                                            {
                                                str = "";
                                                // A text field runs to the next ',' or '\n' or to
                                                // the end of the stream, and '\r' is dropped. So
                                                // "abc\r\n" yields "abc", and lines ending in CR-LF
                                                // close their last field cleanly.
                                                while (streamReader.Peek() != -1)
                                                {
                                                    int ch = streamReader.Read();
                                                    if (ch != ',' && ch != '\r' && ch != '\n')
                                                    {
                                                        str = str + (char)ch;
                                                    }
                                                    if (ch == ',' || ch == '\n')
                                                        break;

                                                }

                                                if (j == 0)
                                                {
                                                    //納期
                                                    cd.Noki = str;
                                                }
                                                else if (j == 3)
                                                {
                                                    //コメント
                                                    cd.Comment = str;
                                                }
                                                else if (j == 4)
                                                {
                                                    //ハウジング幅
                                                    cd.Haba = S2d(str);
                                                }
                                            }
                                        }
                                    }
                                    else if (i == 2)
                                    {
                                        //切出し資材
                                        genban.Clear();
                                        // Type 2 has twelve fields in the same order as the comma
                                        // form. Only count (j 5) and Zan (j 6) are fixed-width
                                        // numbers; the rest are text.
                                        for (j = 0; j < 12; j++)
                                        {
                                            str = "";
                                            if (j == 5 || j == 6)
                                            {
                                                streamReader.ReadBlock(c, 0, 4);
                                                int val2 = getNum(c);
                                                streamReader.Read();

                                                if (j == 5)
                                                {
                                                    //切出し本数
                                                    genban.Count = val2;
                                                }
                                                else
                                                {
                                                    //残本数
                                                    genban.Zan = val2;
                                                }
                                            }
                                            else
                                            {
                                                str = "";
                                                while (streamReader.Peek() != -1)
                                                {
                                                    int ch = streamReader.Read();
                                                    if (ch != ',' && ch != '\r' && ch != '\n')
                                                    {
                                                        str = str + (char)ch;
                                                    }
                                                    if (ch == ',' || ch == '\n')
                                                        break;

                                                }

                                                if (j == 0)
                                                {
                                                    //品名
                                                    genban.Name = str;
                                                }
                                                else if (j == 1)
                                                {
                                                    //形状
                                                    genban.Type = str;
                                                }
                                                else if (j == 2)
                                                {
                                                    //寸法１
                                                    genban.Size[0] = S2d(str);
                                                }
                                                else if (j == 3)
                                                {
                                                    //寸法２
                                                    genban.Size[1] = S2d(str);
                                                }
                                                else if (j == 4)
                                                {
                                                    //寸法３
                                                    genban.Size[2] = S2d(str);
                                                }
                                                else if (j == 7)
                                                {
                                                    //トリム値
                                                    genban.Trim[0] = S2d(str);
                                                }
                                                else if (j == 8)
                                                {
                                                    //トリム値
                                                    genban.Trim[1] = S2d(str);
                                                }
                                                else if (j == 9)
                                                {
                                                    //トリム値
                                                    genban.Trim[2] = S2d(str);
                                                }
                                                else if (j == 10)
                                                {
                                                    //トリム値
                                                    genban.Trim[3] = S2d(str);
                                                }
                                                else if (j == 11)
                                                {
                                                    //コメント
                                                    genban.Ect = str;
                                                }
                                            }
                                        }
                                        cd.Genban.Add(genban.Clone());
                                    }
                                    else if (i == 3)
                                    {
                                        //補強資材
                                        buzai.Clear();
                                        // Type 3 has ten fields in the same order as the comma
                                        // form. Count and Zan (j 5 and 6) are fixed-width numbers,
                                        // and the two flags go through S2b.
                                        for (j = 0; j < 10; j++)
                                        {
                                            str = "";
                                            if (j == 5 || j == 6)
                                            {
                                                streamReader.ReadBlock(c, 0, 4);
                                                int val2 = getNum(c);
                                                streamReader.Read();

                                                if (j == 5)
                                                {
                                                    //切出し本数
                                                    buzai.Count = val2;
                                                }
                                                else
                                                {
                                                    //残本数
                                                    buzai.Zan = val2;
                                                }
                                            }
                                            else
                                            {
                                                str = "";
                                                while (streamReader.Peek() != -1)
                                                {
                                                    int ch = streamReader.Read();
                                                    if (ch != ',' && ch != '\r' && ch != '\n')
                                                    {
                                                        str = str + (char)ch;
                                                    }
                                                    if (ch == ',' || ch == '\n')
                                                        break;

                                                }

                                                if (j == 0)
                                                {
                                                    //品名
                                                    buzai.Name = str;
                                                }
                                                else if (j == 1)
                                                {
                                                    //形状
                                                    buzai.Type = str;
                                                }
                                                else if (j == 2)
                                                {
                                                    //寸法１
                                                    buzai.Size[0] = S2d(str);
                                                }
                                                else if (j == 3)
                                                {
                                                    //寸法２
                                                    buzai.Size[1] = S2d(str);
                                                }
                                                else if (j == 4)
                                                {
                                                    //寸法３
                                                    buzai.Size[2] = S2d(str);
                                                }
                                                else if (j == 7)
                                                {
                                                    //まで
                                                    buzai.Itame = S2b(str);
                                                }
                                                else if (j == 8)
                                                {
                                                    //追い付き補強
                                                    buzai.SecondBuzai = S2b(str);
                                                }
                                                else if (j == 9)
                                                {
                                                    //コメント
                                                    buzai.Ect = str;
                                                }
                                            }
                                        }
                                        cd.Buzai.Add(buzai.Clone());
                                    }
                                    else if (i == 4)
                                    {
                                        //配置ヘッダー
                                        haichi.Clear();

                                        // Type 4 is three fixed-width numbers. A separator is
                                        // skipped after the first two only; the two Read() calls
                                        // after the loop then consume the two characters that
                                        // follow the third number.
                                        for (j = 0; j < 3; j++)
                                        {
                                            streamReader.ReadBlock(c, 0, 4);
                                            int val2 = getNum(c);

                                            if (j != 2)
                                                streamReader.Read();

                                            if (j == 0)
                                            {
                                                haichi.WorkNo = val2;
                                            }
                                            else if (j == 1)
                                            {
                                                haichi.Count = val2;
                                            }
                                            else if (j == 2)
                                            {
                                                haichi.Zan = val2;
                                            }

                                        }
                                        streamReader.Read();
                                        streamReader.Read();
                                        // PatNo is set as in the comma branch: the header's
                                        // zero-based position.
                                        haichi.PatNo = cd.Haichi.Count;
                                        cd.Haichi.Add(haichi.Clone());
                                    }
                                    else if (i == 5)
                                    {
                                        //配置詳細
                                        haichiDetail.Clear();
                                        // Type 5: No, DispNo, Count[0] and Count[1] (j 0, 1, 4, 5)
                                        // are fixed-width numbers; the two XY sizes and Turn are
                                        // text.
                                        for (j = 0; j < 7; j++)
                                        {
                                            str = "";

                                            if (j == 0 || j == 1 || j == 4 || j == 5)
                                            {
                                                streamReader.ReadBlock(c, 0, 4);
                                                int val2 = getNum(c);
                                                streamReader.Read();

                                                if (j == 0)
                                                {
                                                    //配置番号
                                                    haichiDetail.No = val2;
                                                }
                                                else if (j == 1)
                                                {
                                                    //配置番号表示
                                                    haichiDetail.DispNo = val2;
                                                }
                                                else if (j == 4)
                                                {
                                                    //横個数
                                                    haichiDetail.Count[0] = val2;
                                                }
                                                else if (j == 5)
                                                {
                                                    //縦個数
                                                    haichiDetail.Count[1] = val2;
                                                }
                                            }
                                            else
                                            {
                                                str = "";
                                                while (streamReader.Peek() != -1)
                                                {
                                                    int ch = streamReader.Read();
                                                    if (ch != ',' && ch != '\r' && ch != '\n')
                                                    {
                                                        str = str + (char)ch;
                                                    }
                                                    if (ch == ',' || ch == '\n')
                                                        break;

                                                }

                                                if (j == 2)
                                                {
                                                    //横寸法
                                                    haichiDetail.XY[0] = S2d(str);
                                                }
                                                else if (j == 3)
                                                {
                                                    //縦寸法
                                                    haichiDetail.XY[1] = S2d(str);
                                                }
                                                else if (j == 6)
                                                {
                                                    //回転
                                                    haichiDetail.Turn = S2b(str);
                                                }
                                            }
                                        }

                                        //初期化
                                        for (j = 0; j < haichiDetail.Count[1]; j++)
                                        {
                                            // Same all-false grid of Count[1] rows by Count[0]
                                            // columns as in the comma branch.
                                            haichiDetail.Sele.Add(new bool[haichiDetail.Count[0]]);
                                            haichiDetail.Sele2.Add(new bool[haichiDetail.Count[0]]);
                                            for (int k = 0; k < haichiDetail.Count[0]; k++)
                                            {
                                                ((bool[])haichiDetail.Sele[j])[k] = false;
                                                ((bool[])haichiDetail.Sele2[j])[k] = false;
                                            }
                                        }

                                        ((Haichi)cd.Haichi[cd.Haichi.Count - 1]).HaichiList.Add(haichiDetail.Clone());
                                        mFlg = true;
                                    }
                                }
                                else
                                {
                                    // An unknown record type sets false and ends reading.
                                    ret = false;
                                    break;
                                }
                            }
                        }

                        // The expected count is 2 + genban + buzai + 2 × headers + all details,
                        // the same formula FileWrite uses. For example, 1 genban, 2 buzai and 2
                        // headers holding 3 and 1 details give 2 + 1 + 2 + 4 + 4 = 13, and the
                        // type-1 record must say 13.
                        maxCnt = cd.Genban.Count + cd.Buzai.Count + cd.Haichi.Count * 2 + 2;
                        for (i = 0; i < cd.Haichi.Count; i++)
                        {
                            maxCnt += ((Haichi)cd.Haichi[i]).HaichiList.Count;
                        }

                        // The check counts loaded records only, so blank or unknown lines in the
                        // file do not affect it.
                        if (lineCnt != maxCnt)
                        {
                            ret = false;
                        }
                        else
                        {
                            //物件名称
                            i = file.LastIndexOf(".");
                            // Housing becomes the name before the last dot, so "a.b.csv" gives
                            // "a.b". A name without a dot keeps the full name set by the type-1
                            // record.
                            if (i != -1)
                            {
                                cd.Housing = file.Substring(0, i);
                            }
                        }
                    }
                }


            }
            catch
            {
                // Any exception, such as a missing file, a bad index or a negative grid size,
                // gives false. cd keeps the records loaded before the failure.
                ret = false;
            }
            finally
            {
                if (streamReader != null)
                    streamReader.Close();

                // This check runs even after an otherwise successful read, so a file with no
                // detail records always returns false.
                if (!mFlg)
                    ret = false;
            }
            return ret;
        }
        /// <summary>
        /// ファイル出力
        /// </summary>
        /// <returns></returns>
        public bool FileWrite(CutData cd)
        {
            bool ret = true;
            StreamWriter streamWriter = null;
            string str;
            int i,j;

            Genban genban;
            Buzai buzai;
            Haichi haichi;
            HaichiDetail haichiDetail;

            // Starts at 2, and the counts added below complete the same formula FileRead checks.
            // The two methods must change together, or every saved file will fail to load.
            int lineCnt = 2;
            try
            {
                // Overwrites Data\cd.FileName under the executable's folder. If the Data folder
                // does not exist, the constructor throws and the method returns false.
                streamWriter = new StreamWriter(Application.StartupPath + "\\" + "Data" + "\\" + cd.FileName, false, Encoding.GetEncoding("shift-jis"));

                //行数
                lineCnt += cd.Genban.Count;
                lineCnt += cd.Buzai.Count;
                lineCnt += cd.Haichi.Count * 2;
                for (i = 0; i < cd.Haichi.Count; i++)
                {
                    lineCnt += ((Haichi)cd.Haichi[i]).HaichiList.Count;
                }

                //ヘッダー行
                str = HEAD_TEXT + VER_TEXT;
                // HEAD_TEXT followed by VER_TEXT, the 17 characters FileRead checks first.
                streamWriter.WriteLine(str);
                //設定項目
                str = getString(1) + ",";     //ブロックNo
                str += lineCnt.ToString() + ",";    //行数
                str += cd.Noki + ",";          //納期
                str += getString(cd.Count) + ",";     //切出し本数
                str += getString(cd.Zan) + ",";       //残本数
                str += cd.Comment + ",";        //コメント
                // Doubles are written with the current culture's ToString, and S2d parses them
                // back with the same culture.
                str += cd.Haba.ToString();  //ハウジング幅
                streamWriter.WriteLine(str);

                //切出し資材
                for (i = 0; i < cd.Genban.Count; i++)
                {
                    // Field order matches case "2" in FileRead: name, type, sizes, count, Zan,
                    // four trims, note.
                    genban = (Genban)cd.Genban[i];
                    str = getString(2) + ",";//ブロックNo
                    str += genban.Name + ",";//品名
                    str += genban.Type + ",";//形状
                    str += genban.Size[0].ToString() + ",";//寸法１
                    str += genban.Size[1].ToString() + ",";//寸法２
                    str += genban.Size[2].ToString() + ",";//寸法３
                    str += getString(genban.Count) + ",";//切出し本数
                    str += getString(genban.Zan) + ",";//残本数
                    str += genban.Trim[0].ToString() + ",";//トリム１
                    str += genban.Trim[1].ToString() + ",";//トリム２
                    str += genban.Trim[2].ToString() + ",";//トリム３
                    str += genban.Trim[3].ToString() + ",";//トリム４
                    str += genban.Ect;//コメント
                    streamWriter.WriteLine(str);
                }
                //補強資材
                for (i = 0; i < cd.Buzai.Count; i++)
                {
                    // Field order matches case "3" in FileRead.
                    buzai = (Buzai)cd.Buzai[i];
                    str = getString(3) + ",";//ブロックNo
                    str += buzai.Name + ",";//品名
                    str += buzai.Type + ",";//形状
                    str += buzai.Size[0].ToString() + ",";//寸法１
                    str += buzai.Size[1].ToString() + ",";//寸法２
                    str += buzai.Size[2].ToString() + ",";//寸法３
                    str += getString(buzai.Count) + ",";//切出し本数
                    str += getString(buzai.Zan) + ",";//残本数
                    // Flags are written as lowercase "true" or "false"; S2b reads "false" back as
                    // false and anything else as true.
                    str += (buzai.Itame ? "true" : "false") + ",";//「まで」チェック
                    str += (buzai.SecondBuzai ? "true" : "false") + ",";//追い付き補強チェック
                    str += buzai.Ect;//コメント
                    streamWriter.WriteLine(str);
                }
                //配置
                for (i = 0; i < cd.Haichi.Count; i++)
                {
                    // Each header is followed directly by its details, which is the order FileRead
                    // needs to attach them to the right header.
                    haichi = (Haichi)cd.Haichi[i];
                    str = getString(4) + ",";//ブロックNo
                    str += getString(haichi.WorkNo) + ",";//切出し配置番号
                    str += getString(haichi.Count) + ",";//切出し配置本数
                    str += getString(haichi.Zan);//切出し配置残本数
                    streamWriter.WriteLine(str);

                    for (j = 0; j < haichi.HaichiList.Count; j++)
                    {
                        haichiDetail = (HaichiDetail)haichi.HaichiList[j];
                        str = getString(5) + ",";//ブロックNo
                        str += getString(haichiDetail.No) + ",";//配置番号
                        str += getString(haichiDetail.DispNo) + ",";//配置番号表示
                        str += haichiDetail.XY[0].ToString() + ",";//横寸法
                        str += haichiDetail.XY[1].ToString() + ",";//縦寸法
                        str += getString(haichiDetail.Count[0]) + ",";//横個数
                        str += getString(haichiDetail.Count[1]) + ",";//縦個数
                        str += haichiDetail.Turn ? "true" : "false" ;//回転
                        streamWriter.WriteLine(str);
                    }
                }
            }
            catch
            {
                // Any exception gives false, and the file may then hold only the lines written
                // before it.
                ret = false;
            }
            finally
            {
                // Close flushes the buffered lines, so it must run for the file to hold its
                // content.
                if(streamWriter!=null)
                    streamWriter.Close();
            }
            return ret;
        }
        #endregion

        #region 変換
        /// <summary>
        /// Only the exact lowercase text "false" gives false. "False", "", null and "0" all give
        /// true.
        /// </summary>
        public bool S2b(string data)
        {
            bool val = false;

            try
            {
                if (data == "false")
                {
                    val = false;
                }
                else
                {
                    val = true;
                }
            }
            catch
            {
                val = false;
            }
            return val;
        }

        /// <summary>
        /// "42" gives 42, and " 7" gives 7 because surrounding whitespace is allowed. "", null,
        /// "4.5" and "99999999999" (too large for int) all give 0, so a bad field cannot be told
        /// apart from a real 0.
        /// </summary>
        public int S2i(string data)
        {
            int val = 0;

            try
            {
                val = int.Parse(data);
            }
            catch
            {
                val = 0;
            }
            return val;
        }
        /// <summary>
        /// Parses with the current culture; "1.5" gives 1.5 where '.' is the decimal separator. Any
        /// failure gives 0.
        /// </summary>
        public double S2d(string data)
        {
            double val = 0;

            try
            {
                val = double.Parse(data);
            }
            catch
            {
                val = 0;
            }
            return val;
        }
        /// <summary>
        /// Writes plain decimal text, which is what the comma-text branch of FileRead parses back.
        /// </summary>
        private string getString(int d)
        {
            // For example, 12 becomes "12" and -3 becomes "-3".
            return d.ToString();
        }
        /// <summary>
        /// Each char is cut to its low 8 bits, and the four bytes are combined by BitConverter in
        /// the machine's byte order. On a little-endian machine the chars 0x05, 0, 0, 0 give 5. The
        /// array must hold at least 4 elements.
        /// </summary>
        private int getNum(char[] d)
        {
            byte[] b = new byte[d.Length];
            for (int i = 0; i < d.Length; i++)
            {
                b[i] = (byte)d[i];
            }
            return BitConverter.ToInt32(b, 0);
        }
        #endregion

    }
}
