/*
 * Keeps a list of drawable shapes in layout units and paints them on a GDI+ surface. Element's
 * Make methods build LineData, ArcData, CircleData and BoxData entries, plus TextData entries
 * whose class is defined elsewhere. GetMaxMin measures the range they cover. DrawScale uses that
 * range and DrawArea to set cnvScale and shift the stored coordinates so the layout sits centred
 * in the area. DrawAll then calls each element's DrawOne, which maps points with CnvX and CnvY
 * (layout Y grows upward, screen Y downward from origenY), and RetX and RetY map screen points
 * back; the usual order is set DrawArea, add elements, call DrawScale, then draw.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CutGuide
{
   /// <summary>
   /// Owns the element list and the mapping state (origin, cnvScale, dispScale, CutEnd) that every
   /// DrawOne call reads through the Element passed to it.
   /// </summary>
   public class Element
   {
      /// <summary>
      /// dispScale starts at 1, so the first DrawArea assignment puts the origin at the bottom-left
      /// margin; cnvScale stays 1 until DrawScale runs.
      /// </summary>
      public Element ( Setting env )
      {
         envSet = env;
         this .dispScale = 1.0 ;
      }
      
      public int Count
      {
         get{
            return this .yosoList.Count;
         }
      }
      
      /// <summary>
      /// Returns null for any index outside 0..Count-1; inside that range the entry is cast, so a
      /// non-DrawData object stored through Add raises InvalidCastException here.
      /// </summary>
      public DrawData GetElement ( int index)
      {
         if( index < this.yosoList.Count && index > -1 )
         {
            return (DrawData)this .yosoList[index];
         }
         else
         {
            return null;
         }
      }

      /// <summary>
      /// Accepts any object, but GetElement, GetMaxMin, moveZero and DrawAll all treat entries as
      /// DrawData, so only DrawData instances belong in the list.
      /// </summary>
      public void Add( Object d)
      {
         this.yosoList.Add( d );
      }
      
      public void Clear()
      {
         this.yosoList.Clear();
      }
      
      /// <summary>
      /// Margin, in the same units as DrawArea, between the area's left and bottom edges and the
      /// reset origin; DrawScale's constant 5.0786 equals 2 × YOHAKU × INCH.
      /// </summary>
      private const int YOHAKU = 10;
      
      /// <summary>
      /// DrawScale multiplies area sizes by this factor and then divides it back out when it sets
      /// cnvScale.
      /// </summary>
      private const double INCH = 0.25393;
      
      private Setting envSet;
      
      private System.Drawing.SizeF drawArea;
      
      /// <summary>
      /// Screen units per layout unit, used by the one-argument CnvX, CnvY, RetX and RetY and by
      /// arc, circle and box sizing; only DrawScale changes it.
      /// </summary>
      private double cnvScale = 1;
      
      /// <summary>
      /// Multiplied into cnvScale by DrawScale; the value 1 also makes the DrawArea and DispScale
      /// setters reset the origin.
      /// </summary>
      private double dispScale;
      
      /// <summary>
      /// Screen position that layout point (0,0) maps to; origenY stays at YOHAKU until DrawArea or
      /// OrigenReser moves it near the bottom edge.
      /// </summary>
      private float origenX = YOHAKU, origenY = YOHAKU;
      
      /// <summary>
      /// Setting the area moves the origin to the margin only while dispScale is 1, so an origin
      /// set through OrigenX and OrigenY survives a resize at other scales; for example, a Height
      /// of 320 gives an origenY of 310.
      /// </summary>
      public SizeF DrawArea{
         get{
            return drawArea;
         }
         set{
            drawArea = value;
            if( dispScale == 1 )
            {
               origenX = YOHAKU;
               origenY = drawArea.Height - YOHAKU;
            }
         }
      }
      
      public double CnvScale{
         get{
            return this .cnvScale;
         }
      }
      
      public double DispScale{
         get{
            return this .dispScale;
         }
         // Changing dispScale does not recompute cnvScale, so DrawScale must run again before the
         // new value affects drawing; setting it to 1 also resets the origin.
         set{
            dispScale = value;
            if( dispScale == 1 )
            {
               origenX = YOHAKU;
               origenY = drawArea.Height - YOHAKU;
            }
         }
      }
      
      
      /// <summary>
      /// Setting the origin moves the whole drawing on screen without touching any element's
      /// coordinates.
      /// </summary>
      public float OrigenX{
         get{
            return this .origenX;
         }
         set{
            this .origenX = value;
         }
      }
      
      public float OrigenY{
         get{
            return this .origenY;
         }
         set{
            this .origenY = value;
         }
      }

      /// <summary>
      /// When true, every element's DrawOne strokes in white, and boxes fill in black.
      /// </summary>
      private bool cutEnd = false;
      
      public bool CutEnd{
         get{
            return cutEnd;
         }
         set{
            cutEnd = value;
         }
      }

      /// <summary>
      /// Added to each coordinate that the Make methods receive before the element is stored; it
      /// starts at (0,0).
      /// </summary>
      private Zahyo drawOffset = new Zahyo();
      
      private ArrayList yosoList = new ArrayList();

      /// <summary>
      /// Layout X to screen X: scale by cnvScale, then add origenX; for example, cnvScale 2,
      /// origenX 10 and x 50 give 110.
      /// </summary>
      public float CnvX( double x)
      {
         float dmy = (float)(x * this.cnvScale) + origenX;
         return dmy;
      }
      
      /// <summary>
      /// Same mapping as the one-argument form, but with the caller's scale in place of cnvScale.
      /// </summary>
      public float CnvX( double x, double sc)
      {
         float dmy = (float)(x * sc) + origenX;
         return dmy;
      }
      
      /// <summary>
      /// Layout Y to screen Y, negated because screen Y grows downward while layout Y grows upward
      /// from origenY; for example, cnvScale 2, origenY 310 and y 50 give 210.
      /// </summary>
      public float CnvY( double y)
      {
         float dmy = - (float)( y * this.cnvScale ) + origenY;
         return dmy;
      }
      
      /// <summary>
      /// Same flip as the one-argument form, but with the caller's scale in place of cnvScale.
      /// </summary>
      public float CnvY( double y , double sc)
      {
         float dmy = - (float)( y * sc ) + origenY;
         return dmy;
      }

      /// <summary>
      /// Turns a screen X back into layout X relative to the layout's minimum X. The result is
      /// rounded by Modd2 to MARUME places.
      /// </summary>
      public double RetX( int x )
      {
         Calculation calc = new Calculation();
         double[,] ma = new double[2, 2];
         // Inverts CnvX; for example, a screen x of 110 with origenX 10 and cnvScale 2 gives 50.
         double dmy = (x - origenX) / this.cnvScale;
         //最小値取得
         GetMaxMin(ma);
         // For example, 50 with a minimum X of 5 becomes 45 before rounding.
         dmy -= ma[0, 0];
         calc.Modd2(ref dmy, Calculation.MARUME);
         return dmy;
      }
      
      public double RetX( int x, double sc )
      {
         Calculation calc = new Calculation();
         double[,] ma = new double[2, 2];
         // Inverts CnvX(x, sc), then rounds with Modd2 to MARUME places; for example, x 110,
         // origenX 10 and sc 4 give 25.
         double dmy = (x - origenX) / sc;
         //最小値取得
         GetMaxMin(ma);
         calc.Modd2(ref dmy, Calculation.MARUME);
         return dmy;
      }
      
      public double RetY( int y )
      {
         Calculation calc = new Calculation();
         double[,] ma = new double[2, 2];
         // Inverts CnvY; for example, y 210 with origenY 310 and cnvScale 2 gives 50.
         double dmy = (origenY - y) / this.cnvScale;
         //最大値取得
         GetMaxMin(ma);
         // Measures downward from the current maximum Y; with a maximum of 125 the 50 above
         // becomes 75 before rounding.
         dmy = ma[1,1] - dmy;
         calc.Modd2(ref dmy, Calculation.MARUME);
         return dmy;
      }
      
      public double RetY( int y, double sc )
      {
         Calculation calc = new Calculation();
         double[,] ma = new double[2,  2];
         // Inverts CnvY(y, sc); for example, y 210 with origenY 310 and sc 2 gives 50.
         double dmy = ( origenY - y ) / sc;
         //最大値取得
         GetMaxMin(ma);
         // Subtracts the current minimum Y, so a minimum of 25 turns the 50 above into 25 before
         // rounding.
         dmy -= ma[0,1];
         calc.Modd2(ref dmy, Calculation.MARUME);
         return dmy;
      }
      /// <summary>
      /// データリストにボックス形を作成
      /// </summary>
      /// <param name="x">始点X座標DBL</param>
      /// <param name="y">始点Y座標DBL</param>
      /// <param name="w">長さ DBL</param>
      /// <param name="h">幅　DBL</param>
      public void MakeOneDataBox( double x, double y, double w, double h )
      {
         // The three-argument BoxData form gives a black border of width 1, a LightGreen fill and
         // a drawn border; z itself becomes the box's Start, which moveZero later shifts in place.
         Zahyo z = new Zahyo( drawOffset.X + x, drawOffset.Y + y);
         this.yosoList.Add( new BoxData(z, w , h ) );
      }
      /// <summary>
      /// データリストにボックス形を作成
      /// </summary>
      /// <param name="x">始点X座標DBL</param>
      /// <param name="y">始点Y座標DBL</param>
      /// <param name="w">長さ DBL</param>
      /// <param name="h">幅　DBL</param>
      /// <param name="paintcol">色 INT</param>
      public void MakeOneDataBox( double x, double y, double w, double h,int paintcol )
      {
         Zahyo z = new Zahyo( drawOffset.X + x, drawOffset.Y + y);
         // The border is black and, through the literal 0, of width 0; only the fill colour comes
         // from the caller.
         int c = System.Drawing.Color.Black.ToArgb();
         this.yosoList.Add( new BoxData(z, w , h ,0 , c, paintcol ) );
      }
      /// <summary>
      /// データリストにボックス形を作成
      /// </summary>
      /// <param name="x">始点X座標DBL</param>
      /// <param name="y">始点Y座標DBL</param>
      /// <param name="w">長さ DBL</param>
      /// <param name="h">幅　DBL</param>
      /// <param name="paintcol">色 INT</param>
      /// <param name="waku">枠キを付けない</param>
      public void MakeOneDataBox( double x, double y, double w, double h,int paintcol,bool waku )
      {
         Zahyo z = new Zahyo( drawOffset.X + x, drawOffset.Y + y);
         int c = System.Drawing.Color.Black.ToArgb();
         // Same as the overload above, except that waku decides whether DrawOne strokes the border
         // after filling.
         this.yosoList.Add( new BoxData(z, w , h ,0 , c, paintcol, waku ) );
      }
      /// <summary>
      /// 図形情報ボックス作成
      /// </summary>
      public void MakeOneDataBox2( double x, double y, double w, double h )
      {
         Zahyo z = new Zahyo( drawOffset.X + x, drawOffset.Y + y);
         // Select 1 gives an Aqua fill; MakeOneDataBox3 passes 2 for Khaki, and MakeOneDataBox4
         // passes 3, which is Aqua again.
         this.yosoList.Add( new BoxData(z, w , h, 1 ) );
      }
      
      public void MakeOneDataBox3( double x, double y, double w, double h )
      {
         Zahyo z = new Zahyo( drawOffset.X + x, drawOffset.Y + y);
         this.yosoList.Add( new BoxData(z, w , h, 2 ) );
      }
      
      public void MakeOneDataBox4( double x, double y, double w, double h)
      {
         Zahyo z = new Zahyo( drawOffset.X + x, drawOffset.Y + y);
         this.yosoList.Add( new BoxData(z, w , h, 3 ) );
      }
      
      /// <summary>
      /// 線要素を作成
      /// </summary>
      /// <param name="p1">始点座標　ZAHYO</param>
      /// <param name="p2">終点座標　ZAHYO </param>
      public void MakeOneData( Zahyo p1, Zahyo p2 )
      {
         // Builds fresh Zahyo objects, so the caller's p1 and p2 are never moved by a later
         // moveZero; the line is black, solid and of width 1.
         Zahyo s = new Zahyo( drawOffset.X + p1.X, drawOffset.Y + p1.Y);
         Zahyo e = new Zahyo( drawOffset.X + p2.X, drawOffset.Y + p2.Y);
         this.yosoList.Add( new LineData( s, e ) );
      }
      /// <summary>
      /// 線要素を作成
      /// </summary>
      /// <param name="p1">始点座標　ZAHYO</param>
      /// <param name="p2">終点座標　ZAHYO </param>
      /// <param name="col">色　Int</param>
      public void MakeOneData( Zahyo p1, Zahyo p2 ,int col)
      {
         Zahyo s = new Zahyo( drawOffset.X + p1.X, drawOffset.Y + p1.Y);
         Zahyo e = new Zahyo( drawOffset.X + p2.X, drawOffset.Y + p2.Y);
         // Passes kind 0 (solid) and width 3, so these lines draw thicker than the two-argument
         // form.
         this.yosoList.Add( new LineData( s, e, 0, 3,col ) );
      }

      public void MakeOneData(Zahyo sp, Zahyo ep, Zahyo cp, double radius, bool turn)
      {
         // All three points get the offset; ArcData derives its angles from them once, and since
         // moveZero only translates, those angles stay valid.
         Zahyo s = new Zahyo( drawOffset.X + sp.X, drawOffset.Y + sp.Y);
         Zahyo e = new Zahyo( drawOffset.X + ep.X, drawOffset.Y + ep.Y);
         Zahyo c = new Zahyo( drawOffset.X + cp.X, drawOffset.Y + cp.Y);
         this.yosoList.Add( new ArcData( s, e, c, radius, turn ) );
      }
      /// <summary>
      /// 円要素を作成
      /// </summary>
      /// <param name="cp">中心点 ZAHYO</param>
      /// <param name="radius">半径 DOUBLE</param>
      public void MakeOneDataCir( Zahyo cp, double radius )
      {
         // The circle keeps this new centre object; its kind and width stay at 0, as the
         // two-argument CircleData constructor sets them.
         Zahyo c = new Zahyo( drawOffset.X + cp.X, drawOffset.Y + cp.Y );
         this.yosoList.Add( new CircleData( c, radius ));
      }
      
      /// <summary>
      /// 長方形を作成
      /// </summary>
      public void DrawRec( Zahyo p1, double w, double h)
      {
         // Emits four separate LINE elements, going up, right, down and back to p1, rather than
         // one BOX; each MakeOneData call copies its points, so no corner object is shared.
         this.MakeOneData( p1 , new Zahyo( p1.X, p1.Y + h ));
         this.MakeOneData( new Zahyo( p1.X, p1.Y+h ), new Zahyo( p1.X + w, p1.Y + h ));
         this.MakeOneData( new Zahyo( p1.X+w, p1.Y + h ), new Zahyo( p1.X + w, p1.Y ));
         this.MakeOneData( new Zahyo( p1.X+w, p1.Y ), p1 );
      }

      /// <summary>
      /// 文字データ追加
      /// </summary>
      /// <param name="text">文字列</param>
      /// <param name="p1">左下座標</param>
      /// <param name="width">文字横倍率</param>
      /// <param name="height">文字縦倍率</param>
      /// <param name="fontName">フォント名</param>
      /// <param name="style">文字書式(太字、斜体)</param>
      /// <param name="size">文字の大きさ</param>
      /// <param name="col">表示色</param>
      public void MakeOneData(string text, Zahyo p1, double width, double height,string fontName,byte style,float size,int col,double ang)
      {
         Zahyo c = new Zahyo( drawOffset.X + p1.X, drawOffset.Y + p1.Y );
         // The fourth TextData argument is width × height / 100; for example, a width of 10 and a
         // height of 150 give 15. GetMaxMin reads the stored Width and Height to size the text's
         // range.
         this .yosoList.Add( new TextData( text, c, width , width * height / 100, fontName, style, size,col,ang));
      }
      /// <summary>
      /// 範囲取得
      /// </summary>
      public void GetMaxMin( double[,] val )
      {
         // Minima start at MaxValue and maxima at MinValue, so the first recognised element sets
         // all four.
         double minX,minY,maxX,maxY;
         minX = minY = double.MaxValue;
         maxX = maxY = double.MinValue;
         //線要素
         for( int i = 0; i < this.Count; i++ )
         {
            //個別線要素
            DrawData dat = GetElement(i);
            // Elements are told apart only by their EleFlg string; an element with any other flag
            // adds nothing to the range.
            if( dat.EleFlg == "LINE")
            {
               LineData ld = (LineData)dat;
               //maxX値取得
               maxX = Math.Max( maxX, ld.Start.X );
               maxY = Math.Max( maxY, ld.Start.Y );
               maxX = Math.Max( maxX, ld.End.X );
               maxY = Math.Max( maxY, ld.End.Y );
               //minX値取得
               minX = Math.Min( minX, ld.Start.X );
               minY = Math.Min( minY, ld.Start.Y );
               minX = Math.Min( minX, ld.End.X );
               minY = Math.Min( minY, ld.End.Y );
            }
            else if( dat.EleFlg == "ARC")
            {
               // CalArcRange fills rg, which is read here with row 0 as the minima and row 1 as
               // the maxima, so the arc's full extent counts and not just its end points.
               ArcData ad = (ArcData)dat;
               double[,] rg = new double[2, 2];
               Calculation calc = new Calculation();
               //範囲計算
               calc.CalArcRange( ad, rg );
               //maxX値取得
               maxX = Math.Max( maxX, rg[1,0] );
               maxY = Math.Max( maxY, rg[1,1] );
               //minX値取得
               minX = Math.Min( minX, rg[0,0] );
               minY = Math.Min( minY, rg[0,1] );
            }
            else if( dat.EleFlg == "CIRCLE")
            {
               CircleData cd = (CircleData)dat;
               // A circle spans its centre plus or minus its radius on both axes.
               maxX = Math.Max( maxX, cd.Center.X + cd.Radius );
               maxY = Math.Max( maxY, cd.Center.Y + cd.Radius );
               minX = Math.Min( minX, cd.Center.X - cd.Radius );
               minY = Math.Min( minY, cd.Center.Y - cd.Radius );
            }
            else if( dat.EleFlg == "BOX" )
            {
               // Start and Start plus size both feed the maxima and the minima, so a box with a
               // negative width or height still yields the right range.
               BoxData bd = (BoxData)dat;
               //maxX値取得
               maxX = Math.Max( maxX, bd.Start.X );
               maxY = Math.Max( maxY, bd.Start.Y );
               maxX = Math.Max( maxX,bd.Start.X + bd.BoxWidth );
               maxY = Math.Max( maxY,bd.Start.Y + bd.BoxHeight );
               //minX値取得
               minX = Math.Min( minX, bd.Start.X );
               minY = Math.Min( minY, bd.Start.Y );
               minX = Math.Min( minX, bd.Start.X + bd.BoxWidth);
               minY = Math.Min( minY, bd.Start.Y + bd.BoxHeight);
            }
            else if( dat.EleFlg == "TEXT" )
            {
               TextData bd = (TextData)dat;
               //maxX値取得
               maxX = Math.Max( maxX,bd.Start.X + bd.Width );
               maxY = Math.Max( maxY,bd.Start.Y + bd.Height );
               //minX値取得
               minX = Math.Min( minX, bd.Start.X );
               minY = Math.Min( minY, bd.Start.Y );
            }
         }
         // With no recognised element the sentinels remain, and every value falls back to 0,
         // including for an empty list.
         if( minX == double.MaxValue )
         {minX = 0;}
         if( minY == double.MaxValue )
         {minY = 0;}
         if( maxX == double.MinValue )
         {maxX = 0;}
         if( maxY == double.MinValue )
         {maxY = 0;}
         
         // The caller supplies a 2×2 array: row 0 gets min X and min Y, row 1 gets max X and max
         // Y.
         val[0,0] = minX;
         val[0,1] = minY;
         val[1,0] = maxX;
         val[1,1] = maxY;
      }

      public void DrawScale()
      {
         //描画領域
         double w = drawArea.Width * INCH - 5.0786;
         // w and h are the area in layout units less two margins; for example, 420 × 320 gives w
         // 101.572 and h 76.179.
         double h = drawArea.Height * INCH - 5.0786;
         double[,] ma = new double[2, 2];
         //最大値取得
         GetMaxMin(ma);
         double dy = ma[1,1] - ma[0,1];
         double dx = ma[1,0] - ma[0,0];
         //縁を引いたワークサイズから何倍で書くか計算
         double sy = dy / h;
         double sx = dx / w;
         double rat = 1;
         // The larger ratio is taken so the range fits on both axes. cnvScale then becomes
         // dispScale / (INCH × rat), which in the example is 1 / (0.25393 × 1.969) ≈ 2. A range of
         // zero size gives a rat of 0 and an infinite cnvScale.
         if( sy > sx )
         {rat = sy;}
         else
         {rat = sx;}
         //変換係数計算
         cnvScale = dispScale / (INCH * rat);
         //Ｘのオフセット計算
         double offX = ma[0,0] - (w * rat - dx) / 2;
         //Ｙのオフセット計算
         double offY = ma[0,1] - (h * rat - dy) / 2;

         // The offsets split the spare room evenly: X has none in the example, so offX equals min
         // X, while Y has 150 − 100, so offY is min Y − 25. The range ends at X 0..200 and Y
         // 25..125, which map to screen X 10..410 and Y 260..60. Because moveZero changes the
         // stored points, a second run on the same elements yields zero offsets.
         moveZero( offX, offY);
         
      }
      /// <summary>
      /// 書きます
      /// </summary>
      public void DrawAll( System.Drawing.Graphics g )
      {
         // Draws in list order, so later elements paint over earlier ones.
         for( int i = 0; i < this.Count; i++ )
         {
            DrawData dat = GetElement(i);
            dat.DrawOne(g, this);
         }
      }

      public void OrigenReser()
      {
         // Resets the origin to the bottom-left margin whatever dispScale is, unlike the DrawArea
         // and DispScale setters.
         origenX = YOHAKU;
         origenY = drawArea.Height - YOHAKU;
      }
      
      /// <summary>
      /// Subtracts the offsets from each stored point in place; radii, box and text sizes and arc
      /// angles are left alone because only a translation is applied. A Zahyo object held by two
      /// elements would be shifted once for each of them.
      /// </summary>
      private void moveZero( double offX, double offY)
      {
         for( int i = 0; i < this.Count; i ++ )
         {
            DrawData dat = GetElement(i);
            if( dat.EleFlg == "LINE")
            {
               LineData ld = (LineData)dat;
               ld.Start.X -= offX;
               ld.End.X   -= offX;
               ld.Start.Y -= offY;
               ld.End.Y   -= offY;
            }
            else if( dat.EleFlg == "ARC")
            {
               ArcData ad = (ArcData)dat;
               ad.Start.X -= offX;
               ad.End.X   -= offX;
               ad.Center.X -=offX;
               ad.Start.Y -= offY;
               ad.End.Y   -= offY;
               ad.Center.Y -=offY;
            }
            else if( dat.EleFlg == "CIRCLE")
            {
               CircleData cd = (CircleData)dat;
               cd.Center.X -=offX;
               cd.Center.Y -=offY;
            }
            else if( dat.EleFlg == "BOX")
            {
               BoxData bd = (BoxData)dat;
               bd.Start.X -= offX;
               bd.Start.Y -= offY;
            }
            else if( dat.EleFlg == "TEXT" )
            {
               TextData bd = (TextData)dat;
               bd.Start.X -= offX;
               bd.Start.Y -= offY;
            }
         }
      }
      
      
   }
   
   /// <summary>
   /// Mutable point with public fields; elements keep Zahyo references, so changing one in place
   /// moves every element that holds it.
   /// </summary>
   public class Zahyo{
      public double X;
      public double Y;
      public Zahyo( double X, double Y)
      {
         this.X = X;
         this.Y = Y;
      }
      public Zahyo()
      {
         this.X = 0.0;
         this.Y = 0.0;
      }
      /// <summary>
      /// 2つのzahyoが等しい
      /// </summary>
      /// <param name="z2">相手</param>
      /// <returns>判定</returns>
      public bool Equal( Zahyo z2 )
      {
         // Each axis may differ by up to 0.0001 inclusive; for example, (1, 2) and (1.0001, 2)
         // count as equal.
         if( Math.Abs( this.X - z2.X ) <= 0.0001 && Math.Abs( this.Y - z2.Y ) <= 0.0001 )
         {return true;}
         else
         {return false;}
      }
      
      /// <summary>
      /// Zahyoを複製
      /// </summary>
      /// <returns>zahyo</returns>
      public Zahyo Clone()
      {
         // Gives an independent object, so shifting the copy leaves the original where it was.
         Zahyo ret = new Zahyo();
         ret.X = this.X;
         ret.Y = this.Y;
         return ret;
      }
   }
   /// <summary>
   /// 描画要素　
   /// </summary>
   public class DrawData{
      
      /// <summary>
      /// Every subclass constructor shown calls this one implicitly, which leaves envSet and ele
      /// null.
      /// </summary>
      public DrawData()
      {
         
      }
      
      /// <summary>
      /// This is the only constructor that sets ele, which DrawData.DrawAll depends on.
      /// </summary>
      public DrawData( Setting env, Element el )
      {
         this.ele = el;
         this.envSet = env;
      }
      
      public int Col{
         get{
            return this.col;
         }
         set{
            this.col = value;
         }
      }
      
      protected Setting envSet;
      
      protected Element ele;
      
      protected Calculation calc = new Calculation();
      
      /// <summary>
      /// Each shown subclass constructor sets this to LINE, ARC, CIRCLE or BOX; Element casts on
      /// this string, so it must match the real type.
      /// </summary>
      public string EleFlg;

      /// <summary>
      /// An ARGB value kept as an int; DrawOne turns it back into a Color with Color.FromArgb.
      /// </summary>
      private int col;
      
      /// <summary>
      /// The base does nothing; each override maps its points through the Element passed in, not
      /// through the ele field.
      /// </summary>
      public virtual void DrawOne( System.Drawing.Graphics g, Element ele )
      {
         
      }
      
      /// <summary>
      /// The base returns a DrawData with no EleFlg; none of the overrides shown use the layer
      /// argument.
      /// </summary>
      public virtual DrawData EleCopy( string layer )
      {
         return new DrawData();
      }
      
      /// <summary>
      /// Draws every element of ele, the Element given to the two-argument constructor, each
      /// against that same Element.
      /// </summary>
      public void DrawAll( System.Drawing.Graphics g )
      {
         for( int i = 0; i < this.ele.Count; i++ )
         {
            DrawData dat = ele.GetElement(i);
            dat.DrawOne(g, ele);
         }
      }
   }
   /// <summary>
   /// 線要素
   /// </summary>
   public class LineData : DrawData
   {
      /// <summary>
      /// Stores s and e by reference, so moveZero later shifts these very objects.
      /// </summary>
      public LineData( Zahyo s, Zahyo e )
      {
         this.EleFlg = "LINE";
         this.st = s;
         this.en = e;
         this.kind = 0;
         this.width = 1;
         this.Col = System.Drawing.Color.Black.ToArgb();
      }
      
      public LineData( Zahyo s, Zahyo e ,byte kind, byte width,int col)
      {
         this.EleFlg = "LINE";
         this.st = s;
         this.en = e;
         this.kind = kind;
         this.width = width;
         this.Col = col;
      }
      
      public LineData( double sx, double sy, double ex, double ey, byte kind, byte width, int col )
      {
         this.EleFlg = "LINE";
         // Writes into the fresh Zahyo objects created by the field initialisers.
         this.st.X = sx;
         this.st.Y = sy;
         this.en.X = ex;
         this.en.Y = ey;
         this.kind = kind;
         this.width = width;
         this.Col = col;
      }
      
      private Zahyo st = new Zahyo();
      
      private Zahyo en = new Zahyo();
      
      private byte width;
      
      private byte kind;
      
      public Zahyo Start{
         get{
            return this.st;
         }
      }

      public Zahyo End{
         get{
            return this.en;
         }
      }

      public byte Width{
         get{
            return this.width;
         }
         set{
            this.width = value;
         }
      }

      public byte Kind{
         get{
            return this.kind;
         }
         set{
            this.kind = value;
         }
      }
      
      public override void DrawOne( System.Drawing.Graphics g, Element ele )
      {
         // Endpoints are mapped with cnvScale, so DrawScale must have run for the line to land
         // inside the area.
         PointF sp = new PointF( ele.CnvX( this.st.X ), ele.CnvY( this.st.Y ));
         PointF ep = new PointF( ele.CnvX( this.en.X ), ele.CnvY( this.en.Y ));
         try{
            System.Drawing.Color col = System.Drawing.Color.FromArgb(this.Col);
            // GDI+ multiplies DashPattern entries by the pen width, so dividing by width keeps one
            // pattern unit at 6 screen units; for example, width 2 gives a dashRat of 3, which the
            // pen scales back to 6.
            float dashRat = 6.0f / this.width;
            //切断済みの描画
            if( ele.CutEnd )
            {
               col = System.Drawing.Color.FromArgb(System.Drawing.Color.White.ToArgb());
            }
            System.Drawing.Pen p = new System.Drawing.Pen( col, this.width);
            // Only the low four bits of Kind pick the pattern: 0 is solid, 1 even dashes, 2 a long
            // dash with one short, 3 a long dash with two shorts, and any other value solid.
            switch( this.Kind & 0x0f )
            {
               case 0:
                  p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                  break;
                  
               case 1:
                  p.DashPattern = new float[]{(1)*dashRat,(1)*dashRat};
                  break;
                  
               case 2:
                  p.DashPattern = new float[]{(4)*dashRat,(1)*dashRat,(1)*dashRat,(1)*dashRat};
                  break;
               case 3:
                  p.DashPattern = new float[]{(4)*dashRat,(1)*dashRat,(1)*dashRat,(1)*dashRat,(1)*dashRat,(1)*dashRat };
                  break;
                  
               default:
                  p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                  break;
            }
            // Any exception inside the try is dropped, and the line is then not drawn.
            g.DrawLine( p, sp, ep );
            p.Dispose();
         }
         catch
         {
            
         }
      }
      /// <summary>
      /// EleCopy
      /// </summary>
      /// <param name="layer">指定レイヤ</param>
      /// <returns>レイヤの要素</returns>
      public override DrawData EleCopy(string layer)
      {
         // The copy is built from this line's own Zahyo objects, so moving one line moves the
         // other.
         LineData ld = new LineData( this.st,this.en,this.kind,this.width,this.Col);
         return ld ;
      }
   }
   /// <summary>
   /// 円弧要素
   /// </summary>
   public class ArcData : DrawData
   {
      private Zahyo sp = new Zahyo();
      private Zahyo ep = new Zahyo();
      private Zahyo cp = new Zahyo();
      /// <summary>
      /// startAngle and sweepAngle are computed once in the constructor; the Start, End and Center
      /// setters swap points without recomputing them.
      /// </summary>
      private float startAngle;
      private float sweepAngle;
      private byte width;
      private byte kind;

      private double radius;

      private bool turn;

      public ArcData( Zahyo sp, Zahyo ep, Zahyo cp, double radius, bool turn  )
      {
         this.EleFlg = "ARC";
         this.sp = sp;
         this.ep = ep;
         this.cp = cp;
         this.radius = radius;
         this.turn = turn;
         this.kind = 0;
         this.width = 1;
         this.Col = System.Drawing.Color.Black.ToArgb();
         //角度を計算
         calc.CalArcAngle( this.sp, this.ep, this.cp, this.turn, ref this.startAngle, ref this.sweepAngle);
         // A near-zero sweep becomes 360, so an arc whose ends coincide draws as a full circle.
         if( Math.Abs(sweepAngle) < 0.0001 )
         {
            this.sweepAngle = 360;
         }
      }
      
      public ArcData( Zahyo sp, Zahyo ep, Zahyo cp, double radius, bool turn, byte kind, byte width, int col )
      {
         this.EleFlg = "ARC";
         this.sp = sp;
         this.ep = ep;
         this.cp = cp;
         this.radius = radius;
         this.turn = turn;
         this.kind = kind;
         this.width = width;
         this.Col = col ;
         //角度を計算
        calc.CalArcAngle( this.sp, this.ep, this.cp, this.turn, ref this.startAngle, ref this.sweepAngle);
         if( Math.Abs(sweepAngle) < 0.0001 )
         {
            this.sweepAngle = 360;
         }
      }
      
      public ArcData( double sx, double sy, double ex, double ey, double cx, double cy, double radius, bool turn, byte kind, byte width, int col )
      {
         this.EleFlg = "ARC";
         this.sp.X = sx;
         this.sp.Y = sy;
         this.ep.X = ex;
         this.ep.Y = ey;
         this.cp.X = cx;
         this.cp.Y = cy;
         this.radius = radius;
         this.turn = turn;
         this.kind = kind;
         this.width = width;
         this.Col = col ;
         //角度を計算
         calc.CalArcAngle( this.sp, this.ep, this.cp, this.turn, ref this.startAngle, ref this.sweepAngle);
         if( Math.Abs(sweepAngle) < 0.0001 )
         {
            this.sweepAngle = 360;
         }
      }
      
      public float StartAngle{
         get{
            return this.startAngle;
         }
      }
      
      public float SweepAngle{
         get{
            return this.sweepAngle;
         }
      }
      
      public byte Kind{
         get{
            return this.kind;
         }
         set{
            this.kind = value;
         }
      }
      
      public byte Width{
         get{
            return this.width;
         }
         set{
            this.width = value;
         }
      }

      public Zahyo Start{
         get{
            return this.sp;
         }
         set{
            this.sp = value;
         }
      }

      public Zahyo End{
         get{
            return this.ep;
         }
         set{
            this.ep = value;
         }
      }

      public Zahyo Center{
         get{
            return this.cp;
         }
         set{
            this.cp = value;
         }
      }

      public double Radius{
         get{
            return this.radius;
         }
         set{
            this.radius = value;
         }
      }

      public bool Turn{
         get{
            return this.turn;
         }
         set{
            this.turn = value;
         }
      }
      
      public override void DrawOne( System.Drawing.Graphics g, Element ele )
      {
         try{
            System.Drawing.Color col = System.Drawing.Color.FromArgb(this.Col);
            float dashRat = 6.0f / this.width;
            //切断済みの描画
            if( ele.CutEnd )
            {
               col = System.Drawing.Color.FromArgb(System.Drawing.Color.White.ToArgb());
            }
            System.Drawing.Pen p = new System.Drawing.Pen( col, this.width);
            // Unlike LineData, the whole kind byte picks the pattern, so any value above 3 draws
            // solid.
            switch( this.kind )
            {
               case 0:
                  p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                  break;
                  
               case 1:
                  p.DashPattern = new float[]{(1)*dashRat,(1)*dashRat};
                  break;
                  
               case 2:
                  p.DashPattern = new float[]{(4)*dashRat,(1)*dashRat,(1)*dashRat,(1)*dashRat};
                  break;
               case 3:
                  p.DashPattern = new float[]{(4)*dashRat,(1)*dashRat,(1)*dashRat,(1)*dashRat,(1)*dashRat,(1)*dashRat };
                  break;
               default:
                  p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                  break;
            }
            // The radius is scaled by cnvScale and the centre is mapped, giving the square that
            // GDI+ DrawArc takes: its top-left is the centre minus r, and its side is 2r.
            float r = (float)(this.radius * ele.CnvScale );
            g.DrawArc( p, ele.CnvX(this.cp.X) - r , ele.CnvY(this.cp.Y) - r , r * 2 , r * 2, this.startAngle, this.sweepAngle);
            p.Dispose();
         }
         catch
         {
            
         }
      }
      /// <summary>
      /// EleCopy
      /// </summary>
      /// <param name="layer">指定レイヤ</param>
      /// <returns>レイヤの要素</returns>
      public override DrawData EleCopy(string layer)
      {
         // The copy gets this arc's point objects and recomputes its angles from them.
         ArcData ad = new ArcData( this.sp,this.ep,this.cp,this.radius,this.turn,this.kind,this.width,this.Col);
         return ad ;
      }
   }
   /// <summary>
   /// 円要素
   /// </summary>
   public class CircleData : DrawData
   {
      /// <summary>
      /// kind and width stay at 0 here, so DrawOne uses a solid pen of width 0.
      /// </summary>
      public CircleData( Zahyo cp, double radius )
      {
         this.EleFlg = "CIRCLE";
         this.Col = System.Drawing.Color.Black.ToArgb();
         this.cp = cp;
         this.radius = radius;
      }

      public CircleData( Zahyo cp, double radius ,byte kind, byte width, int col)
      {
         this.EleFlg = "CIRCLE";
         this.kind = kind;
         this.width = width;
         this.Col = col;
         this.cp = cp;
         this.radius = radius;
      }
      
      public CircleData( double cx, double cy, double radius, byte kind, byte width, int col)
      {
         this.EleFlg = "CIRCLE";
         this.kind = kind;
         this.width = width;
         this.Col = col;
         this.cp.X = cx;
         this.cp.Y = cy;
         this.radius = radius;
      }
      
      private Zahyo cp = new Zahyo();
      
      private byte kind;
      
      private byte width;
      
      private double radius;
      
      public byte Kind{
         get{
            return this.kind;
         }
         set{
            this.kind = value;
         }
      }
      
      public byte Width{
         get{
            return this.width;
         }
         set{
            this.width = value;
         }
      }
      
      public Zahyo Center{
         get{
            return this.cp;
         }
         set{
            this.cp = value;
         }
         
      }
      
      public double Radius{
         get{
            return this.radius;
         }
         set{
            this.radius = value;
         }
      }
      
      public override void DrawOne( System.Drawing.Graphics g, Element ele )
      {
         try{
            System.Drawing.Color col = System.Drawing.Color.FromArgb(this.Col);
            float dashRat = 6.0f / this.width;
            //切断済みの描画
            if( ele.CutEnd )
            {
               col = System.Drawing.Color.FromArgb(System.Drawing.Color.White.ToArgb());
            }
            System.Drawing.Pen p = new System.Drawing.Pen( col, this.width);
            switch( this.kind )
            {
               case 0:
                  p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                  break;
                  
               case 1:
                  p.DashPattern = new float[]{(1)*dashRat,(1)*dashRat};
                  break;
                  
               case 2:
                  p.DashPattern = new float[]{(4)*dashRat,(1)*dashRat,(1)*dashRat,(1)*dashRat};
                  break;
               case 3:
                  p.DashPattern = new float[]{(4)*dashRat,(1)*dashRat,(1)*dashRat,(1)*dashRat,(1)*dashRat,(1)*dashRat };
                  break;
               default:
                  p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                  break;
            }
            // Nothing is drawn for a zero or negative radius, but the pen is still disposed.
            if( radius > 0 )
            {
               float r = (float)(this.radius * ele.CnvScale );
               g.DrawEllipse( p, ele.CnvX(this.cp.X) - r , ele.CnvY(this.cp.Y) - r , r * 2 , r * 2);
            }
            p.Dispose();
         }
         catch
         {
            
         }
      }
   }
   /// <summary>
   /// ボックス要素
   /// </summary>
   public class BoxData : DrawData
   {
      /// <summary>
      /// Default box: a black border of width 1, a LightGreen fill, and waku true, so the border is
      /// drawn.
      /// </summary>
      public BoxData( double x, double y, double w, double h )
      {
         this.EleFlg = "BOX";
         this.st.X = x;
         this.st.Y = y;
         this.boxWidth = w;
         this.boxHeight = h;
         this.width = 1;
         this.Col = System.Drawing.Color.Black.ToArgb();
         this.paintCol = System.Drawing.Color.LightGreen.ToArgb();
      }
      
      public BoxData( double x, double y, double w, double h , int sel)
      {
         this.EleFlg = "BOX";
         this.st.X = x;
         this.st.Y = y;
         this.boxWidth = w;
         this.boxHeight = h;
         this.width = 1;
         this.Col = System.Drawing.Color.Black.ToArgb();
         this.paintCol = System.Drawing.Color.LightGreen.ToArgb();
         this.select = sel;
      }
      
      public BoxData( Zahyo p, double w, double h )
      {
         this.EleFlg = "BOX";
         this.st = p;
         this.boxWidth = w;
         this.boxHeight = h;
         this.width = 1;
         this.Col = System.Drawing.Color.Black.ToArgb();
         this.paintCol = System.Drawing.Color.LightGreen.ToArgb();
         
      }
      
      public BoxData( Zahyo p, double w, double h ,int sel)
      {
         this.EleFlg = "BOX";
         this.st = p;
         this.boxWidth = w;
         this.boxHeight = h;
         this.width = 1;
         this.Col = System.Drawing.Color.Black.ToArgb();
         // Select 1 and 3 fill Aqua, 2 fills Khaki, and any other value fills LightGreen.
         if( sel == 1)
         {
            this.paintCol = System.Drawing.Color.Aqua.ToArgb();
         }
         else if( sel == 2)
         {
            this.paintCol = System.Drawing.Color.Khaki.ToArgb();
         }
         else if( sel == 3)
         {
            this.paintCol = System.Drawing.Color.Aqua.ToArgb();
         }
         else
         {
            this.paintCol = System.Drawing.Color.LightGreen.ToArgb();
         }
         this.select = sel;
      }
      
      public BoxData( Zahyo p, double w, double h ,byte width, int col, int paintcol)
      {
         this.EleFlg = "BOX";
         this.st = p;
         this.boxWidth = w;
         this.boxHeight = h;
         this.width = width;
         this.Col = col;
         this.paintCol = paintcol;
      }
      
      public BoxData( Zahyo p, double w, double h ,byte width, int col, int paintcol,bool waku)
      {
         this.EleFlg = "BOX";
         this.st = p;
         this.boxWidth = w;
         this.boxHeight = h;
         this.width = width;
         this.Col = col;
         this.paintCol = paintcol;
         this.waku = waku;
      }
      
      private byte width;
      private Zahyo st = new Zahyo();
      private double boxWidth;
      private double boxHeight;
      private int paintCol;
      private int select;
      /// <summary>
      /// Only the seven-argument constructor can set this to false; it controls only the border, as
      /// the fill is always painted.
      /// </summary>
      private bool waku = true;
      
      public Zahyo Start{
         get{
            return this.st;
         }
      }
      
      public double BoxWidth{
         get{
            return this.boxWidth;
         }
         set{
            this.boxWidth = value;
         }
      }
      
      public double BoxHeight{
         get{
            return this.boxHeight;
         }
         set{
            this.boxHeight = value;
         }
      }
      
      public byte Width{
         get{
            return width;
         }
         set{
            this.width = value;
         }
      }
      
      public int PaintCol{
         get{
            return this.paintCol;
         }
         set{
            this.paintCol = value;
         }
      }
      
      public int Select{
         get{
            return this.select;
         }
         set{
            this.select = value;
         }
      }
      
      public override void DrawOne( System.Drawing.Graphics g, Element ele )
      {
         //自分の座標
         PointF sp = new PointF( ele.CnvX( this.st.X), ele.CnvY( this.st.Y ));
         // Start is the bottom-left corner in layout units and, after the Y flip, also on screen,
         // so the rectangle's top is sp.Y − h; for example, an sp.Y of 260 with a height of 20 at
         // scale 2 gives a top of 220.
         try{
            //色の選択
            System.Drawing.Color col = System.Drawing.Color.FromArgb(this.Col);
            //切断済みの描画
            if( ele.CutEnd )
            {
               col = System.Drawing.Color.FromArgb(System.Drawing.Color.White.ToArgb());
               // In cut mode the border turns white, and the stored fill colour field is set to
               // black.
               this.paintCol = System.Drawing.Color.Black.ToArgb();
            }
            System.Drawing.Pen p = new System.Drawing.Pen( col, this.width);
            System.Drawing.SolidBrush sb = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(this.paintCol));
            
            float w = (float)(this.boxWidth * ele.CnvScale);
            float h = (float)(this.boxHeight * ele.CnvScale);
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            // The fill is painted first so the border, when drawn, lies on top of it.
            g.FillRectangle(sb, sp.X , sp.Y - h , w , h );
            if( waku )
            {
               g.DrawRectangle(p,sp.X , sp.Y - h , w , h );
            }
            p.Dispose();
            sb.Dispose();
         }
         catch
         {
            
         }
      }
      /// <summary>
      /// EleCopy
      /// </summary>
      /// <param name="layer">指定レイヤ</param>
      /// <returns>レイヤの要素</returns>
      public override DrawData EleCopy(string layer)
      {
         // The copy takes over the position, size, border and fill values and holds this box's
         // Start object.
         BoxData bd = new BoxData( this.st,this.boxWidth,this.boxHeight,this.width,this.Col,this.paintCol);
         return bd ;
      }
      
   }
}
