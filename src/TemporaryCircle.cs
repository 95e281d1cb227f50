using System;

namespace CutGuide
{
    /// <summary>
    /// 仮の円（Calculation.Cal_lcl の計算結果）
    /// </summary>
    public class TemporaryCircle
    {
        /// <summary>
        /// 半径
        /// </summary>
        public double R;
        /// <summary>
        /// 中心点（Cal_lcl が X, Y を直接書き込むので生成しておく）
        /// </summary>
        public Zahyo Cp = new Zahyo();
        /// <summary>
        /// 直線１との接点
        /// </summary>
        public Zahyo ContactP1;
        /// <summary>
        /// 直線２との接点
        /// </summary>
        public Zahyo ContactP2;
    }
}
