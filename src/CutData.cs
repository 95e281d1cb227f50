/*
 * Holds the data for a cutting job in memory. A CutData record owns three ArrayLists of Genban,
 * Buzai and Haichi objects, and each Haichi owns a list of HaichiDetail objects. Every class
 * follows the same pattern: its constructor calls Clear to set defaults, and Clone builds a new
 * instance and copies each field. Clone also clones nested objects, so the copy's lists and arrays
 * are separate from the source. AllCutEnd reads the Zan counters of the Haichi entries to report
 * whether every one has reached zero.
 */
using System;


namespace CutGuide
{
    /// <summary>
    /// 仕掛り情報保持用データ
    /// </summary>
    public class CutData
    {
        public string FileName;
        public string Housing;
        public string Noki;
        public int Count;
        public int Zan;
        public string Comment;
        public double Haba;
        /// <summary>
        /// Untyped list: Clone casts each element to Genban, so an element of any other type makes
        /// Clone throw InvalidCastException. Buzai and Haichi below are cast the same way to their
        /// own types.
        /// </summary>
        public System.Collections.ArrayList Genban = new System.Collections.ArrayList();
        public System.Collections.ArrayList Buzai = new System.Collections.ArrayList();
        public System.Collections.ArrayList Haichi = new System.Collections.ArrayList();

        public CutData()
        {
            Clear();
        }

        /// <summary>
        /// Scalar fields are copied directly, and each list element is cloned through its own
        /// Clone. Editing the copy's Genban, Buzai or Haichi entries therefore leaves this instance
        /// unchanged. The copy starts with the empty lists made by its constructor's Clear, then
        /// receives one clone per source element in the same order.
        /// </summary>
        public CutData Clone()
        {
            CutData cp = new CutData();
            cp.FileName = this.FileName;
            cp.Housing = this.Housing;
            cp.Noki = this.Noki;
            cp.Count = this.Count;
            cp.Zan = this.Zan;
            cp.Comment = this.Comment;
            cp.Haba = this.Haba;
            for (int i = 0; i < Genban.Count; i++)
            {
                cp.Genban.Add(((Genban)Genban[i]).Clone());
            }
            for (int i = 0; i < Buzai.Count; i++)
            {
                cp.Buzai.Add(((Buzai)Buzai[i]).Clone());
            }
            for (int i = 0; i < Haichi.Count; i++)
            {
                cp.Haichi.Add(((Haichi)Haichi[i]).Clone());
            }

            return cp;
        }

        public void Clear()
        {
            FileName = "";
            Housing = "";
            Noki = "";
            Count = 0;
            Zan = 0;
            Comment = "";
            Haba = 0;
            // Assigns new lists instead of emptying the existing ones, so a reference to an old
            // list taken before Clear keeps its contents.
            Genban = new System.Collections.ArrayList();
            Buzai = new System.Collections.ArrayList();
            Haichi = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Returns true only when there is at least one Haichi entry and every entry's Zan is 0.
        /// Example: Zan values {0, 0} give true, {0, 3} stop at the second entry and give false,
        /// and an empty list gives false.
        /// </summary>
        public bool AllCutEnd()
        {
            bool ret = true;
            if (Haichi.Count > 0)
            {
                for (int i = 0; i < Haichi.Count; i++)
                {
                    if (((Haichi)Haichi[i]).Zan != 0)
                    {
                        ret = false;
                        break;
                    }
                }
            }
            else
            {
                // An empty Haichi list counts as not finished rather than as trivially finished.
                ret = false;
            }
            return ret;
        }
    }

    /// <summary>
    /// 原板情報
    /// </summary>
    public class Genban
    {
        public string Name;
        public string Type;
        public string Ect;
        public int Count;
        public int Zan;
        /// <summary>
        /// The arrays have fixed lengths of 3 for Size and 4 for Trim. Clone and Clear walk each
        /// array by its Length, so a changed length here is picked up by both.
        /// </summary>
        public double[] Size = new double[3];
        public double[] Trim = new double[4];

        public Genban()
        {
            Clear();
        }

        public Genban Clone()
        {
            Genban cp = new Genban();
            cp.Name = this.Name;
            cp.Type = this.Type;
            cp.Ect = this.Ect;
            cp.Count = this.Count;
            cp.Zan = this.Zan;
            // Copies element by element into the clone's own arrays, so the two instances never
            // share Size or Trim.
            for (int i = 0; i < Size.Length; i++)
            {
                cp.Size[i] = Size[i];
            }
            for (int i = 0; i < Trim.Length; i++)
            {
                cp.Trim[i] = Trim[i];
            }

            return cp;
        }

        public void Clear()
        {
            Name = "";
            Type = "";
            Ect = "";
            Count = 0;
            Zan = 0;

            // Zeroes the existing arrays in place and keeps their lengths.
            for (int i = 0; i < Size.Length; i++)
            {
                Size[i] = 0;
            }
            for (int i = 0; i < Trim.Length; i++)
            {
                Trim[i] = 0;
            }
        }
    }

    /// <summary>
    /// 部材情報
    /// </summary>
    public class Buzai
    {
        public string Name;
        public string Type;
        public string Ect;
        public int Count;
        public int Zan;
        public bool Itame;
        public bool SecondBuzai;
        public double[] Size = new double[3];

        public Buzai()
        {
            Clear();
        }

        public Buzai Clone()
        {
            Buzai cp = new Buzai();
            cp.Name = this.Name;
            cp.Type = this.Type;
            cp.Ect = this.Ect;
            cp.Count = this.Count;
            cp.Zan = this.Zan;
            cp.Itame = this.Itame;
            cp.SecondBuzai = this.SecondBuzai;
            for (int i = 0; i < Size.Length; i++)
            {
                cp.Size[i] = Size[i];
            }
            return cp;
        }

        public void Clear()
        {
            Name = "";
            Type = "";
            Ect = "";
            Count = 0;
            Zan = 0;
            Itame = false;
            SecondBuzai = false;

            for (int i = 0; i < Size.Length; i++)
            {
                Size[i] = 0;
            }
        }
    }

    /// <summary>
    /// ハイチ配置情報
    /// </summary>
    public class Haichi
    {
        public int WorkNo;
        public int Count;
        public int Zan;
        public int PatNo;
        /// <summary>
        /// Holds HaichiDetail objects, and Clone casts each element to that type.
        /// </summary>
        public System.Collections.ArrayList HaichiList = new System.Collections.ArrayList();

        public Haichi()
        {
            Clear();
        }

        public Haichi Clone()
        {
            Haichi cp = new Haichi();
            cp.WorkNo = this.WorkNo;
            cp.Count = this.Count;
            cp.Zan = this.Zan;
            cp.PatNo = this.PatNo;
            for (int i = 0; i < HaichiList.Count; i++)
            {
                cp.HaichiList.Add(((HaichiDetail)HaichiList[i]).Clone());
            }
            return cp;
        }

        public void Clear()
        {
            WorkNo = 0;
            Count = 0;
            Zan = 0;
            PatNo = 0;
            HaichiList = new System.Collections.ArrayList();
        }


    }

    /// <summary>
    /// ハイチ配置情報（詳細）
    /// </summary>
    public class HaichiDetail
    {
        public int No;
        public int DispNo;
        public bool Turn;
        /// <summary>
        /// Each array holds two values, and both Clone and Clear copy or zero them element by
        /// element.
        /// </summary>
        public double[] XY = new double[2];
        public int[] Count = new int[2];
        public System.Collections.ArrayList Sele = new System.Collections.ArrayList();
        public System.Collections.ArrayList Sele2 = new System.Collections.ArrayList();

        public HaichiDetail()
        {
            Clear();
        }

        public HaichiDetail Clone()
        {
            HaichiDetail cp = new HaichiDetail();
            cp.No = this.No;
            cp.DispNo = this.DispNo;
            cp.Turn = this.Turn;
            for (int i = 0; i < XY.Length; i++)
            {
                cp.XY[i] = XY[i];
            }
            for (int i = 0; i < Count.Length; i++)
            {
                cp.Count[i] = Count[i];
            }
            // ArrayList.Clone makes a shallow copy. The clone gets its own list, so adding or
            // removing entries does not affect this instance, but the element objects themselves
            // are shared.
            cp.Sele = (System.Collections.ArrayList)this.Sele.Clone();
            cp.Sele2 = (System.Collections.ArrayList)this.Sele2.Clone();
            return cp;
        }

        public void Clear()
        {
            No = 0;
            DispNo = 0;
            Turn = false;
            for (int i = 0; i < XY.Length; i++)
            {
                XY[i] = 0;
            }
            for (int i = 0; i < Count.Length; i++)
            {
                Count[i] = 0;
            }
            // Unlike the other Clear methods, this empties the existing lists in place, so
            // anything holding a reference to Sele or Sele2 sees them emptied too.
            Sele.Clear();
            Sele2.Clear();
        }
    }
}
