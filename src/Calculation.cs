/*
 * Plane-geometry helpers for lines, arcs and circles. A line is a three-slot array {a, b, c}
 * meaning ax + by + c = 0, a point is a two-slot array or a Zahyo, and a circle is {x, y, r}. Most
 * overloads only copy Zahyo or scalar arguments into arrays and delegate to one array-based core,
 * which writes into caller-supplied arrays or ref parameters. The sign conventions are shared:
 * CalLine gives the normal (y2 − y1, x1 − x2), CalDistanceLine returns a distance signed by that
 * normal, and the offset, side-of-arc and tangent-circle routines pick sides through those signs.
 * Most computed coordinates pass through Modd2, which rounds to a fixed number of decimals, while
 * MIN_DATA snaps near-zero terms and marks degenerate cases. Angles are radians in CalLineA,
 * CnvCoordinate and AngLineIntersectXY2, and degrees in LenPtoP, CnvCoordinatePi and the arc
 * routines.
 */
#region 使用した名前空間
using System;
using System.Windows.Forms;
using System.Drawing;
#endregion

namespace CutGuide
{
	/// <summary>
	/// The class has no instance fields, only constants, so every result depends on the arguments
	/// alone and calls can come in any order.
	/// </summary>
	public class Calculation
	{
		internal const int L_a = 0;
		internal const int L_b = 1;
		internal const int L_c = 2;
		internal const int P_x = 0;
		internal const int P_y = 1;
		/// <summary>
		/// Tolerance: terms smaller than this in magnitude are snapped to zero, and denominators or
		/// determinants below it are treated as degenerate.
		/// </summary>
		internal const double MIN_DATA = 0.0001;
		/// <summary>
		/// Number of decimal places that most results are rounded to by Modd2; a few routines use 6
		/// instead.
		/// </summary>
		internal const int MARUME = 10;
		internal const int C_x = 0;
		internal const int C_y = 1;
		internal const int C_r = 2;

		public Calculation()
		{
		}

		#region 平行線計算（直線）
		/// <summary>
		/// 平行線の式を得る処理（直線）
		/// </summary>
		/// <param name="inLine">元の直線の式
		/// <param name="p">平行線の通る点
		/// <param name="outLine">平行線
		/// <returns>void
		public void ParallelLine(double[] inLine, Zahyo p, ref double[] outLine)
		{
			// Keeps the normal (a, b) and solves c so the line passes through p. Example: line {1,
			// 2, 5} through (3, 4) gives c = −(3 + 8) = −11. outLine must already hold three
			// slots.
			outLine[0] = inLine[0];
			outLine[1] = inLine[1];
			outLine[2] = -(inLine[0] * p.X + inLine[1] * p.Y);
		}
		public void ParallelLine(double[] inLine, double[] p, ref double[] outLine)
		{
			outLine[0] = inLine[0];
			outLine[1] = inLine[1];
			outLine[2] = -(inLine[0] * p[0] + inLine[1] * p[1]);
		}
		public void ParallelLine(double[] inLine, double px, double py, ref double[] outLine)
		{
			outLine[0] = inLine[0];
			outLine[1] = inLine[1];
			outLine[2] = -(inLine[0] * px+ inLine[1] * py);
		}
		#endregion
		#region 角度から直線を求める
		/// <summary>
		/// 角度から直線を求める計算
		/// </summary>
		/// <param name="p1">通過点
		/// <param name="a">角度
		/// <param name="lr">直線
		/// <returns>true-Ok, false-NG
		public bool CalLineA(Zahyo p1, double a, double[] lr)
		{
			return CalLineA(p1.X,p1.Y,a, lr);

		}
		public bool CalLineA(double x, double y, double a, double[] lr)
		{
			bool ret = true;
			try{
				// Angle a is in radians. Turning the direction (cos a, sin a) a quarter turn gives
				// the normal (sin a, −cos a), and c then makes the line pass through (x, y). For a
				// = 0 the result is {0, −1, y}, the horizontal line through the point.
				lr[0] = Math.Sin(a);
				lr[1] = -Math.Cos(a);
				lr[2] = y * Math.Cos(a) - x * Math.Sin(a);
				// Only a and b are rounded; c keeps full precision.
				Modd2(ref lr[0], MARUME);
				Modd2(ref lr[1], MARUME);
			}catch(Exception){
				ret = false;
			}

			return ret;
		}
		#endregion
		#region  2点を通る直線
		/// <summary>
		/// 2点を通る直線
		/// </summary>
		/// <param name="p1">点１
		/// <param name="p2">点２
		/// <param name="lr">直線の式
		/// <returns>true-Ok, false-NG
		public bool CalLine(double p1x, double p1y, double p2x, double p2y,double[] lr)
		{
			double[] p1,p2;

			p1 = new double[2]{p1x, p1y};
			p2 = new double[2]{p2x, p2y};
			return CalLine(p1, p2, lr);
		}
		public bool CalLine(double[] p1, double[] p2, double[] lr)
		{
			bool ret =false;

			// The normal is (y2 − y1, x1 − x2), so the vector (−b, a) points from p1 towards p2;
			// CalMoveOnLine and off_lpc depend on that orientation. Each coefficient below
			// MIN_DATA in magnitude is snapped to zero.
			lr[0] = p2[1] - p1[1];

			if (Math.Abs(lr[0]) < MIN_DATA) {
				lr[0] = 0;
			}
			lr[1] = p1[0] - p2[0];
			if (Math.Abs(lr[1]) < MIN_DATA) {
				lr[1] = 0;
			}

			// If a and b both snapped to zero, the points coincide within tolerance and no line
			// exists. In that case lr[2] is left untouched and false is returned. Example: (0,0)
			// and (2,2) give {2, −2, 0}.
			if (lr[0] != 0 || lr[1] != 0) {
				lr[2] = p2[0] * p1[1] - p1[0] * p2[1];
				if (Math.Abs(lr[2]) < MIN_DATA) {
					lr[2] = 0;
				}
				ret = true;
			}

			return ret;
		}

		public bool CalLine(Zahyo p1, Zahyo p2, double[] lr)
		{
			double[] pt1, pt2;

			pt1 = new double[2]{p1.X, p1.Y};
			pt2 = new double[2]{p2.X, p2.Y};
			return CalLine(pt1, pt2, lr);
		}
		#endregion
		#region 直線から指定距離上の点を求める
		/// <summary>
		/// 直線上の指定した距離にある点を求める処理
		/// </summary>
		/// <param name="l0">直線
		/// <param name="p0">基準点
		/// <param name="d">距離
		/// <param name="pr">移動した座標
		/// <returns></returns>
		#region Zahyoの引数が無いプロトタイプ

		public void CalMoveOnLine(double[] l0, double[] p0, double d, double[] pr)
		{
			// Moves d along the unit direction (−b, a)/|(a, b)|; for a line from CalLine this
			// points from its first point to its second, and a negative d moves backwards.
			// Example: the line from (0,0) to (2,0) is {0, −2, 0}, so (1,0) with d = 3 gives
			// (4,0). a and b must not both be zero.
			pr[0] = (-l0[1] * d) / (Math.Sqrt(l0[0] * l0[0] + l0[1] * l0[1])) + p0[0];
			pr[1] = (l0[0] * d) / (Math.Sqrt(l0[0] * l0[0] + l0[1] * l0[1])) + p0[1];
			Modd2(ref pr[0], MARUME);
			Modd2(ref pr[1], MARUME);
		}
		public void CalMoveOnLine(double[] l0, Zahyo p0, double d, ref Zahyo pr)
		{
			double[] pt0, pt1;
			pt0 = new double[2]{p0.X, p0.Y};
			pt1 = new double[2];
			CalMoveOnLine(l0, pt0, d, pt1);
			pr = new Zahyo(pt1[0], pt1[1]);
		}
		public void CalMoveOnLine(double[] l0, double x, double y, double d, 
			ref double prx, ref double pry)
		{
			double[] pt0, pt1;
			pt0 = new double[2]{x, y};
			pt1 = new double[2];
			CalMoveOnLine(l0, pt0, d, pt1);
			prx = pt1[0];
			pry = pt1[1];
		}
		#endregion
		#region pr処理
		public bool CalMoveOnLine(Zahyo p1, Zahyo p2, Zahyo p0, double d, ref Zahyo pr)
		{
			bool ret = false;
			double[] l0;			// 指定島の線
			l0 = new double[3];
			// pr is replaced only when p1 and p2 give a line. p0 need not lie on that line; it is
			// moved parallel to it.
			if (CalLine(p1, p2, l0)) {
				double[] pt0, pt1;
				pt0 = new double[2]{p0.X, p0.Y};
				pt1 = new double[2];
				CalMoveOnLine(l0, pt0, d, pt1);
				pr = new Zahyo(pt1[0], pt1[1]);
				ret = true;
			}
			return ret;
		}
		#endregion
		#endregion
		#region 中点
		/// <summary>
		/// 指定座標間の中点を算出する処理
		/// </summary>
		/// <param name="p1">指定座標１
		/// <param name="p2">指定座標２
		/// <param name="pr">算出した中点
		/// <returns>void
		#region プロトタイプ
		public void CalCenter(double x1, double y1, double x2, double y2,ref Zahyo pr)
		{
			double[] p1 = {x1, y1};
			double[] p2 = {x2, y2};
			double[] tmp = {0, 0};
			CalCenter(p1, p2, tmp);
			pr = new Zahyo(tmp[0],tmp[1]);
		}
		public void CalCenter(double[] p1, double[] p2, double[] pr)
		{

			// Midpoint of the two points, with each coordinate rounded to MARUME decimals.
			pr[0] = (p1[0] + p2[0]) * 0.5;
			pr[1] = (p1[1] + p2[1]) * 0.5;
			Modd2(ref pr[0], MARUME);
			Modd2(ref pr[1], MARUME);

		}
		#endregion

		#region Zahyo型使用
		public Zahyo CalCenter(Zahyo p1, Zahyo p2)
		{
			double[] pRet = new double[2];
			double[] pp1 = {p1.X, p1.Y};
			double[] pp2 = {p2.X, p2.Y};
			CalCenter(pp1, pp2, pRet);
			return new Zahyo(pRet[0], pRet[1]);
		}
		public void CalCenter(Zahyo p1, Zahyo p2, ref Zahyo pr)
		{
			double[] pRet = new double[2];
			double[] pp1 = {p1.X, p1.Y};
			double[] pp2 = {p2.X, p2.Y};
			CalCenter(pp1, pp2, pRet);
			pr= new Zahyo(pRet[0], pRet[1]);
		}
		#endregion
		#endregion
		#region 垂線座標
		/// <summary>
		/// 直線に対する垂線上で、指定した距離の座標を求める処理
		/// </summary>
		/// <param name="l0">直線
		/// <param name="p0">基準点
		/// <param name="d">距離
		/// <param name="pr">結果座標
		/// <returns>void
		#region プロトタイプ

		public void CalVerticalLine(double[] l0, double[] p0, double d, double[] pr)
		{
			// The incoming pr values are not used: the called overload replaces zr, and both slots
			// are then overwritten.
			Zahyo z0 = new Zahyo(p0[0], p0[1]);
			Zahyo zr = new Zahyo(pr[0], pr[1]);
			CalVerticalLine(l0, z0, d, ref zr);
			pr[0] = zr.X;
			pr[1] = zr.Y;
		}
		public void CalVerticalLine(double[] l0, Zahyo p0, double d, ref Zahyo pr)
		{
			// Since f = −d/|n|, the point moves d along the unit normal (a, b)/|n|, so its signed
			// CalDistanceLine from l0 grows by exactly d. Example: the line from (0,0) to (2,0) is
			// {0, −2, 0}; from (0,0) with d = 2 the result is (0, −2), whose signed distance is
			// +2.
			double f = -d / (Math.Sqrt(l0[0] * l0[0] + l0[1] * l0[1]));
			double x, y;

			x = -l0[0] * f + p0.X;
			y = -l0[1] * f + p0.Y;
			Modd2(ref x, MARUME);
			Modd2(ref y, MARUME);
			pr = new Zahyo(x,y);
		}
		public void CalVerticalLine(double[] l0, double p0x, double p0y, double d, 
			ref double prx, ref double pry)
		{
			// Same arithmetic as the Zahyo overload, written through the ref coordinates.
			double f = -d / (Math.Sqrt(l0[0] * l0[0] + l0[1] * l0[1]));
			prx = -l0[0] * f + p0x;
			pry = -l0[1] * f + p0y;
			Modd2(ref prx, MARUME);
			Modd2(ref pry, MARUME);
		}

		#endregion
		#endregion
		#region 直線と点の距離
		/// <summary>
		/// 直線と点の距離を求める処理
		/// </summary>
		/// <param name="l0">直線
		/// <param name="p0">点
		/// <returns>距離

		#region プロトタイプ
		public double CalDistanceLine(double[] l0, double[] p0)
		{
			double d;

			// Signed distance (ax + by + c)/√(a² + b²): positive on the side the normal (a, b)
			// points to, negative on the other side, and zero on the line. Example: {3, 4, −5}
			// with (3, 4) gives (9 + 16 − 5)/5 = 4.
			d = l0[0] * l0[0] + l0[1] * l0[1];		// 分母
			// A near-zero a² + b² means there is no usable line, so the method returns 0 without
			// dividing, the same value as for a point on the line.
			if (Math.Abs(d) < MIN_DATA) {
				d = 0;
			} else {
				d = (l0[0] * p0[0] + l0[1] * p0[1] + l0[2]) / Math.Sqrt(d);
				Modd2(ref d, MARUME);
			}
			return d;
		}
		public double CalDistanceLine(double[] l0, Zahyo p0)
		{
			double[] pt0;
			pt0 = new double[2]{p0.X ,p0.Y};
			return CalDistanceLine(l0,pt0);

		}
		public double CalDistanceLine(double[] l0, double x, double y)
		{
			double[] pt0;
			pt0 = new double[2]{x ,y};
			return CalDistanceLine(l0,pt0);
		}
		#endregion
		#endregion
		#region データの丸め処理
		/// <summary>
		/// データの丸め処理
		/// </summary>
		/// <param name="data">元のデータ
		/// <param name="digit">丸める桁数
		/// <returns>void
		public void Modd2(ref double data, int digit)
		{
			try{
				// Rounds by formatting with a fixed number of decimals and parsing the text back,
				// both under the current culture. With digit 10, 1.23456789012345 becomes
				// 1.2345678901, and tiny residues such as 6e-17 become 0.
				string s = string.Format("{0:F" + digit.ToString() + "}", data);
				data = double.Parse(s);
			}catch(Exception ex){
				MessageBox.Show(ex.Message, "計算エラー",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion
		#region 二直線の交点
		/// <summary>
		/// 二直線の交点計算処理
		/// </summary>
		/// <param name="l1">直線１
		/// <param name="l2">直線２
		/// <param name="pr">交点
		/// <returns>true-Ok, false-NG
		#region プロトタイプ
		public bool Cal_lpl(double[] l1, double[] l2, double[] pr)
		{
			bool ret = false;
			double d;
			// Cramer's rule on a1x + b1y = −c1 and a2x + b2y = −c2. Example: {1, 0, −2} and {0, 1,
			// −3} give d = 1 and the point (2, 3). Lines parallel within MIN_DATA return false and
			// leave pr as it was.
			if (Math.Abs(d = l1[0] * l2[1] - l1[1] * l2[0]) > MIN_DATA) {
				pr[0] = (l1[1] * l2[2] - l2[1] * l1[2]) / d;
				pr[1] = (l2[0] * l1[2] - l1[0] * l2[2]) / d;
				Modd2(ref pr[0], MARUME);
				Modd2(ref pr[1], MARUME);
				ret = true;
			}
			return ret;
		}

		public bool Cal_lpl(double[] l1, double[] l2, ref double pr0, ref double pr1)
		{
			bool ret = false;
			double d;

			if (Math.Abs(d = l1[0] * l2[1] - l1[1] * l2[0]) > MIN_DATA) {
				pr0 = (l1[1] * l2[2] - l2[1] * l1[2]) / d;
				pr1 = (l2[0] * l1[2] - l1[0] * l2[2]) / d;
				Modd2(ref pr0, MARUME);
				Modd2(ref pr1, MARUME);
				ret = true;
			}
			return ret;
		}

		public bool Cal_lpl(double[] l1, double[] l2, ref Zahyo pr)
		{
			bool ret;
			// Because pt is seeded from pr, a failed intersection rebuilds pr with its previous
			// coordinates.
			double[] pt = new double[2]{pr.X, pr.Y};
			ret = Cal_lpl(l1, l2, pt);
			pr = new Zahyo(pt[0],pt[1]);
			return ret;
		}
		#endregion
		#endregion
		#region 二点間の距離
		/// <summary>
		/// ２次元の空間座標で、２点間の距離を求める処理
		/// </summary>
		/// <param name="p1">座標１
		/// <param name="p2">座標２
		/// <returns>double型（求めた距離）
		#region プロトタイプ
		public double LenPtoP(double[] p1, double[] p2)
		{
			double dx2;
			double dy2;
			// Plain Euclidean distance; unlike most methods here, no rounding is applied.
			dx2 = Math.Pow(p1[0] - p2[0], 2);
			dy2 = Math.Pow(p1[1] - p2[1], 2);
			return Math.Sqrt(dx2 + dy2);
		}
		public double LenPtoP(Zahyo p1, Zahyo p2)
		{
			double dx2;
			double dy2;
			dx2 = Math.Pow(p1.X - p2.X, 2);
			dy2 = Math.Pow(p1.Y - p2.Y, 2);
			return Math.Sqrt(dx2 + dy2);
		}
		//角度も算出する場合
		public double LenPtoP(Zahyo p1, Zahyo p2, ref double ang)
		{
			double dx2;
			double dy2;
			dx2 = Math.Pow(p1.X - p2.X, 2);
			dy2 = Math.Pow(p1.Y - p2.Y, 2);
			// The direction from p1 towards p2 comes from Atan2 and is converted to degrees, in
			// the range −180 to 180.
			ang = Math.Atan2(p2.Y - p1.Y, p2.X - p1.X);
			ang = PItoAng(ang);
			return Math.Sqrt(dx2 + dy2);
		}
		#endregion
		#endregion
		#region 角度計算
		/// <summary>
		/// ラジアンから角度への処理
		/// </summary>
		/// <param name="d">ラジアン
		/// <returns>角度
		public double PItoAng(double d)
		{
			return (d * 180 / Math.PI);
		}

		/// <summary>
		/// 角度からラジアンへの処理
		/// </summary>
		/// <param name="d">角度
		/// <returns>ラジアン
		public double AngtoPI(double d)
		{
			return (d / 180 * Math.PI);
		}
		#endregion
		#region オフセット曲線
		/// <summary>
		/// オフセット曲線を求める処理
		/// </summary>
		/// <param name="l0">指定する線
		/// <param name="d">基線に対するオフセット量
		/// <param name="lr">オフセット線
		/// <returns>void
		public void CalOffLine(double[] l0, double d, double[] lr)
		{
			lr[0] = l0[0];
			lr[1] = l0[1];
			// Shifts c by −d·|(a, b)|, so every point on lr lies at signed distance d from l0, on
			// the side CalVerticalLine reaches with the same d. Example: {0, 1, −1} (y = 1) with d
			// = 2 gives {0, 1, −3}, which is y = 3.
			lr[2] = (-d) * Math.Sqrt(lr[0] * lr[0] + lr[1] * lr[1]) + l0[2];
		}
		#endregion
		#region 指定直線とマスク線との交点

		#region X
		public bool CalIntersectX(double[] line, double limit, ref Zahyo pr)
		{
			bool ret = false;
			double[] l1 = new double[3];
			// The mask line {−1, 0, limit} is x = limit; a vertical input line never meets it and
			// yields false.
			l1[0] = -1;
			l1[1] = 0;
			l1[2] = limit;
			ret = this.Cal_lpl(line, l1, ref pr);
			return ret;
		}
		public bool CalIntersectX(double[] line, double limit, ref double prx, ref double pry)
		{
			bool ret = false;
			double[] l1 = new double[3];
			l1[0] = -1;
			l1[1] = 0;
			l1[2] = limit;
			ret = this.Cal_lpl(line, l1, ref prx, ref pry);
			return ret;
		}
		#endregion

		#region Y
		public bool CalIntersectY(double[] line, double limit, ref Zahyo pr)
		{
			bool ret = false;
			double[] l1 = new double[3];
			// The mask line {0, −1, limit} is y = limit; a horizontal input line yields false.
			l1[0] = 0;
			l1[1] = -1;
			l1[2] = limit;
			ret = this.Cal_lpl(line, l1, ref pr);
			return ret;
		}
		public bool CalIntersectY(double[] line, double limit, ref double prx, ref double pry)
		{
			bool ret = false;
			double[] l1 = new double[3];
			l1[0] = 0;
			l1[1] = -1;
			l1[2] = limit;
			ret = this.Cal_lpl(line, l1, ref prx, ref pry);
			return ret;
		}
		#endregion

		#endregion
		#region 交点2
		/// <summary>
		/// Builds a line through p0 at angle ang (radians, via CalLineA) and a copy offset by d,
		/// then clips each against the mask lines x = x and y = y. pr1 is the clip point of the
		/// base line. pr2 is p0 moved d along the normal, which puts it on the offset line. pr3 is
		/// the clip point of the offset line. The result is false if either line meets neither mask
		/// line or anything throws; the later outputs are still computed after a first failure.
		/// </summary>
		public bool AngLineIntersectXY2(Zahyo p0, double ang, double x, double y, double d, 
			ref Zahyo pr1, ref Zahyo pr2, ref Zahyo pr3)
		{
			bool ret = true;

			try{
				double[] t0 = new double[3];
				Zahyo k1 = new Zahyo();
				Zahyo k2 = new Zahyo();
				bool b1 = false;
				bool b2 = false;
				double[] l1;

				//角度を求める
				CalLineA(p0 , ang, t0);
				//直線とX、Yマスク線の交点
				b1 = CalIntersectX(t0, x, ref k1);
				b2 = CalIntersectY(t0, y, ref k2);
				//元の始点の座標を求める
				if (b1 && b2 != false) {
					//交点２点
					if (k1.Y > y) {
						pr1 = k2;
					} else {
						pr1 = k1;
					}

				}else if(b1){
					pr1 = k1;

				}else if (b2){
					pr1 = k2;

				}else{
					// pr1 keeps its incoming value here.
					ret = false;
				}

				//元の始点(今の終点）の座標を求める
				CalVerticalLine(t0, p0 , d, ref pr2 );

				l1 = new double[3];
				// The offset uses the same d as pr2, so this line passes through pr2.
				CalOffLine(t0, d, l1);
				//直線とX、Yマスク線の交点
				b1 = CalIntersectX(l1, x, ref k1);
				b2 = CalIntersectY(l1, y, ref k2);
				//終点の座標を求める
				if (b1 && b2 != false) {
					//交点２点
					if (k1.Y > y) {
						// Same choice as for pr1, now made on the offset line.
						pr3 = k2;
					} else {
						pr3 = k1;
					}
				} else if (b1) {
					pr3 = k1;
				} else if (b2) {
					pr3 = k2;
				} else {
					ret = false;
				}

			}catch(Exception){
				ret = false;
			}
			return ret;
		}

		#endregion
		#region 座標変換
		/// <summary>
		/// 座標変換処理（計算の値で変換する）
		/// </summary>
		/// <param name="sc">スケール倍率
		/// <param name="ang">回転角
		/// <param name="sp">変換開始座標
		/// <param name="ep">変換終了座標
		/// <param name="np">変換座標
		/// <returns>void
		public void CnvCoordinate(double sc, double ang, Zahyo sp, Zahyo ep, ref Zahyo np)
		{
			double x;
			double y;
			double rx;
			double ry;

			// Translates so that sp becomes the origin, scales by sc, rotates by ang radians with
			// the standard counterclockwise matrix, then translates so that sp lands on ep.
			// Example: sc = 2, ang = π/2, sp = (1, 0), ep = (10, 10) and np = (2, 0) give (10,
			// 12); rounding turns the 1.2e-16 left by cos(π/2) into 0.
			x = sc * (np.X - sp.X);
			y = sc * (np.Y - sp.Y);
			rx = x * Math.Cos(ang) - y * Math.Sin(ang);
			ry = x * Math.Sin(ang) + y * Math.Cos(ang);
			Modd2(ref rx, MARUME);
			Modd2(ref ry, MARUME);
			np = new Zahyo(rx + ep.X, ry + ep.Y);
		}

		public void CnvCoordinatePi(double sc, double ang, Zahyo sp, Zahyo ep, ref Zahyo np)
		{
			double x;
			double y;
			double rad;
			double rx;
			double ry;

			x = sc * (np.X - sp.X);
			y = sc * (np.Y - sp.Y);
			// Same transform as CnvCoordinate, but ang is in degrees and is converted first.
			rad = AngtoPI(ang);
			rx = x * Math.Cos(rad) - y * Math.Sin(rad);
			ry = x * Math.Sin(rad) + y * Math.Cos(rad);
			Modd2(ref rx, MARUME);
			Modd2(ref ry, MARUME);
			np = new Zahyo(rx + ep.X, ry + ep.Y);
		}

		/// <summary>
		/// 座標変換処理（計算の値で変換する）
		/// </summary>
		/// <param name="ang">回転角
		/// <param name="sp">回転中心座標
		/// <param name="np">変換座標
		/// <returns>void
		public void CnvCoordinate(double ang, PointF sp, ref PointF np)
		{
			double x;
			double y;
			double rad;
			double rx;
			double ry;

			x = np.X - sp.X;
			y = np.Y - sp.Y;
			// Rotates np about sp by −ang degrees, with no scaling and no rounding; the result is
			// narrowed back to float.
			rad = AngtoPI(-ang);
			rx = x * Math.Cos(rad) - y * Math.Sin(rad);
			ry = x * Math.Sin(rad) + y * Math.Cos(rad);
			np = new PointF((float)(rx + sp.X), (float)(ry + sp.Y));
		}

		/// <summary>
		/// 座標変換処理（計算の値で座標をミラーする）
		/// </summary>
		/// <param name="sp">ミラー開始座標（a)
		/// <param name="ep">ミラー終了座標（b)
		/// <param name="np">変換座標
		/// <returns>void
		public void CnvMirror(Zahyo sp, Zahyo ep, ref Zahyo np)
		{
			// The comparisons are exact. The mirror line must be exactly vertical (x is reflected
			// about sp.X) or exactly horizontal (y is reflected about sp.Y); any slanted sp–ep
			// leaves np unchanged. Example: sp = (5, 0), ep = (5, 9) and np = (2, 3) give (8, 3).
			if (sp.X == ep.X) {
				double d;

				d = sp.X - np.X;
				np = new Zahyo(sp.X + d, np.Y);
			} else {
				if (sp.Y == ep.Y) {
					double d;

					d = sp.Y - np.Y;
					np = new Zahyo(np.X, sp.Y + d);
				}
			}
		}
		#endregion
		#region 円弧の角度計算
		/// <summary>
		/// 円弧の角度計算（左回転）
		/// </summary>
		/// <param name="sp">始角用始点
		/// <param name="ep">始角用終点
		/// <param name="cp">始角用中心位置
		/// <param name="turn"></param>
		/// <param name="startAngle">戻り値（始角）
		/// <param name="sweepAngle">戻り値（掃引角）
		/// <returns>void
		public void CalArcAngle(Zahyo sp, Zahyo ep, Zahyo cp, bool turn, 
			ref float startAngle, ref float sweepAngle)
		{
			double d;
			// The angles of sp and ep around cp are folded into the range 0 to 2π.
			double a1 = Math.Atan2(sp.Y - cp.Y, sp.X - cp.X);
			if (a1 < 0) a1 = Math.PI * 2 + a1;
			double a2 = Math.Atan2(ep.Y - cp.Y, ep.X - cp.X);
			if (a2 < 0) a2 = Math.PI * 2 + a2;

			// turn false forces a2 above a1 (counterclockwise in the standard orientation), and
			// turn true forces it below; equal angles become a full 360° sweep.
			if (!turn) {
				if (a2 <= a1) a2 += Math.PI * 2;
			} else {
				if (a2 >= a1) a2 -= Math.PI * 2;
			}

			a1 *= (180.0 / Math.PI);
			a2 *= (180.0 / Math.PI);

			// Sweep and start are reported with negated angles (d = a1 − a2, start = 360 − a1).
			// Example: cp = (0,0), sp = (1,0), ep = (0,1) with turn false give a1 = 0 and a2 = 90,
			// so sweepAngle = −90 and startAngle = 360. With turn true, a2 becomes −270 and the
			// sweep is 270.
			d = a1 - a2;
			if (d > 360) d -= 360;
			if (d < -360) d += 360;

			a1 = 360 - a1;
			if (a1 > 360) a1 -= 360;
			if (a1 < -360) a1 += 360;

			startAngle = (float)a1;
			sweepAngle = (float)d;
		}
		#endregion
		#region 円弧の矩形範囲
		/// <summary>
		/// 円弧の矩形範囲を出す処理を行う
		/// </summary>
		/// <param name="d">円弧
		/// <param name="area">範囲
		/// <returns>void
		public void CalArcRange(ArcData d, double[,] area)
		{
			double sp, ep;

			// Undoes the negated-angle form produced by CalArcAngle and orders the ends so the arc
			// runs counterclockwise from sp to ep, with both folded into 0 to 360. Example: start
			// 360 and sweep −90 give sp = 0 and ep = 90.
			if (d.SweepAngle < 0) {
				sp = -d.StartAngle;
				ep = -(d.StartAngle + d.SweepAngle);
			} else {
				sp = -(d.StartAngle + d.SweepAngle);
				ep = -d.StartAngle;
			}

			while (sp < 0) sp += 360;
			while (sp > 360) sp -= 360;
			while (ep < 0) ep += 360;
			while (ep > 360) ep -= 360;

			double x1, x2;
			double y1, y2;
			double ss, ee;
			byte s, e;

			// The initial box spans only the two end points on the unit circle: ss/ee hold the
			// minimum and maximum cosine, y1/y2 the minimum and maximum sine.
			x1 = Math.Cos(this.AngtoPI(sp));
			x2 = Math.Cos(this.AngtoPI(ep));
			if (x1 <= x2) {
				ss = x1;
				ee = x2;
			} else {
				ss = x2;
				ee = x1;
			}
			y1 = Math.Sin(this.AngtoPI(sp));
			y2 = Math.Sin(this.AngtoPI(ep));
			if (y1 > y2) {
				double t = y1;
				y1 = y2;
				y2 = t;
			}

			s = 4;
			e = 4;

			// Quadrant of each end: 1 for [0, 90), up to 4 for [270, 360].
			if (sp < 90)
				s = 1;
			else if (sp < 180)
				s = 2;
			else if (sp < 270)
				s = 3;
			else if (sp <= 360)
				s = 4;

			if (ep < 90)
				e = 1;
			else if (ep < 180)
				e = 2;
			else if (ep < 270)
				e = 3;
			else if (ep <= 360)
				e = 4;

			// Moving counterclockwise from quadrant s to quadrant e, each axis extreme that is
			// passed widens the box to ±1: crossing 90° sets the top, 180° the left, 270° the
			// bottom and 360° the right. The same quadrant with sp > ep means the arc wraps almost
			// all the way round, so the full square is used.
			if (s == e) {
				if (sp > ep) {
					ee = y2 = 1;
					ss = y1 = -1;
				}
			} else if (s == 1) {
				y2 = 1;
				if (e > 2) ss = -1;
				if (e > 3) y1 = -1;
			} else if (s == 2) {
				ss = -1;
				if (e == 4 || e == 1) y1 = -1;
				if (e == 1) ee = 1;
			} else if (s == 3) {
				y1 = -1;
				if (e == 1 || e == 2) ee = 1;
				if (e == 2) y2 = 1;
			} else if (s == 4) {
				ee = 1;
				if (e == 2 || e == 3) y2 = 1;
				if (e == 3) ss = -1;
			}
			// Scales the unit box by the radius about the centre. Row 0 is the minimum corner and
			// row 1 the maximum; column 0 is x and column 1 is y. Example: centre (0,0), r = 2, sp
			// = 0 and ep = 90 give x from 0 to 2 and y from 0 to 2.
			area[0, 0] = d.Center.X + d.Radius * ss;
			area[1, 0] = d.Center.X + d.Radius * ee;
			area[0, 1] = d.Center.Y + d.Radius * y1;
			area[1, 1] = d.Center.Y + d.Radius * y2;
		}
		#endregion
		#region 指定円弧間から円の中心座標を求める
		/// <summary>
		/// 指定円弧間から円の中心座標を求める処理
		/// </summary>
		/// <param name="st">円弧始点
		/// <param name="et">円弧終点
		/// <param name="r">半径
		/// <param name="flg">円弧の方向true = 右,false = 左
		/// <return>中心座標

		#region 関数実体（cal_ccc（引数独自プロトタイプ））

		/*************************************************/
		/*             中心超え計算                      */
		/*                                               */
		/* 関  数  名  : cal_ccc                         */
		/* 機能概略    : 二つの円の中心、半径と計算に    */
		/*               必要な情報から中心超えを計算    */
		/* 引  数      : double[] c1  元の円(中心x,y,半径)*/
		/*               double crj1  元半径の符号       */
		/*               double[] c2  またぐ円(中心x,y,半径)*/
		/*               double crj2  またぐ半径の符号   */
		/*               double r     中心超えの半径     */
		/*               double rj    中心超えの半径の符号*/
		/*               double jud   新規中心の計算方向 */
		/*               double[,] cal 計算した値        */
		/*                            cal[0]中心超え半径 */
		/*                             の中心点          */
		/*                            cal[1]元半径の接点 */
		/*                            cal[2]またぎ半径の */
		/*                             接点              */
		/* リターン    : -1  計算不能                    */
		/*                0  計算OK                      */
		/*************************************************/
		private int cal_ccc(double[] c1, double crj1, double[] c2, double crj2, 
			double r, double rj, double jud, ref double[,] cal)
		{
			int sts = 0;
			double a;
			double b;
			double c4;
			double c5;
			double c6;
			double c7;
			double sq;

			// a and b are twice the offset between the centres, so c4 = 4·|c2 − c1|². Coincident
			// centres make c4 zero, and the result is −1.
			a = (c2[0] - c1[0]) * 2;		// 分子(x)
			b = (c2[1] - c1[1]) * 2;		// 分子(y)

			c4 = a * a + b * b;				// 平方の和

			if (Math.Abs(c4) < MIN_DATA)
				c4 = 0;

			if (c4 == 0)	// 平方和＝0
				return -1;

			// c5 and c6 combine each circle's radius with the signed new radius. In Enko_c both
			// circle radii are 0, so c5 = c6 = −rj·r, and r = 0 gives −1.
			c5 = c1[2] - crj1 * rj * r;
			c6 = c2[2] - rj * crj2 * r;

			if (Math.Abs(c5) < MIN_DATA)
				c5 = 0;

			if (Math.Abs(c6) < MIN_DATA)
				c6 = 0;

			if (c5 == 0 || c6 == 0)
				return -1;

			c7 = -c4 * 0.25 + (c5 + c6) * (c6 - c5);

			// sq < 0 means no circle of the requested radius fits. For two points at distance L,
			// as in Enko_c, c7 = −c4/4 and sq = L²(4r² − L²), which is negative exactly when L >
			// 2r.
			sq = c4 * c5 * c5 - c7 * c7;

			if (sq < 0)	// マイナスの処理
				return -1;

			sq = Math.Sqrt(sq);

			// A negative new radius flips jud, so the signs of r and jud together pick which of
			// the two mirror-image centres is returned.
			if (rj == -1) {		// 新規半径（ｒ）の値が負なら
				if (jud != 0)
					jud = -jud;
			}

			// 新規の円の中心座標
			cal[0, 0] = (-a * c7 + jud * b * sq) / c4 + c1[0];
			// The centre is c1 plus a term along the centre line plus jud times a perpendicular
			// term. Example: c1 = (0,0,0), c2 = (2,0,0), r = 1, rj = 1 and jud = 1 give a = 4, b =
			// 0, c4 = 16, c5 = c6 = −1, c7 = −4 and sq = 0, so the centre is (1, 0), the midpoint.
			cal[0, 1] = (-b * c7 - jud * a * sq) / c4 + c1[1];

			// 第１の円と新規の円の接点座標
			cal[1, 0] = (cal[0, 0] - c1[0]) * c1[2] / c5 + c1[0];
			// Each contact point lies on the line from that circle's centre to the new centre,
			// scaled by the circle radius over c5 or c6; with a zero radius it is the circle's own
			// centre.
			cal[1, 1] = (cal[0, 1] - c1[1]) * c1[2] / c5 + c1[1];

			// 第２の円と新規の円の接点座標
			cal[2, 0] = (cal[0, 0] - c2[0]) * c2[2] / c6 + c2[0];
			cal[2, 1] = (cal[0, 1] - c2[1]) * c2[2] / c6 + c2[1];

			// These results are rounded to 6 decimals, not MARUME.
			Modd2(ref cal[0, 0], 6);
			Modd2(ref cal[0, 1], 6);
			Modd2(ref cal[1, 0], 6);
			Modd2(ref cal[1, 1], 6);
			Modd2(ref cal[2, 0], 6);
			Modd2(ref cal[2, 1], 6);
			return sts;
		}
		#endregion
		/// <summary>
		/// Finds the centre of a circle of radius |r| through st and et by treating both points as
		/// zero-radius circles for cal_ccc; the signs of r and flg choose the side, and flg = 0
		/// gives the midpoint. When no such circle exists (coincident points, r = 0, or a chord
		/// longer than 2|r|), the midpoint of st and et is returned instead of a failure.
		/// </summary>
		public Zahyo Enko_c(Zahyo st, Zahyo et, double r, int flg)
		{
			double[] c1;
			double[] c2;
			double[,] cal;
			double[] mido;
			double[] K;
			

			c1 = new double[3]{st.X, st.Y, 0};
			c2 = new double[3]{et.X, et.Y, 0};

			cal = new double[3, 2];
			mido = new double[2];
			K = new double[2];

			if (cal_ccc(c1, 1, c2, 1, Math.Abs(r), Math.Sign(r),
				flg, ref cal) == 0) {

				K[0] = cal[0, 0];
				K[1] = cal[0, 1];
			} else {

				CalCenter(c1, c2, mido);
				K[0] = mido[0];
				K[1] = mido[1];
			}

			Modd2(ref K[0], MARUME);
			Modd2(ref K[1], MARUME);
			return new Zahyo(K[0],K[1]);
		}
		#endregion
		#region 重なり確認座標
		/// <summary>
		/// 座標が同じであるのか計算を行う処理
		/// </summary>
		/// <param name="a">始点
		/// <param name="b">終点
		/// <returns>true-同じ座標, false-異なる座標

		public bool Duplication(Zahyo a, Zahyo b)
		{
			bool ret = true;
			// The tolerance is per axis and inclusive: offsets of exactly MIN_DATA still count as
			// the same point.
			if (Math.Abs(a.X - b.X) > MIN_DATA || Math.Abs(a.Y - b.Y) > MIN_DATA) {
				ret = false;
			}
			return ret;
		}
		#endregion
		#region 直線に対する垂線上の座標を求める処理
		/// <summary>
		/// 直線に対する垂線上の座標を求める処理
		/// </summary>
		/// <param name="l0">基線
		/// <param name="p0">基点
		/// <param name="d">基線に対するオフセット量
		/// <param name="pr">結果座標
		/// <returns>void
		public void GetPointVerticalOnLine(double[] l0, Zahyo p0, double d, ref Zahyo pr)
		{
			double f;
			double x;
			double y;

			// Same as CalVerticalLine with d negated: the point moves d against the unit normal,
			// so its signed distance from l0 drops by d. Example: {0, −2, 0} from (0,0) with d = 2
			// gives (0, 2).
			f = d / (Math.Sqrt(l0[0] * l0[0] + l0[1] * l0[1]));
			x = -l0[0] * f + p0.X;
			y = -l0[1] * f + p0.Y;
			Modd2(ref x, MARUME);
			Modd2(ref y, MARUME);
			pr = new Zahyo(x, y);
		}
		#endregion
		#region 直線との交点
		#region 直線と円弧の交点（線データ）
		/// <summary>
		/// 直線と円弧の交点
		/// </summary>
		/// <param name="d1">直線
		/// <param name="d2">円弧
		/// <param name="answer">結果
		/// <returns>-1-NG, 0-円上の交点, 1-円弧上の交点
		public int IntersectLA(LineData d1, ArcData d2, double flg, 
			ref Zahyo answer)
		{
			int ret = -1;
			double[] d1l;
			d1l = new double[3];
			// A zero-length LineData yields −1 without touching answer.
			if (CalLine(d1.Start, d1.End, d1l)) {
				ret = this.IntersectLA (d1l, d2, flg, ref answer);
			}
			return ret;
		}
		#endregion
		#region 直線と円弧の交点
		/// <summary>
		/// 直線と円弧の交差点判定する処理
		/// </summary>
		/// <param name="len">直線
		/// <param name="d2">円弧
		/// <param name="flg">円弧の方向true = 右,false = 左
		/// <param name="answer">結果
		/// <returns></returns>
		public int IntersectLA(double[] len, ArcData d2, double flg, ref Zahyo answer)
		{
			int ret = -1;
			Zahyo stb;
			Zahyo end;
			double[] length;
			
			stb = d2.Start;
			end = d2.End;
			length = new double[3];
			length[0] = d2.Center.X;
			length[1] = d2.Center.Y;
			length[2] = d2.Radius;

			// answer receives one circle intersection, chosen by the sign of flg, even when the
			// result is only 0.
			if (Off_lpc(len, length, flg, ref answer)) {
				ret = 0;
				//円弧描画の情報からスタートとエンドが同じなら普通に円を描く
				if (stb.X != end.X || stb.Y != end.Y) {
					// Otherwise the side-of-chord test in PointArcOnCheck decides between 0 and 1.
					if (this.pointArcOnCheck(answer, d2)) {
						ret = 1;
					}

				} else {
					ret = 1;
				}
			}
			return ret;
		}

		public bool Off_lpc(double[] l0, double[] c0, double flg, ref Zahyo pr)
		{
			double[] pt;
			bool ret;
			// Seeding pt from pr means a miss leaves pr with its previous coordinates.
			pt = new double[2]{pr.X, pr.Y};
			ret = off_lpc(l0, c0, flg, pt);
			pr = new Zahyo(pt[0],pt[1]);
			return ret;
		}

		private bool off_lpc(double[] l0, double[] c0, double flg, double[] pr)
		{
			double a;
			double e;
			double d;
			double f;

			f = 1;
			// Only the sign of flg matters: a negative value picks the intersection behind along
			// (−l0[1], l0[0]), and any other value picks the one ahead.
			if (flg < 0) f = -1;

			a = l0[0] * l0[0] + l0[1] * l0[1];
			if (Math.Abs(a) < MIN_DATA)
				a = 0;

			if (a <= 0)
				return false;

			// e/√a is the signed distance of the centre from the line, and d = a·r² − e² is
			// negative when the line misses the circle. A near-zero d is snapped to 0, so a
			// tangent line yields its single touching point.
			e = l0[2] + l0[0] * c0[0] + l0[1] * c0[1];

			d = a * c0[2] * c0[2] - e * e;
			if (Math.Abs(d) < MIN_DATA)
				d = 0;

			if (d < 0)
				return false;

			d = Math.Sqrt(d);

			// The foot of the perpendicular from the centre is moved f·√d along (−l0[1], l0[0]),
			// with both terms divided by the squared norm a. Example: line {0, −1, 0} (y = 0, from
			// CalLine (0,0)→(1,0)) and circle (0, 0, 5) give a = 1, e = 0 and √d = 5, so flg ≥ 0
			// gives (5, 0) and flg < 0 gives (−5, 0).
			pr[0] = (-l0[0] * e - f * l0[1] * d) / a + c0[0];
			pr[1] = (-l0[1] * e + f * l0[0] * d) / a + c0[1];
			Modd2(ref pr[0], MARUME);
			Modd2(ref pr[1], MARUME);
			return true;
		}
		#endregion
		#endregion
		#region 座標と円弧上の位置関係
		#region 座標値
		/// <summary>
		/// 指定した座標が円弧上にあるのか判断する処理
		/// ２m平面上での座標値による判断
		/// </summary>
		/// <param name="p">指定座標
		/// <param name="s">円弧開始座標
		/// <param name="e">円弧終了座標
		/// <param name="turn">円弧方向関係
		/// <return>実行結果 true-円弧上にある</return>
		public bool PointArcOnCheck(Zahyo p, Zahyo s, Zahyo e, bool turn)
		{
			bool ret = false;
			double[] t0;

			if (s.X == e.X && s.Y == e.Y) {
				//円弧開始座標と終了座標が同じならフリーに円を描く
				ret = true;
			} else if (p.Equal(s) || p.Equal(e)) {
				// p matching s or e by Zahyo.Equal counts as on the arc, whatever the side test
				// would say.
				ret = true;
			} else {
				t0 = new double[3];
				if (CalLine(s, e, t0)) {
					#region X,Y兼用バージョン（分母なし）
					double dLen;
					// The sign of p's distance from the chord line s→e tells which side p is on.
					// turn true accepts the negative side and turn false the positive side; points
					// on the chord line pass both. Example: s = (0,0) and e = (2,0) give {0, −2,
					// 0}, and p = (1, 1) has distance −1, so it passes only when turn is true. If
					// s and e differ but lie within tolerance, CalLine fails and the result is
					// false.
					dLen = CalDistanceLine(t0, p);
					if (dLen <= 0 && turn != false || dLen >= 0 && turn == false) {
						ret = true;
					}
					#endregion
				}
			}
			return ret;
		}

		private bool pointArcOnCheck(Zahyo p, ArcData ad)
		{
			return PointArcOnCheck(p, ad.Start, ad.End, ad.Turn);
		}
		#endregion
		#region 角度
		public bool PointArcOnCheck(Zahyo p, Zahyo s, Zahyo e, Zahyo c, double r, bool turn, bool permission)
		{
			bool ret = false;
			// With permission false, a zero-length arc (s equal to e) returns false, whereas the
			// six-argument overload treats it as a full circle and returns true.
			if (permission || s.X != e.X || s.Y != e.Y) {
				ret = this.PointArcOnCheck(p, s, e, c, r, turn);
			}
			return ret;
		}
		public bool PointArcOnCheck(Zahyo p, Zahyo s, Zahyo e, Zahyo c, double r, bool turn)
		{
			bool ret = false;
			double[] t0;
			Zahyo pr = new Zahyo();

			t0 = new double[3];

			// p is first projected onto the circle by moving r from c along the direction c→p; if
			// p coincides with c, no direction exists and the result is false. Unlike the
			// coordinate version, there is no shortcut for p equal to s or e.
			if (CalMoveOnLine(c , p, c, r, ref pr)) {
				//円弧開始座標と終了座標が同じならフリーに円を描く
				if (s.X == e.X && s.Y == e.Y) {
					ret = true;
				} else {
					if (CalLine(s, e, t0)) {
						#region X,Y兼用バージョン（分母なし）
						double dLen;
						dLen = CalDistanceLine(t0, pr);
						if (dLen <= 0 && turn != false || dLen >= 0 && turn == false) {
							ret = true;
						}
						#endregion
					}
				}
			}
			return ret;
		}
		#endregion
		#endregion
		#region 直線と垂直にある線

		/// <summary>
		/// 直線と垂直にある線
		/// </summary>
		/// <param name="l0">直線
		/// <param name="p0">通過点座標
		/// <param name="lr">求めた線
		/// <returns>-1-計算エラー、0-計算OK
		/// </remarks>
		public int GetVerticalLine(double[] l0, double[] p0, ref double[] lr)
		{
			// The perpendicular's normal is l0's direction (−b, a), and c = b·px − a·py puts p0 on
			// it. The coefficients are rounded to 6 decimals, and the method returns 0 in every
			// case.
			lr[0] = -l0[1];
			lr[1] = l0[0];
			lr[2] = l0[1] * p0[0] - l0[0] * p0[1];
			Modd2(ref lr[0], 6);
			Modd2(ref lr[1], 6);
			Modd2(ref lr[2], 6);
			return 0;
		}
		public int GetVerticalLine(double[] l0, Zahyo p0, ref double[] lr)
		{
			double[] pt;
			pt = new double[2];
			pt[0] = p0.X;
			pt[1] = p0.Y;
			GetVerticalLine(l0, pt, ref lr);
			return 0;
		}
		#endregion
		#region 円弧の始角、掃引角から円弧の中心を算出する処理
		/// <summary>
		/// 円弧の始角、掃引角から円弧の中心を算出する処理
		/// </summary>
		/// <param name="cp">円弧の中心座標
		/// <param name="r">円弧半径
		/// <param name="startAngle">始角
		/// <param name="SweepAngle">掃引角
		/// <param name="pr">戻り値
		/// <returns>void
		public void CalArcCenter(Zahyo cp, double r, 
			double startAngle, double SweepAngle, ref Zahyo pr)
		{
			double d;
			// The result is the point on the circle halfway along the arc: the middle angle start
			// + sweep/2 is turned back from the negated form by 360 − d. Example: start 360 and
			// sweep −90 give 315, which becomes the point at 45° on the circle.
			d = startAngle + (SweepAngle * 0.5);
			d = 360 - d;
			double dx;
			double dy;
			dx = cp.X + r * Math.Cos(this.AngtoPI(d));
			Modd2(ref dx, MARUME);
			dy = Math.Sin(this.AngtoPI(d));
			dy = cp.Y + r * dy;
			Modd2(ref dy, MARUME);
			pr = new Zahyo(dx, dy);
		}
		#endregion
		#region 指定位置にｒの半径の円の中心点を求める
		/// <summary>
		/// 指定位置にｒの半径の円の中心点を求める処理
		/// </summary>
		/// <param name="l1">直線１
		/// <param name="l2">直線２
		/// <param name="r">半径
		/// <param name="f1">位置１
		/// <param name="f2">位置２
		/// <param name="c">戻り値
		/// <returns>true-Ok,	false-Ng
		public bool Cal_lcl(double[] l1, double[] l2, double r, bool f1, bool f2,ref TemporaryCircle c)
		{
			// Collects up to four candidate circles of radius r tangent to both lines, then
			// returns the first whose centre lies on the requested sides. f1 or f2 false wants a
			// positive signed distance from l1 or l2, and true wants a negative one. c is assigned
			// only on success; parallel lines or r = 0 give no match and return false.
			System.Collections.ArrayList list = new System.Collections.ArrayList();
			double[] ls = new double[3];
			int i;

			// bkupする 
			for(i=0; i < ls.Length; i++) {
				ls[i] = l2[i];
			}

			double sq1 = l1[0] * l1[0] + l1[1] * l1[1];		// 分母(sqrt)

			if (Math.Abs(sq1) > MIN_DATA) {						// 分母ゼロじゃない
				double sq2 = l2[0] * l2[0] + l2[1] * l2[1];	// 分母(sqrt)
				if (Math.Abs(sq2) > MIN_DATA) {					// 分母ゼロじゃない
					// The first pass uses l2 as given; the second multiplies it by −1, flipping
					// its normal so the same ± offsets land on the opposite side of l2.
					for (double j = 1; j > -2; j -= 2) {
						l2[0] *= j;
						l2[1] *= j;
						l2[2] *= j;

						double kai = l1[1] * l2[0] - l1[0] * l2[1];
						if (Math.Abs(kai) > MIN_DATA) {					// 分母ゼロじゃない

							// Offsetting c by ±r·|n| moves a line to signed distance ∓r. Index 0
							// puts the centre at −r from both lines and index 1 at +r; together
							// with the flipped l2 of the second pass, this covers all four side
							// combinations.
							double rm1 = r * Math.Sqrt(sq1);
							double rm2 = r * Math.Sqrt(sq2);

							double[] m1 = new double[2]{l1[2] + rm1 , l1[2] - rm1};			// \ 
							double[] m2 = new double[2]{l2[2] + rm2 , l2[2] - rm2};
							double[] n1 = new double[2]{l1[2] + rm1 , l1[2] - rm1};			// /
							double[] n2 = new double[2]{l2[2] + rm2 , l2[2] - rm2};


							int cnt;
								
							for ( cnt = 0; cnt < 2; cnt++) {
								TemporaryCircle tc = new TemporaryCircle();
								tc.R = r;
								// The centre is the intersection of the two offset lines, found by
								// Cramer's rule with kai as the negated determinant.
								tc.Cp.X = (l2[1] * m1[cnt] - l1[1] * m2[cnt]) / (kai);
								tc.Cp.Y = (l1[0] * n2[cnt] - l2[0] * n1[cnt]) / (kai);


								// 障害物直線と新規半径の接点を求める 

								double[] ll;
								double[] c0;
								Zahyo p;
								c0 = new double[2]{tc.Cp.X, tc.Cp.Y};
								ll = new double[3];
								// Each contact point is the foot of the perpendicular from the
								// centre: the perpendicular through the centre intersected with
								// that line.
								GetVerticalLine(l1, c0, ref ll);
								p = new Zahyo();
								Cal_lpl(l1, ll, ref p);
								tc.ContactP1 = p;
								

								// 次に第２障害直線と新規半径の接点を求める 

								GetVerticalLine(l2, c0, ref ll);
								Cal_lpl(l2, ll, ref p);
								tc.ContactP2 = p;

								list.Add(tc);
							}
						}
					}
				}
			}

			// 元に戻す 
			for(i=0; i < ls.Length; i++) {
				l2[i] = ls[i];
			}
			
			bool ret = false;
			for(i=0; i < list.Count; i++) {
				TemporaryCircle t0 = (TemporaryCircle)list[i];
				// Distances are measured against the restored l2, so the side tests follow the
				// caller's orientation of both lines. Example: l1 = {0, 1, 0} (y = 0), l2 = {1, 0,
				// 0} (x = 0) and r = 1 with f1 = f2 = false select the circle centred at (1, 1).
				double s1 = CalDistanceLine(l1, t0.Cp);
				double s2 = CalDistanceLine(l2, t0.Cp);
				if (!f1 && !f2) {
					if (s1 > 0 && s2 > 0) {
						c = t0;
						ret = true;
						break;
					}
				} else {
					if (f1 && !f2) {
						if (s1 < 0 && s2 > 0) {
							c = t0;
							ret = true;
							break;
						}
					} else {
						if (!f1 && f2) {
							if (s1 > 0 && s2 < 0) {
								c = t0;
								ret = true;
								break;
							}
						} else {
							if (f1 && f2) {
								if (s1 < 0 && s2 < 0) {
									c = t0;
									ret = true;
									break;
								}
							}
						}
					}
				}
			}
			return ret;
		}
		#endregion
		#region 矩形系
		#region 矩形範囲による直線位置関係
		/// <summary>
		/// 矩形範囲と線分の位置関係を求める
		/// </summary>
		/// <param name="sp"></param>
		/// <param name="ep"></param>
		/// <param name="erea"></param>
		/// <returns>0-矩形の外, 1-矩形内, 2-矩形と交差する可能性あり</returns>
		public int WakuCrossL2(double[] sp, double[] ep, double[,] erea)
		{
			// Sorts the corners so that row 0 holds the minimum and row 1 the maximum of each
			// axis, whatever order erea gives them in.
			double[,] a = new double[2, 2];

			if (erea[0, 0] > erea[1, 0]) {
				a[1, 0] = erea[0, 0];
				a[0, 0] = erea[1, 0];
			} else {
				a[0, 0] = erea[0, 0];
				a[1, 0] = erea[1, 0];
			}
			if (erea[0, 1] > erea[1, 1]) {
				a[1, 1] = erea[0, 1];
				a[0, 1] = erea[1, 1];
			} else {
				a[0, 1] = erea[0, 1];
				a[1, 1] = erea[1, 1];
			}

			byte check = 0, check2 = 0;

			#region xチェック
			// Each end point gets an outcode: 0x01 left of the box, 0x02 right, 0x04 greater y
			// than the box, 0x08 smaller y; points on an edge count as inside.
			if (sp[0] > a[1, 0]) {
				check = 0x02;
			} else {
				if (sp[0] < a[0, 0]) {
					check = 0x01;
				}
			}
			if (ep[0] > a[1, 0]) {
				check2 = 0x02;
			} else {
				if (ep[0] < a[0, 0]) {
					check2 = 0x01;
				}
			}
			#endregion
			#region yチェック
			if (sp[1] > a[1, 1]) {
				check |= 0x04;
			} else {
				if (sp[1] < a[0, 1]) {
					check |= 0x08;
				}
			}
			if (ep[1] > a[1, 1]) {
				check2 |= 0x04;
			} else {
				if (ep[1] < a[0, 1]) {
					check2 |= 0x08;
				}
			}
			#endregion

			// A bit shared by both ends means the whole segment lies beyond that edge, giving 0.
			// No bits on either end means both ends are inside, giving 1. Otherwise 2 only says a
			// crossing is possible. Example: box (0,0)–(10,10) with sp = (−5, 5) and ep = (−1, 20)
			// shares 0x01 and gives 0.
			if ((check2 & check) != 0) {
				return 0;
			}
			if (check2 == 0 && check == 0) return 1;

			return 2;
		}
		#endregion
		#endregion
		#region 線画
		#region 線の始点と終線の指定長さのオフセット線算出処理

		/// <summary>
		/// 線の始点と終線の指定長さのオフセット線算出処理
		/// </summary>
		/// <param name="ps">始点
		/// <param name="pe">終線
		/// <param name="d">始点との距離
		/// <param name="p0">線の始点からオフセットした座標
		/// <param name="p1">線の終線からオフセットした座標
		/// <returns>void
		public void GetOffsetPoint(Zahyo ps, Zahyo pe, double d, 
			ref Zahyo p0, ref Zahyo p1)
		{
			double[] l0;
			l0 = new double[3];
			// Both outputs are reset first, so a zero-length ps–pe leaves them at default Zahyo
			// values.
			p0 = new Zahyo();
			p1 = new Zahyo();

			if (CalLine(ps, pe, l0)) {
				// Passing −d moves each end against the normal (a, b). Example: ps = (0,0), pe =
				// (2,0) and d = 1 give the normal (0, −2), so the results are (0, 1) and (2, 1).
				this.CalVerticalLine(l0, ps, -(d), ref p0);
				this.CalVerticalLine(l0, pe, -(d), ref p1);
			}
		}
		#endregion
		#region 指定座標及び中心点からのオフセット座標を求める
		/// <summary>
		/// 指定座標及び中心点からのオフセット座標を求める処理
		/// </summary>
		/// <param name="ps">始点
		/// <param name="d">始点との距離
		/// <param name="pc">中心座標
		/// <param name="turn">線の進む方向
		/// <param name="p0">オフセットした座標
		/// <returns>void
		public void GetOffsetPoint(Zahyo ps, double d, Zahyo pc, bool turn, 
			ref Zahyo p0)
		{
			double[] l0;
			l0 = new double[3];
			p0 = new Zahyo();
			if (CalLine(pc, ps, l0)) {
				// The line runs from pc through ps, so the move follows the ray from pc: outward
				// by d when turn is false and inward when it is true. Example: pc = (0,0), ps =
				// (3,0) and d = 1 give (4,0), or (2,0) with turn true. If pc and ps coincide, p0
				// stays at its reset value.
				CalMoveOnLine(l0, ps, (turn == true ? -1 : 1) * d, ref p0);
			}
		}
		#endregion
		#endregion
	}
}
