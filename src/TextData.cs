/*
 * Draws a text string as a drawing element on a System.Drawing Graphics surface, rotated by an
 * angle in degrees about its start point. DrawOne first rebuilds the text's outline polygon
 * through setTextArea and stores it in poArray, which PoArray exposes. It then picks a colour from
 * the element's CutEnd state and draws the string centred on the converted start point. Font sizes
 * are given in millimetres, and coordinates pass through the Element's CnvX, CnvY and CnvScale.
 */
using System;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CutGuide
{
    public class TextData : DrawData
    {
        public string FontName;
        /// <summary>
        /// Cast to System.Drawing.FontStyle whenever a font is created, so its bits follow that
        /// enum's flags.
        /// </summary>
        public byte FontStyle;
        public float FontSize;
        private String strdata;
        private double angle;
        PointF[] poArray = new PointF[5];
        private double height;
        private double width;
        private Zahyo connectPoint;
        private double connectPosition;
        private double drawAngle;

        public bool Dimension;

        private Zahyo st = new Zahyo();

        /// <summary>
        /// This constructor leaves Height, Width and DrawAngle at 0 and ConnectPoint null. The
        /// second constructor sets ConnectPoint to the same Zahyo object as Start.
        /// </summary>
        public TextData(string strdata, Zahyo s, string fontName, byte style, float size, int col,double ang)
        {
            EleFlg = "TEXT";
            Col = col;
            FontName = fontName;
            FontStyle = style;
            FontSize = size;
            st = s;
            this.strdata = strdata;
            this.angle = ang;
            Dimension = false;
        }

        public TextData(string strdata, Zahyo s, double width,double height,string fontName, byte style, float size, int col,double ang)
        {
            EleFlg = "TEXT";
            Col = col;
            FontName = fontName;
            FontStyle = style;
            FontSize = size;
            st = s;
            this.height = height;
            this.width = width;
            this.strdata = strdata;
            this.angle = ang;
            drawAngle = 0;
            ConnectPoint = s;
            ConnectPosition = 0;
            Dimension = false;
        }

        public String Strdata
        {
            get { return strdata; }
            set { strdata = value; }
        }

        public double Ang
        {
            get { return angle; }
            set { angle = value; }
        }

        public PointF[] PoArray
        {
            get { return poArray; }
        }

        public Zahyo Start
        {
            get { return st; }
            set { st = value; }
        }

        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        public double Width
        {
            get { return width; }
            set { width = value; }
        }

        public Zahyo ConnectPoint
        {
            get { return connectPoint; }
            set { connectPoint = value; }
        }

        public double ConnectPosition
        {
            get { return connectPosition; }
            set { connectPosition = value; }
        }

        public double DrawAngle
        {
            get { return drawAngle; }
            set { drawAngle = value; }
        }

        public override void DrawOne(Graphics g, Element ele)
        {
            // Recomputed on every draw, so PoArray reflects the graphics and scale of the most
            // recent DrawOne call.
            poArray = setTextArea(g, ele);
            //範囲を求める
            double[,] area = new double[2, 2];
            calTextRange(poArray, area);

            try
            {
                // The literal "済" is drawn only when ele.CutEnd is true. Any other text is drawn
                // in white once the element is cut, and the white is stored in the Col field
                // itself, so it remains after this call.
                if (strdata == "済")
                {
                    if (!ele.CutEnd) return;
                }
                else
                {
                    if (ele.CutEnd) Col = Color.White.ToArgb();
                }
                System.Drawing.Pen p = new System.Drawing.Pen(Color.FromArgb(Col));

                System.Drawing.SolidBrush foreBrush = new System.Drawing.SolidBrush(Color.FromArgb(Col));
                float fontsize = FontSize;
                // Nothing is drawn when FontSize is 1 or less.
                if (fontsize > 1)
                {
                    System.Drawing.Font foreFont = new System.Drawing.Font(FontName, fontsize, (FontStyle)FontStyle, GraphicsUnit.Millimeter);

                    SizeF fsize = g.MeasureString(strdata, foreFont);

                    System.Drawing.PointF foreString = new System.Drawing.PointF((float)ele.CnvX(st.X), (float)ele.CnvY(st.Y));
                    Matrix mat = new Matrix();

                    // Rotates by the negated angle about the start point in device coordinates.
                    // Assigning this matrix replaces the previous g.Transform, which is kept in
                    // pmat and restored after drawing.
                    mat.RotateAt(-(float)angle, foreString, MatrixOrder.Append);
                    Matrix pmat = g.Transform;
                    g.Transform = mat;

                    PointF offsetPf = CnvCoordinate(angle, pmat.OffsetX, pmat.OffsetY);
                    // This overwrites both components computed on the line above, so that result
                    // is discarded. The string is drawn in the frame already rotated about the
                    // start point, so the offset is (width/2, height/2) at every angle, which
                    // centres the text on the start point.
                    offsetPf.X = fsize.Width / 2;
                    offsetPf.Y = fsize.Height / 2;

                    // Example: a string measured as 40 by 10 with foreString at (100, 50) is drawn
                    // from (80, 45).
                    g.DrawString(strdata, foreFont, foreBrush, foreString.X - offsetPf.X, foreString.Y - offsetPf.Y);
                    g.Transform = pmat;
                    pmat.Dispose();
                    mat.Dispose();
                    foreFont.Dispose();
                }
                else
                {
                    fontsize = (float)(FontSize * 0.236 * ele.CnvScale);
                }
                p.Dispose();
                foreBrush.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rotates (dx, dy) by rad, taken from calc.AngtoPI, using x' = dx·cos − dy·sin and y' =
        /// dx·sin + dy·cos. Example: rad = π/2 turns (1, 0) into about (0, 1).
        /// </summary>
        public PointF CnvCoordinate(double ang, float dx, float dy)
        {
            double rad = calc.AngtoPI(ang);

            double x = dx * Math.Cos(rad) - dy * Math.Sin(rad);
            double y = dx * Math.Sin(rad) + dy * Math.Cos(rad);

            return new PointF((float)x, (float)y);
        }
        /// <summary>
        /// Converts degrees to radians: 180 gives π and 90 gives π/2.
        /// </summary>
        public double AngtoPI(double d)
        {
            return (d / 180 * Math.PI);
        }

        /// <summary>
        /// テキスト座標から範囲を求める。
        /// </summary>
        /// <param name="pa"></param>
        /// <param name="area"></param>
        private void calTextRange(PointF[] pa, double[,] area)
        {
            // Only the four corners are read, because index 4 repeats index 0. Each bound is
            // combined with the value already in area, so the caller's initial contents take part
            // in the min and max.
            for (int i = 0; i < 4; i++)
            {
                area[1, 0] = Math.Max(area[1, 0], pa[i].X);
                area[1, 1] = Math.Max(area[1, 1], pa[i].Y);

                area[0, 0] = Math.Min(area[0, 0], pa[i].X);
                area[0, 1] = Math.Min(area[0, 1], pa[i].Y);
            }
        }

        private PointF[] setTextArea(Graphics g, Element ele)
        {
            PointF[] areaPoint = new PointF[5];
            // The font size is scaled by 0.236 and by CnvScale before measuring. The measured size
            // is divided by CnvScale again below, to give lengths in the same units as st.
            float fontsize = (float)(FontSize * 0.236 * ele.CnvScale);
            System.Drawing.Font foreFont2 = new System.Drawing.Font(FontName, fontsize, (FontStyle)FontStyle, GraphicsUnit.Millimeter);

             SizeF fsize = g.MeasureString(strdata, foreFont2);
            foreFont2.Dispose();

            float hei = (float)(fsize.Height / ele.CnvScale);
            float wid = (float)(fsize.Width / ele.CnvScale);

            // Example: st (10, 20) with a measured size of 50 by 12 at CnvScale 2 gives wid 25 and
            // hei 6. The unrotated corners are then (10, 20), (10, 26), (35, 26) and (35, 20),
            // with the first repeated to close the outline.
            areaPoint[0] = new PointF((float)st.X, (float)st.Y);
            areaPoint[1] = new PointF((float)st.X , (float)st.Y + hei);
            areaPoint[2] = new PointF((float)st.X + wid, (float)st.Y + hei);
            areaPoint[3] = new PointF((float)st.X + wid, (float)st.Y);
            areaPoint[4] = areaPoint[0];

            // Corners 1 to 3 are passed by ref to calc.CnvCoordinate with -angle and corner 0.
            // Corner 0 and its repeat at index 4 are not passed and stay at the start point.
            calc.CnvCoordinate(-angle, areaPoint[0], ref areaPoint[1]);
            calc.CnvCoordinate(-angle, areaPoint[0], ref areaPoint[2]);
            calc.CnvCoordinate(-angle, areaPoint[0], ref areaPoint[3]);

            return areaPoint;
        }
    }
}
