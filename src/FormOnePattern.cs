/*
 * Shows one cut-layout pattern at a time and lets the user inspect and update it. The caller fills
 * Cd, Now, Max and DispDataList, then shows the form, and Load reads those values. Each shown
 * pattern is rebuilt into the Element object `ele` from `cd` and drawn into the picture box bitmap
 * by dispData, which every handler calls after changing state. Clicks set per-piece selection
 * flags (Sele, and Sele2 in measure mode) stored inside cd's HaichiDetail items, so those flags
 * are state shared by drawing, info display and measuring. "Cut complete" and "reprocess" change
 * the remaining counts (Zan) of the pattern, its board and its pieces.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;

namespace CutGuide {
	public partial class FormOnePattern : System.Windows.Forms.Form {

		/// <summary>
		/// Data this form reads and edits; remaining counts and selection flags live in its Haichi,
		/// Genban and Buzai items.
		/// </summary>
		private CutData cd = new CutData();
		/// <summary>
		/// Zero-based index into dispDataList of the shown pattern, kept in step with
		/// hScrollBar1.Value.
		/// </summary>
		private int now;
		/// <summary>
		/// Pattern count; the scrollbar maximum is max-1, and dispData clears to white only while
		/// now &lt; max.
		/// </summary>
		private int max;
		/// <summary>
		/// Haichi entries in display order: an entry's PatNo indexes cd.Haichi and its WorkNo
		/// indexes cd.Genban.
		/// </summary>
		private ArrayList dispDataList = new ArrayList();

		private Setting envSet;
		private Element ele;
		/// <summary>
		/// Ten labels used as one-pixel divider lines, sized and placed in changeDisplaySize.
		/// </summary>
		private Label[] lb = new Label[10];
		/// <summary>
		/// Picture-box point where the left or middle button went down; MouseUp and movePicture
		/// compare the release point with it.
		/// </summary>
		private Point mMSPoint = new Point();
		
		/// <summary>
		/// True during a middle-button drag, or briefly during a left-button drag; movePicture pans
		/// only while it is set.
		/// </summary>
		private bool moveMode;
		/// <summary>
		/// Whether the last first-piece click hit a piece; dispData enables the measure button only
		/// when it is set.
		/// </summary>
		private bool buzaiSel;
		/// <summary>
		/// Measure mode: left clicks then set the second flag (Sele2) instead of replacing the
		/// first selection.
		/// </summary>
		private bool measure;

		public FormOnePattern( Setting env ) {
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			envSet = env;
			ele = new Element( envSet );

			// Index order here must match the positions assigned to lb[0]..lb[9] in
			// changeDisplaySize.
			lb[0] = labelLine1;
			lb[1] = labelLine2;
			lb[2] = labelLine3;
			lb[3] = labelLine4;
			lb[4] = labelLine5;
			lb[5] = labelLine6;
			lb[6] = labelLine7;
			lb[7] = labelLine8;
			lb[8] = labelLine9;
			lb[9] = labelLine10;
			// With a border and AutoSize off, each label shows as a thin line once
			// changeDisplaySize sets its width or height to 1.
			for( int a = 0 ; a < lb.Length ; a++ ) {
				lb[a].BorderStyle = BorderStyle.FixedSingle;
				lb[a].AutoSize = false;
				lb[a].Text = "";
			}
		}

		public CutData Cd {
			get {
				// Callers receive whatever cd.Clone returns, not the field itself.
				return cd.Clone();
			}
			set {
				cd = value.Clone();
			}
		}

		//今現在のパターン番号
		public int Now {
			get {
				return now;
			}
			set {
				now = value;
			}
		}

		//パターン数
		public int Max {
			set {
				max = value;
			}
		}

		public ArrayList DispDataList {
			set {
				// ArrayList.Clone is shallow: the list is new, but its Haichi items are the
				// caller's objects.
				dispDataList = (ArrayList)value.Clone();
			}
		}

		private void FormOnePattern_Load(object sender, System.EventArgs e) {
			// Must run before the bitmap is created, because the bitmap takes the picture box size
			// that this call sets.
			changeDisplaySize();
			pictureBoxFigure.Image = new Bitmap( pictureBoxFigure.Width , pictureBoxFigure.Height );
			ele.DispScale = 1;
			// Element gets the bitmap size as its drawing area, so it must follow the bitmap
			// creation.
			ele.DrawArea = pictureBoxFigure.Image.Size;
			hScrollBar1.Minimum = 0;
			hScrollBar1.LargeChange = 1;
			hScrollBar1.SmallChange = 1;
			// With LargeChange 1, the user can reach values 0 to max-1, matching the indexes of
			// dispDataList.
			hScrollBar1.Maximum = max-1;
			// When now is not 0, this assignment fires hScrollBar1_ValueChanged, which also resets
			// the selection and redraws.
			hScrollBar1.Value = now;
			dispData();
			labelHousing.Text = cd.Housing;
			dispGenbanName();
		}

		//画面終了ボタンをクリックした時。
		private void FormOnePattern_FormClosing(object sender, FormClosingEventArgs e) {
			// Clears the selection flags of the shown pattern so they do not stay set in cd.
			resetSelectBuzai();
		}
		
		//マウスホイール
		private void FormOnePattern_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e) {
			// Zoom is ignored on a finished pattern. Each notch multiplies the scale by 1.2 up to
			// 100, or by 0.8 down to 1. For example, 1 → 1.2 → 1.44, and 1.2 → 0.96 is raised back
			// to 1.
			if(!cutEnd()) {
				double oldSc = ele.DispScale;

				if(e.Delta > 0) {
					ele.DispScale = ele.DispScale * 1.2f;//拡大率変更
					if(ele.DispScale > 100) { ele.DispScale = 100; }
				}
				else {
					ele.DispScale = ele.DispScale * 0.8f;//縮小率変更
					if(ele.DispScale < 1) { ele.DispScale = 1; }
				}
				// The wheel event belongs to the form, so these are form coordinates; dispZoom
				// subtracts the picture box offset.
				Point p = new Point( e.X , e.Y );
				dispZoom( p , oldSc );
			}
		}
		
		//ハウジングラベル
		private void labelHousing_Click(object sender, System.EventArgs e) {
			// The housing dialog opens only when a housing name is set.
			if(cd.Housing != "") {
				FormHousing f = new FormHousing( envSet );
				f.Housing = cd.Housing;
				f.Noki = cd.Noki;
				f.Comment = cd.Comment;
				f.Haba = cd.Haba;
				f.ShowDialog();
				f.Dispose();
			}
		}
		
		//全ラベル
		private void labelGenban_Click(object sender, System.EventArgs e) {
			// Opens the board dialog for the board of the current pattern; returns if the index is
			// -1 or out of range.
			int gbNo = getGenbanNo();
			if(gbNo < 0 || gbNo >= cd.Genban.Count ) {
				return;
			}
			FormGenban f = new FormGenban( envSet );
			f.Gb = (Genban)cd.Genban[gbNo];
			f.ShowDialog();
			f.Dispose();
		}

		//戻るラベル
		private void labelClose_Click(object sender, System.EventArgs e) {
			this.Close();
		}
//-------------------------------------------------
		//カット完了ラベル
		private void labelCutEnd_Click(object sender, System.EventArgs e) {

			// Toggles the current pattern between finished and unfinished. Each early return
			// leaves all counts unchanged.
			if( now < 0 || now >= dispDataList.Count ) {
				return;
			}
			
			int patNo = getPatternNo();
			int gNo = getGenbanNo();
			
			if(patNo < 0 || patNo >= cd.Haichi.Count || gNo < 0 || gNo >= cd.Genban.Count ) {
				return;
			}

			// Both values are read before any change: old is what gets subtracted and count is
			// what gets restored.
			int old = ((Haichi)cd.Haichi[patNo]).Zan;
			int count = ((Haichi)cd.Haichi[patNo]).Count;

			// Finishing: the pattern's remaining count goes to 0, and old is taken off the board's
			// count, floored at 0.
			if(!cutEnd()) {
				((Haichi)cd.Haichi[patNo]).Zan = 0;
				((Genban)cd.Genban[gNo]).Zan -= old;
				if(((Genban)cd.Genban[gNo]).Zan < 0) { ((Genban)cd.Genban[gNo]).Zan = 0; }
				
				Haichi th = (Haichi)cd.Haichi[patNo];
				
				// Each detail is a grid, so one sheet yields Count[0]*Count[1] pieces. For
				// example, a 2×3 grid with old 4 takes 24 from that piece's remaining count,
				// floored at 0.
				for(int i = 0; i < th.HaichiList.Count; i++) {
					HaichiDetail hd = (HaichiDetail)th.HaichiList[i];
					int no = hd.No;
					int count1 = hd.Count[0] * hd.Count[1] * old;
					if(no >= 0 && no < cd.Buzai.Count ) {
						((Buzai)cd.Buzai[no]).Zan -= count1;
						if(((Buzai)cd.Buzai[no]).Zan < 0) { ((Buzai)cd.Buzai[no]).Zan = 0; }
					}
				}

				// The total is summed again over all patterns rather than adjusted, so it always
				// equals the sum of the Haichi Zan values.
				int k = 0;
				for(int i = 0; i < cd.Haichi.Count; i++) {
					k += ((Haichi)cd.Haichi[i]).Zan;
				}
				cd.Zan = k;
				
				// Resets zoom, selection and modes, because dispData disables zoom and measure on
				// a finished pattern.
				ele.DispScale = 1;
				resetSelectBuzai();
				moveMode = false;
				measure = false;
			}
			else {
				// Reprocessing needs confirmation. It restores the pattern to its full count and
				// adds counts back to the board and pieces, capped at their Count values.
				FormConfirm confS = new FormConfirm();
				confS.Msg = "このカットパターンを再加工します。" ;
				if( confS.ShowDialog() == DialogResult.OK ) {
					((Haichi)cd.Haichi[patNo]).Zan = count;
					((Genban)cd.Genban[gNo]).Zan += count;
					if(((Genban)cd.Genban[gNo]).Zan > ((Genban)cd.Genban[gNo]).Count) { ((Genban)cd.Genban[gNo]).Zan = ((Genban)cd.Genban[gNo]).Count; }
				
					Haichi th = (Haichi)cd.Haichi[patNo];
				
					for(int i = 0; i < th.HaichiList.Count; i++) {
						HaichiDetail hd = (HaichiDetail)th.HaichiList[i];
						int no = hd.No;
						int count1 = hd.Count[0] * hd.Count[1] * count;
						if(no >= 0 && no < cd.Buzai.Count ) {
							((Buzai)cd.Buzai[no]).Zan += count1;
							if(((Buzai)cd.Buzai[no]).Zan > ((Buzai)cd.Buzai[no]).Count) { ((Buzai)cd.Buzai[no]).Zan = ((Buzai)cd.Buzai[no]).Count; }
						}
					}

					int k = 0;
					for(int i = 0; i < cd.Haichi.Count; i++) {
						k += ((Haichi)cd.Haichi[i]).Zan;
					}
					cd.Zan = k;
				}
				confS.Dispose();
			}
			// Runs on both paths, including a cancelled confirmation, so the button text and
			// drawing match the new state.
			dispData();
		}
		
		//等倍ラベル
		private void labelEqualeMagnificate_Click(object sender, System.EventArgs e) {
			// Redraws only when zoomed; dispData then disables this button again because the scale
			// is 1.
			if( ele.DispScale != 1 ) {
				ele.DispScale = 1 ;
				dispData();
			}
		}

		
		//水平スクロールバー
		private void hScrollBar1_ValueChanged(object sender, System.EventArgs e) {
			// Must run before now changes, because it clears the flags of the pattern given by the
			// current now.
			resetSelectBuzai();
			// Measure mode stays on only when the value did not change.
			if(now != hScrollBar1.Value) {
				measure = false;
			}
			now = hScrollBar1.Value;
			ele.DispScale = 1 ;
			dispData();
		}

		//今のパターンＮｏラベル
		private void labelNow_Click(object sender, System.EventArgs e) {
			// The selection reset again comes before now is replaced. Setting the scrollbar value
			// fires ValueChanged when the value differs, which also redraws.
			FormSelectPatternNo f = new FormSelectPatternNo( envSet );
			f.Now = now;
			f.Max = max;
			if( f.ShowDialog() == DialogResult.OK ){
				if(now != f.Now) {
					measure = false;
				}
				resetSelectBuzai();
				now = f.Now;
				hScrollBar1.Value = now;
				ele.DispScale = 1 ;
				dispData();
			}
			f.Dispose();
		}
		
		//計測ラベル
		private void labelMeasure_Click(object sender, System.EventArgs e) {
			// Toggles measure mode on an unfinished pattern; turning it off clears only the second
			// selection.
			if( !cutEnd() ) {
				if(measure) {
					measure = false;
					resetSelect2Buzai();		
				}
				else{
					measure = true;
				}
				dispData();
			}
		}
		
		//マウスダウン
		private void pictureBoxFigure_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			// A left press records the start point so MouseUp can tell a drag from a click; a
			// middle press also starts pan mode.
			if( !cutEnd() ) {
				if( MouseButtons.Right == e.Button ) {
					return;
				}
				else if( MouseButtons.Left == e.Button ) {
					this.Cursor = Cursors.Hand;
					mMSPoint = new Point( e.X , e.Y );
					return;
				}
				else if( MouseButtons.Middle == e.Button ) {
					moveMode = true ;
					this.Cursor = Cursors.Hand;
					mMSPoint = new Point( e.X , e.Y );
					return;
				}
			}
		}

		//マウスレーブ
		private void pictureBoxFigure_MouseLeave(object sender, System.EventArgs e) {
			if( !cutEnd() ) {
				this.Cursor = Cursors.Default;
			}
		}

		//マウスアップ
		private void pictureBoxFigure_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {

			// Left release: when zoomed and the pointer moved, it pans. Otherwise it is a click,
			// and any left release at scale 1 is a click. Middle release ends a pan.
			if( !cutEnd() ) {
				Point p = new Point( e.X , e.Y );

				if( MouseButtons.Right == e.Button ) {
					return;
				}
				else if( MouseButtons.Left == e.Button ) {
					if( ele.DispScale != 1 ) {
						if((mMSPoint.X - p.X != 0) || ( mMSPoint.Y - p.Y != 0 )) {
							moveMode = true ;
							movePicture( p );
							moveMode = false ;
							return;
						}
					}
					// Converts the pixel position to drawing coordinates before the hit test.
					Zahyo z = new Zahyo( ele.RetX( e.X ) , ele.RetY( e.Y ) );
					// Normal mode replaces the whole selection; measure mode keeps the first piece
					// and replaces only the second.
					if( !measure ) {
						resetSelectBuzai();
						setSelectBuzai( z );
					}
					else {
						resetSelect2Buzai();
						setSelect2Buzai( z );
					}
					dispBuzaiInfo();
					return;
				}
				else if( MouseButtons.Middle == e.Button ) {
					movePicture( p );
					moveMode = false ;
					return;
				}
			}
		}
//-------------------------------------------------
		

		//今のパターンＮｏを取得する
		private int getPatternNo() {
			// Returns -1 when now is outside dispDataList; every caller range-checks the result
			// against cd.Haichi.
			int pNo = -1;
			if( now >= 0 && now < dispDataList.Count ) {
				Haichi h = (Haichi)dispDataList[now];
				pNo = h.PatNo;
			}
			return pNo;
		}

		//今のパターンの原版Ｎｏを取得する
		private int getGenbanNo() {
			// Board index of the current pattern, or -1 when now is out of range.
			int gNo = -1;
			if( now >= 0 && now < dispDataList.Count ) {
				Haichi h = (Haichi)dispDataList[now];
				gNo = h.WorkNo;
			}
			return gNo;
		}


		//データ表示
		private void dispData() {

			// Draws into pictureBoxFigure.Image, so it needs the bitmap created in Load. Displayed
			// pattern numbers are 1-based.
			Graphics g = Graphics.FromImage( pictureBoxFigure.Image );
			labelNow.Text = "パターンＮｏ：" + (now+1).ToString();
			ele.Clear();
			if(now < max) {
				// Finished pattern: the button becomes "reprocess", zoom and measure are disabled,
				// and Element is told the pattern is finished.
				if(cutEnd()) {
					labelCutEnd.Text = "再加工";
					labelEqualeMagnificate.Enabled = false;
					labelMeasure.Enabled = false;
					ele.CutEnd = true;
				}
				else {
					labelCutEnd.Text = "カット完了";
					// The equal-size button is enabled only while zoomed; the measure button is
					// enabled only with a selection, and shows yellow while measuring.
					if(ele.DispScale == 1) {
						labelEqualeMagnificate.Enabled = false;
					}
					else {
						labelEqualeMagnificate.Enabled = true;
					}
					if(buzaiSel) {
						labelMeasure.Enabled = true;
						if(!measure) {
							labelMeasure.BackColor = SystemColors.Control;
						}
						else{
							labelMeasure.BackColor = Color.Yellow;
						}
					} else {
						labelMeasure.Enabled = false;
					}
					ele.CutEnd = false;
				}
				g.Clear( Color.White );
			}
			else {
				// Past the last pattern, the picture is cleared to the control's background colour
				// instead of white.
				g.Clear( pictureBoxFigure.BackColor );
				ele.CutEnd = false;
			}
			
			// The geometry is rebuilt from cd on every redraw: Element is cleared above, filled by
			// makeData, then drawn.
			int patNo = getPatternNo();
			if(patNo >= 0 && patNo < cd.Haichi.Count ) {
				makeData( (Haichi)cd.Haichi[ patNo ] );
				ele.DrawAll( g );
			}
			g.Dispose();
			dispCutCount();
			dispGenbanName();
			dispBuzaiInfo();
			pictureBoxFigure.Refresh();
		}

		//原版名表示
		private void dispGenbanName() {
			// When the board index is out of range, the previous text stays.
			int gbNo = getGenbanNo();
			if(gbNo >= 0 && gbNo < cd.Genban.Count ) {
				labelGenban.Text = ((Genban)cd.Genban[gbNo]).Name;
			}
		}

		//カット枚数表示
		private void dispCutCount() {
			// When now is out of range, the previous count text stays.
			if(now >= 0 && now < dispDataList.Count ) {
				int count = ((Haichi)dispDataList[now]).Count;
				labelCutCount.Text = "カット枚数："+ count.ToString() + " 枚";
			}
		}

		//データをＥｌｅｍｅｎｔクラスに渡す
		private void makeData( Haichi ha ) {

			// Adds to Element, in layout order: the board outline, the trim box, each piece with
			// its number and selection style, and the measure dimension.
			if(ha.WorkNo < 0 || ha.WorkNo >= cd.Genban.Count ) {
				return;
			}

			Genban gb = (Genban)cd.Genban[ha.WorkNo];
			double sx , sy , ex , ey ;
			double x, y, e, gg, p, sm;
			bool second = false;
			Calculation calc = new Calculation();

			//２次部材マークサイズ
			double mSize;
			// Arrow size is 2% of the board's longer side; for a 2400×1200 board that is 48.
			if(gb.Size[0] > gb.Size[1]) {
				mSize = gb.Size[0] * 0.02;
			}
			else {
				mSize = gb.Size[1] * 0.02;
			}

			// The trim box starts at (Trim[2], Trim[1]) and loses Trim[2]+Trim[3] in width and
			// Trim[0]+Trim[1] in height. The last argument is false when any trim is nonzero.
			ele.MakeOneDataBox( 0 , 0 , gb.Size[0] , gb.Size[1] , Color.DarkGray.ToArgb() );
			
			if(gb.Trim[0] != 0 || gb.Trim[1] != 0 || gb.Trim[2] != 0 || gb.Trim[3] != 0){
				ele.MakeOneDataBox( gb.Trim[2] , gb.Trim[1] , gb.Size[0]-gb.Trim[2]-gb.Trim[3] , gb.Size[1]-gb.Trim[0]-gb.Trim[1] , Color.DarkCyan.ToArgb() , false );
			}
			else {
				ele.MakeOneDataBox( gb.Trim[2] , gb.Trim[1] , gb.Size[0]-gb.Trim[2]-gb.Trim[3] , gb.Size[1]-gb.Trim[0]-gb.Trim[1] , Color.DarkCyan.ToArgb() , true );
			}

			// A detail places a grid of Count[0] columns by Count[1] rows from XY, stepping by
			// piece size plus cd.Haba; Turn swaps the piece's Size[0] and Size[1].
			for( int i = 0 ; i < ha.HaichiList.Count ; i++ ) {
				HaichiDetail hd = (HaichiDetail)ha.HaichiList[i];

				if(hd.No >= 0 && hd.No < cd.Buzai.Count ) {
	
					for( int a = 0 ; a < hd.Count[0] ; a++ ) {
						for( int b = 0 ; b < hd.Count[1] ; b++ ) {

							if( hd.Turn ) {
								sx = hd.XY[0] + (((Buzai)cd.Buzai[hd.No]).Size[1] + cd.Haba) * a;
								sy = hd.XY[1] + (((Buzai)cd.Buzai[hd.No]).Size[0] + cd.Haba) * b;
								ex = sx + ((Buzai)cd.Buzai[hd.No]).Size[1];
								ey = sy + ((Buzai)cd.Buzai[hd.No]).Size[0];
							}
							else {
								// For example, XY (10,20), size 300×200, Haba 5, a=1, b=2 gives
								// sx=315, sy=430, ex=615, ey=630.
								sx = hd.XY[0] + (((Buzai)cd.Buzai[hd.No]).Size[0] + cd.Haba) * a;
								sy = hd.XY[1] + (((Buzai)cd.Buzai[hd.No]).Size[1] + cd.Haba) * b;
								ex = sx + ((Buzai)cd.Buzai[hd.No]).Size[0];
								ey = sy + ((Buzai)cd.Buzai[hd.No]).Size[1];
							}
												
							// Y is flipped against the board height, so ey ends up below sy. The
							// box therefore starts at ey and uses absolute sizes. With height
							// 1200, sy 430 becomes 770 and ey 630 becomes 570.
							sy = gb.Size[1] - sy;
							ey = gb.Size[1] - ey;
							
							// Selection flags are indexed [row b][column a]. Both flags use style
							// 4, only the first uses style 2, only the second uses style 3, and
							// neither uses the plain box.
							if(((bool[])hd.Sele[b])[a] && ((bool[])hd.Sele2[b])[a]) {
								ele.MakeOneDataBox4( sx, ey, Math.Abs( ex - sx ) , Math.Abs( ey - sy ));
							}
							else if(((bool[])hd.Sele[b])[a]) {
								ele.MakeOneDataBox2( sx, ey, Math.Abs( ex - sx ) , Math.Abs( ey - sy ));
							}
							else if(((bool[])hd.Sele2[b])[a]) {
								ele.MakeOneDataBox3( sx, ey, Math.Abs( ex - sx ) , Math.Abs( ey - sy ));
							}
							else {
								ele.MakeOneDataBox( sx, ey, Math.Abs( ex - sx ) , Math.Abs( ey - sy ));
							}

							ele.MakeOneData( new Zahyo( sx , sy ) , new Zahyo( sx , ey ) );
							ele.MakeOneData( new Zahyo( sx , ey ) , new Zahyo( ex , ey ) );
							ele.MakeOneData( new Zahyo( ex , ey ) , new Zahyo( ex , sy ) );
							ele.MakeOneData( new Zahyo( ex , sy ) , new Zahyo( sx , sy ) );
							// The 1-based display number is centred on the piece and turned 90
							// degrees for turned pieces; second pieces also get a diagonal.
							if( hd.Turn ) {
								ele.MakeOneData( (hd.DispNo+1).ToString() , new Zahyo( sx+(ex-sx)/2 , sy+(ey-sy)/2 ) , 6, 100, "MS UI Gothic",0 ,6, Color.Black.ToArgb() , 90 );
								if(((Buzai)cd.Buzai[hd.No]).SecondBuzai) {
									ele.MakeOneData( new Zahyo( sx, sy ), new Zahyo( ex, ey ) );
								}
							}
							else {
								ele.MakeOneData( (hd.DispNo+1).ToString() , new Zahyo( sx+(ex-sx)/2 , sy+(ey-sy)/2 ) , 6, 100, "MS UI Gothic",0 ,6, Color.Black.ToArgb() , 0 );
								if(((Buzai)cd.Buzai[hd.No]).SecondBuzai) {
									ele.MakeOneData( new Zahyo( sx, ey ), new Zahyo( ex, sy ) );
								}
							}

							//サブ部材の表示
							if(((bool[])hd.Sele[b])[a] && ((bool[])hd.Sele2[b])[a]) {
								//二つの部材が重なっている時、赤線をつける。
								e = sx + Math.Abs( ex - sx ) * 0.2;
								gg = ey + Math.Abs( ey - sy ) * 0.8;
								ele.MakeOneData( new Zahyo( e , ey ) , new Zahyo( e , sy ) , Color.Red.ToArgb() );
								ele.MakeOneData( new Zahyo( sx , gg ) , new Zahyo( ex , gg ) , Color.Red.ToArgb() );
									
									//左下
									x = sx + mSize * Math.Cos( calc.AngtoPI( 30 ));
									// Arrowheads spread 30 degrees: they reach back mSize·cos30
									// and sideways ±mSize·sin30. With mSize 48 that is about 41.6
									// back and 24 sideways.
									y = gg + mSize * Math.Sin( calc.AngtoPI( 30 ));
									sm = gg - mSize * Math.Sin( calc.AngtoPI( 30 ));
									ele.MakeOneData( new Zahyo( sx , gg ) , new Zahyo( x , y ) , Color.Red.ToArgb() );
									ele.MakeOneData( new Zahyo( sx , gg ) , new Zahyo( x , sm ) , Color.Red.ToArgb() );

									//右下
									x = ex - mSize * Math.Cos( calc.AngtoPI( 30 ));
									ele.MakeOneData( new Zahyo( ex , gg ) , new Zahyo( x , y ) , Color.Red.ToArgb() );
									ele.MakeOneData( new Zahyo( ex , gg ) , new Zahyo( x , sm ) , Color.Red.ToArgb() );
									
									//左上
									x = e - mSize * Math.Sin( calc.AngtoPI( 30 ));
									p = e + mSize * Math.Sin( calc.AngtoPI( 30 ));
									y = ey + mSize * Math.Cos( calc.AngtoPI( 30 ));
									ele.MakeOneData( new Zahyo( e , ey ) , new Zahyo( x , y ) , Color.Red.ToArgb() );
									ele.MakeOneData( new Zahyo( e , ey ) , new Zahyo( p , y ) , Color.Red.ToArgb() );
									y = sy - mSize * Math.Cos( calc.AngtoPI( 30 ));
									ele.MakeOneData( new Zahyo( e , sy ) , new Zahyo( x , y ) , Color.Red.ToArgb() );
									ele.MakeOneData( new Zahyo( e , sy ) , new Zahyo( p , y ) , Color.Red.ToArgb() );
							}
							else if(!((bool[])hd.Sele[b])[a] && ((bool[])hd.Sele2[b])[a]) {//計測の時
								// Set when a second piece other than the first carries the Sele2
								// flag, which calls for the dimension line after the loop.
								second = true;
							}
						}
					}
				}
			}

			// Endpoints come from calcDimensionPoint in layout coordinates and are flipped in Y
			// like the pieces; dir 0 means no overlap, so nothing is drawn.
			if( second ) {//計測時のサブ部材の寸法
				Zahyo z = new Zahyo();
				Zahyo z2 = new Zahyo();
				Zahyo z3 = new Zahyo();
				Zahyo z4 = new Zahyo();
				int dir = 0; //1:Horizontal(横)   -1:Vertical(縦)

				calcDimensionPoint( ref z , ref z2 , ref dir );
				if(dir != 0) {
					z.Y = gb.Size[1] - z.Y ;
					z2.Y = gb.Size[1] - z2.Y ;

					//中心線
					ele.MakeOneData( z , z2 , Color.Red.ToArgb() );

					//外側線
					if(dir == 1) {//横
						// calcDimensionPoint gives dir 1 when both points share X, so the line
						// runs in Y and its arrowheads are offset in Y.
						z3.X = z.X - mSize * Math.Sin( calc.AngtoPI(30) );
						z3.Y = z.Y - mSize * Math.Cos( calc.AngtoPI( 30 )) ;
						z4.X = z.X + mSize * Math.Sin( calc.AngtoPI( 30 ));
						z4.Y = z3.Y;
						ele.MakeOneData( z , z3 , Color.Red.ToArgb() );
						ele.MakeOneData( z , z4 , Color.Red.ToArgb() );

						z3.Y = z2.Y + mSize * Math.Cos( calc.AngtoPI( 30 ));
						z4.Y = z3.Y;
						ele.MakeOneData( z2 , z3 , Color.Red.ToArgb() );
						ele.MakeOneData( z2 , z4 , Color.Red.ToArgb() );
					}
					else {//縦
						// dir -1 means both points share Y, so the line runs in X and its
						// arrowheads are offset in X.
						z3.X = z.X + mSize *  Math.Cos( calc.AngtoPI(30) );
						z3.Y = z.Y + mSize * Math.Sin( calc.AngtoPI( 30 )) ;
						z4.X = z3.X;
						z4.Y = z.Y - mSize * Math.Sin( calc.AngtoPI( 30 ));
						ele.MakeOneData( z , z3 , Color.Red.ToArgb() );
						ele.MakeOneData( z , z4 , Color.Red.ToArgb() );

						z3.X = z2.X - mSize * Math.Cos( calc.AngtoPI( 30 ));
						z4.X = z3.X ;
						ele.MakeOneData( z2 , z3 , Color.Red.ToArgb() );
						ele.MakeOneData( z2 , z4 , Color.Red.ToArgb() );

					}
				}
			}

			// A large red stamp is added at the board centre; the Element object decides how it is
			// drawn.
			sx = 0;
			sy = 0;
			ex = gb.Size[0];
			ey = gb.Size[1];
			ele.MakeOneData( "済" , new Zahyo( sx+(ex-sx)/2 , sy+(ey-sy)/2 ) , 6, 100, "MS UI Gothic",0 , 72, Color.Red.ToArgb() , 0 );

			//スケール表示
			ele.DrawScale();
		}
		//部材情報の表示
		private void dispBuzaiInfo() {
			// Scans every piece, and the last piece flagged at each level wins. First selection
			// only: number and name/size. Both flags on the same piece: its width and height.
			// Different pieces: the measured distance.
			bool buzai1select = false;
			int bNo1 = -1;
			int bNo2 = -1;
			double x1 = 0;
			double y1 = 0;
			double x2 = 0;
			double y2 = 0;
			bool turn = false;
			
			int patNo = getPatternNo();
			if(patNo >= 0 && patNo < cd.Haichi.Count ) {
				Haichi ha = (Haichi)cd.Haichi[ patNo ];
				for( int i = 0 ; i < ha.HaichiList.Count ; i++ ) {
					HaichiDetail hd = (HaichiDetail)ha.HaichiList[i];
	
					if(hd.No >= 0 && hd.No < cd.Buzai.Count ) {
						Buzai bz = (Buzai)cd.Buzai[hd.No];
						for( int b = 0 ; b < hd.Count[1] ; b++ ) {
							for( int a = 0 ; a < hd.Count[0] ; a++ ) {

								if(((bool[])hd.Sele[b])[a]) {
									buzai1select = true;
									bNo1 = hd.No;
									if(hd.Turn) {
										x1 = hd.XY[0] + a * ( bz.Size[1] + cd.Haba );
										y1 = hd.XY[1] + b * ( bz.Size[0] + cd.Haba );
									}
									else {
										x1 = hd.XY[0] + a * ( bz.Size[0] + cd.Haba );
										y1 = hd.XY[1] + b * ( bz.Size[1] + cd.Haba );
									}
									turn = hd.Turn;
								}
								if(((bool[])hd.Sele2[b])[a]) {
									bNo2 = hd.No;
									if(hd.Turn ) {
										x2 = hd.XY[0] + a * ( bz.Size[1] + cd.Haba );
										y2 = hd.XY[1] + b * ( bz.Size[0] + cd.Haba );
									}
									else {
										x2 = hd.XY[0] + a * ( bz.Size[0] + cd.Haba );
										y2 = hd.XY[1] + b * ( bz.Size[1] + cd.Haba );
									}
								}
							}
						}
					}
				}

				// The labels are cleared only when the pattern index is valid, so an invalid
				// pattern leaves the old text.
				labelBuzai.Text = "";
				labelBuzai2.Text = "";
				labelBuzai3.Text = "";
				labelBuzai2.Visible = false;
				labelBuzai3.Visible = false;
				
				if(buzai1select) {
					if(bNo2 == -1) {
						if(bNo1 >= 0 && bNo1 < cd.Buzai.Count ) {
							Buzai b = (Buzai)cd.Buzai[bNo1];
							// Shows the piece number as counted among displayed pieces (see
							// getDispNo), 1-based.
							string msg1 =  "部材Ｎｏ\t：" + (getDispNo( bNo1 )+1).ToString();
							string msg = "部材名 \t：" + b.Name + "\nサイズ　 \t：" + b.Size[0].ToString() + " mm × " + b.Size[1].ToString() +" mm";
							if(b.SecondBuzai) {
								msg1 = msg1 + "\n（２次部材）";
							}
							labelBuzai2.Visible = true;
							labelBuzai3.Visible = true;
							labelBuzai2.Text = msg1;
							labelBuzai3.Text = msg;
						}
					}
					else {

					// Matching origins within 0.0001 mean the second click hit the first piece
					// itself.
					if( Math.Abs(x1 - x2) < 0.0001 && Math.Abs( y1 - y2 ) < 0.0001) {
						if(bNo1 >= 0 && bNo1 < cd.Buzai.Count ) {
								Buzai b = (Buzai)cd.Buzai[bNo1];
								string msg = "";
								if( turn ) {
									msg = "↔\t：" + b.Size[1].ToString() + " mm\n↕ \t：" + b.Size[0].ToString() + " mm";
								}
								else {
									msg = "↔\t：" + b.Size[0].ToString() + " mm\n↕ \t：" + b.Size[1].ToString() + " mm";
								}
								labelBuzai2.Visible = false;
								labelBuzai3.Visible = false;
								labelBuzai.Text = msg;
							}
						}
						else {
							// Only a numeric result gets the mm unit; the "not measurable" text is
							// shown as is.
							string msg = calcDistance();
							if(msg != "計測不可") {
								msg = msg + " mm";
							}
							labelBuzai2.Visible = false;
							labelBuzai3.Visible = false;
							labelBuzai.Text = msg;
						}
					}
				}
			}
		}

		//クリックした部材の選択状態をセットする
		private void setSelectBuzai( Zahyo pos ) {
			// Hit test in layout coordinates with inclusive edges. The first hit in list order is
			// flagged, so when Haba is 0 a shared edge selects the earlier piece.
			double sx,sy,ex,ey;
			
			int patNo = getPatternNo();
			if(patNo >= 0 && patNo < cd.Haichi.Count ) {
				Haichi ha = (Haichi)cd.Haichi[ patNo ];
				// Cleared before the search, so a click on empty space leaves buzaiSel false.
				buzaiSel = false;
				for( int i = 0 ; i < ha.HaichiList.Count ; i++ ) {
					HaichiDetail hd = (HaichiDetail)ha.HaichiList[i];
	
					if(hd.No >= 0 && hd.No < cd.Buzai.Count ) {
						for( int a = 0 ; a < hd.Count[0] ; a++ ) {
							for( int b = 0 ; b < hd.Count[1] ; b++ ) {

								if( hd.Turn ) {
									sx = hd.XY[0] + (((Buzai)cd.Buzai[hd.No]).Size[1] + cd.Haba) * a;
									sy = hd.XY[1] + (((Buzai)cd.Buzai[hd.No]).Size[0] + cd.Haba) * b;
									ex = sx + ((Buzai)cd.Buzai[hd.No]).Size[1];
									ey = sy + ((Buzai)cd.Buzai[hd.No]).Size[0];
								}
								else {
									sx = hd.XY[0] + (((Buzai)cd.Buzai[hd.No]).Size[0] + cd.Haba) * a;
									sy = hd.XY[1] + (((Buzai)cd.Buzai[hd.No]).Size[1] + cd.Haba) * b;
									ex = sx + ((Buzai)cd.Buzai[hd.No]).Size[0];
									ey = sy + ((Buzai)cd.Buzai[hd.No]).Size[1];
								}

								if(sx <= pos.X && pos.X <= ex && sy <= pos.Y && pos.Y <= ey ) {
									((bool[])hd.Sele[b])[a] = true;
									// Setting a and i to their limits, with the break, ends all
									// three loops after the first hit.
									a = hd.Count[0];
									i = ha.HaichiList.Count;
									buzaiSel = true;
									break;
								}
							}
						}
					}
				}
				dispData();
			}
		}

		//クリックした部材の選択状態をセットする
		private void setSelect2Buzai( Zahyo pos ) {
			// Same hit test as setSelectBuzai, but sets the second flag and leaves buzaiSel alone.
			double sx,sy,ex,ey;
			
			int patNo = getPatternNo();
			if(patNo >= 0 && patNo < cd.Haichi.Count ) {
				Haichi ha = (Haichi)cd.Haichi[ patNo ];
				for( int i = 0 ; i < ha.HaichiList.Count ; i++ ) {
					HaichiDetail hd = (HaichiDetail)ha.HaichiList[i];
	
					if(hd.No >= 0 && hd.No < cd.Buzai.Count ) {
						for( int a = 0 ; a < hd.Count[0] ; a++ ) {
							for( int b = 0 ; b < hd.Count[1] ; b++ ) {

								if( hd.Turn ) {
									sx = hd.XY[0] + (((Buzai)cd.Buzai[hd.No]).Size[1] + cd.Haba) * a;
									sy = hd.XY[1] + (((Buzai)cd.Buzai[hd.No]).Size[0] + cd.Haba) * b;
									ex = sx + ((Buzai)cd.Buzai[hd.No]).Size[1];
									ey = sy + ((Buzai)cd.Buzai[hd.No]).Size[0];
								}
								else {
									sx = hd.XY[0] + (((Buzai)cd.Buzai[hd.No]).Size[0] + cd.Haba) * a;
									sy = hd.XY[1] + (((Buzai)cd.Buzai[hd.No]).Size[1] + cd.Haba) * b;
									ex = sx + ((Buzai)cd.Buzai[hd.No]).Size[0];
									ey = sy + ((Buzai)cd.Buzai[hd.No]).Size[1];
								}

								if(sx <= pos.X && pos.X <= ex && sy <= pos.Y && pos.Y <= ey ) {
									((bool[])hd.Sele2[b])[a] = true;
									a = hd.Count[0];
									i = ha.HaichiList.Count;
									break;
								}
							}
						}
					}
				}
				dispData();
			}
		}

		//ズーム
		private void dispZoom( System.Drawing.Point p , double oldSc ) {
			// Turns form coordinates into picture-box coordinates. Then it finds where the drawing
			// point under the cursor lands at the new scale, and moves the origin by the
			// difference. At scale 1 the origin is reset instead.
			Point p1 = new Point( p.X - pictureBoxFigure.Left , p.Y - pictureBoxFigure.Top );
			double rx = ele.RetX( p1.X , ele.CnvScale);
			double ry = ele.RetY( p1.Y , ele.CnvScale);
			double a = ele.CnvX( rx , ele.DispScale*ele.CnvScale / oldSc);
			double b = ele.CnvY( ry , ele.DispScale*ele.CnvScale / oldSc);
			if( ele.DispScale != 1 ) {
				ele.OrigenX += (float)(p1.X-a);
				ele.OrigenY += (float)(p1.Y-b);
			}
			else {
				ele.OrigenReser();
			}	
			dispData();
		}

		//選択部材の選択状態を解除する
		//カット表が変わった時、現在のパターンNoが変わった時
		private void resetSelectBuzai() {
			
			// Clears both flags on the current pattern only, so it must run before now moves to
			// another pattern.
			int patNo = getPatternNo();
			if(patNo >= 0 && patNo < cd.Haichi.Count ) {
				Haichi ha = (Haichi)cd.Haichi[ patNo ];
				for( int i = 0 ; i < ha.HaichiList.Count ; i++ ) {
					HaichiDetail hd = (HaichiDetail)ha.HaichiList[i];
					
					for( int b = 0 ; b < hd.Count[1] ; b++ ) {
						for( int a = 0 ; a < hd.Count[0] ; a++ ) {
							((bool[])hd.Sele[b])[a] = false;
							((bool[])hd.Sele2[b])[a] = false;
						}
					}
				}
				buzaiSel = false;
				labelMeasure.BackColor = SystemColors.Control;
			}
		}
		
		//選択部材の選択状態を解除する
		//計測回数を減らす時、計測の検査
		private void resetSelect2Buzai() {
			
			// Clears only the second flags; the first selection and buzaiSel stay as they are.
			int patNo = getPatternNo();
			if(patNo >= 0 && patNo < cd.Haichi.Count ) {
				Haichi ha = (Haichi)cd.Haichi[ patNo ];
				for( int i = 0 ; i < ha.HaichiList.Count ; i++ ) {
					HaichiDetail hd = (HaichiDetail)ha.HaichiList[i];
					
					for( int b = 0 ; b < hd.Count[1] ; b++ ) {
						for( int a = 0 ; a < hd.Count[0] ; a++ ) {
							((bool[])hd.Sele2[b])[a] = false;
						}
					}
				}
			}
		}

		//図面移動
		private void movePicture( Point p ) {
			this.Cursor = Cursors.Default;
			if( moveMode && ele.DispScale != 1 ) {
				// The pan offset is the press point minus the release point. Press (100,80) and
				// release (140,60) give cX=-40 and cY=20, so the origin moves +40 in X and -20 in
				// Y.
				int cX = mMSPoint.X - p.X;
				int cY = mMSPoint.Y - p.Y;
				ele.OrigenX = ele.OrigenX - cX ;
				ele.OrigenY = ele.OrigenY - cY ;
				dispData();
			}
		}

		//カットが終了しているかどうかの検査
		private bool cutEnd() {
			// True only when the current pattern's remaining count is 0; an invalid pattern counts
			// as unfinished.
			bool ret = false;

			int patNo = getPatternNo();
			if(patNo >= 0 && patNo < cd.Haichi.Count ) {
				if(((Haichi)cd.Haichi[patNo]).Zan == 0) {//カット終了の時
					ret = true;
				}
			}
			return ret;
		}

		//選択部材間の距離を求める
		private string calcDistance() {
			// z1/z2 hold the first piece's start and end corners, z3/z4 the second piece's. If the
			// Y ranges overlap, the result is the total X extent of both pieces; otherwise, if the
			// X ranges overlap, it is the total Y extent.
			string msg = "計測不可";
			Zahyo z1 = new Zahyo();
			Zahyo z2 = new Zahyo();
			Zahyo z3 = new Zahyo();
			Zahyo z4 = new Zahyo();
			double ret = 0;			
			
			getBuzaiZahyo( ref z1 , ref z2 , ref z3 , ref z4 );

			int c1 = rangeCheck( z1.Y , z2.Y , z3.Y );
			int c2 = rangeCheck( z1.Y , z2.Y , z4.Y );

			//z1,z2,の範囲内にz3,z4がすべてある時。もしくは、片側だけあるとき。
			if(c1 == 0 || c2 == 0 || ( c1 == -1 && c2 == 1 )) {
				ret = getDistance(z1.X , z2.X , z3.X , z4.X );
			}
			else {
				int c3 = rangeCheck( z1.X , z2.X , z3.X );
				int c4 = rangeCheck( z1.X , z2.X , z4.X );
				//z1,z2,の範囲内にz3,z4がすべてある時。もしくは、片側だけあるとき。
				if(c3 == 0 || c4 == 0 || ( c3 == -1 && c4 == 1 )) {
					ret = getDistance(z1.Y , z2.Y , z3.Y , z4.Y );
				}
			}
			// A zero result, including when neither range overlaps, leaves the "not measurable"
			// text.
			if(ret != 0) {
				msg = ret.ToString();
			}
			return msg;
		}

		//選択部材間の２点検査
		private int rangeCheck( double min , double max , double pos ) {
			// Returns -1 below min, 1 above max, and 0 inside the inclusive range.
			int ret = 0;
			if(min > pos ) {
				ret = -1;
			}
			else if(max < pos ) {
				ret = 1;
			}

			return ret;
		}

		//距離測定
		private double getDistance( double d1 , double d2 , double d3 , double d4 ) {
			// Span of four values. For example, 0, 300, 305 and 505 give 505.
			double min = Math.Min( d1 , d2 );
			double max = Math.Max( d1 , d2 );
			min = Math.Min( min , d3 );
			min = Math.Min( min , d4 );
			max = Math.Max( max , d3 );
			max = Math.Max( max , d4 );
			return max - min;
		}
		
		//選択部材の座標を取得
		private void getBuzaiZahyo( ref Zahyo s1 , ref Zahyo e1 , ref Zahyo s2 , ref Zahyo e2 ) {
			// Writes the corners of the last piece flagged in each set; the outputs are left as
			// they are when no piece is flagged. Starts are unflipped layout corners, and ends add
			// the (turn-swapped) size.
			int patNo = getPatternNo();
			if(patNo >= 0 && patNo < cd.Haichi.Count ) {
				Haichi ha = (Haichi)cd.Haichi[ patNo ];
				for( int i = 0 ; i < ha.HaichiList.Count ; i++ ) {
					HaichiDetail hd = (HaichiDetail)ha.HaichiList[i];
	
					if(hd.No >= 0 && hd.No < cd.Buzai.Count ) {
						Buzai bz = (Buzai)cd.Buzai[hd.No];
						for( int b = 0 ; b < hd.Count[1] ; b++ ) {
							for( int a = 0 ; a < hd.Count[0] ; a++ ) {

								if(((bool[])hd.Sele[b])[a]) {
									if(hd.Turn) {
										s1.X = hd.XY[0] + a * ( bz.Size[1] + cd.Haba );
										s1.Y = hd.XY[1] + b * ( bz.Size[0] + cd.Haba );
										e1.X = s1.X + bz.Size[1];
										e1.Y = s1.Y + bz.Size[0];
									}
									else {
										s1.X = hd.XY[0] + a * ( bz.Size[0] + cd.Haba );
										s1.Y = hd.XY[1] + b * ( bz.Size[1] + cd.Haba );
										e1.X = s1.X + bz.Size[0];
										e1.Y = s1.Y + bz.Size[1];
									}
								}
								if(((bool[])hd.Sele2[b])[a]) {
									if(hd.Turn ) {
										s2.X = hd.XY[0] + a * ( bz.Size[1] + cd.Haba );
										s2.Y = hd.XY[1] + b * ( bz.Size[0] + cd.Haba );
										e2.X = s2.X + bz.Size[1];
										e2.Y = s2.Y + bz.Size[0];
									}
									else {
										s2.X = hd.XY[0] + a * ( bz.Size[0] + cd.Haba );
										s2.Y = hd.XY[1] + b * ( bz.Size[1] + cd.Haba );
										e2.X = s2.X + bz.Size[0];
										e2.Y = s2.Y + bz.Size[1];
									}
								}
							}
						}
					}
				}
			}
		}

		//選択部材間の二つの点を求める
		private void calcDimensionPoint( ref Zahyo p1 , ref Zahyo p2 , ref int dir ) {
			// If the Y ranges overlap, returns a line along X at a shared Y, from the leftmost
			// start to the other piece's end, with dir -1. If the X ranges overlap, it returns the
			// matching line along Y with dir 1. With no overlap, dir stays 0.
			Zahyo z1 = new Zahyo();
			Zahyo z2 = new Zahyo();
			Zahyo z3 = new Zahyo();
			Zahyo z4 = new Zahyo();
			dir = 0;
			
			getBuzaiZahyo( ref z1 , ref z2 , ref z3 , ref z4 );

			int c1 = rangeCheck( z1.Y , z2.Y , z3.Y );
			int c2 = rangeCheck( z1.Y , z2.Y , z4.Y );

			//z1,z2,の範囲内にz3,z4がすべてある時。もしくは、片側だけあるとき。
			if(c1 == 0 || c2 == 0 || ( c1 == -1 && c2 == 1 )) {

				if(z1.X > z3.X ) {
					p1.X = z3.X;
					p1.Y = getLen( z1.Y , z2.Y , z3.Y , z4.Y );
					p2.X = z2.X;
					p2.Y = p1.Y;
				}
				else {
					p1.X = z1.X;
					p1.Y = getLen( z1.Y , z2.Y , z3.Y , z4.Y );
					p2.X = z4.X;
					p2.Y = p1.Y;
				}
				dir = -1;   // 縦
				return;
			}

			int c3 = rangeCheck( z1.X , z2.X , z3.X );
			int c4 = rangeCheck( z1.X , z2.X , z4.X );
			//z1,z2,の範囲内にz3,z4がすべてある時。もしくは、片側だけあるとき。
			if(c3 == 0 || c4 == 0 || ( c3 == -1 && c4 == 1 )) {
				if(z1.Y > z3.Y ) {
					p1.X = getLen( z1.X , z2.X , z3.X , z4.X );
					p1.Y = z3.Y;
					p2.X = p1.X;
					p2.Y = z2.Y;
				}
				else {
					p1.X = getLen( z1.X , z2.X , z3.X , z4.X );
					p1.Y = z1.Y;
					p2.X = p1.X;
					p2.Y = z4.Y;
				}
				dir = 1;   // 横
				return;
			}
		}
		
		//中央を求める
		private double getLen( double d1 , double d2 , double d3 , double d4 ) {
			// Sorts the four values ascending and returns the point 80% of the way from the second
			// to the third. For example, 0, 300, 100, 400 sort to 0, 100, 300, 400 and give 260.
			double temp ;
			ArrayList list = new ArrayList();
			list.Add( d1 );
			list.Add( d2 );
			list.Add( d3 );
			list.Add( d4 );
			
			for(int a = 0 ; a < list.Count-1 ; a++ ) {
				for(int b = a+1 ; b < list.Count ; b++ ) {
					if((double)list[a] > (double)list[b] ) {
						temp = (double)list[a];
						list[a] = list[b];
						list[b] = temp;
					}
				}
			}
			return (Math.Abs((double)list[2]-(double)list[1])*0.8)+(double)list[1];
		}
		
		//１次表示：実際の部材はサブ部材を含むが、サブ部材は画面に表示されないので、画面の番号を計算する。
		private int getDispNo( int no ) {
			// For a second piece, subtracts the count of non-second pieces. With 5 primary pieces,
			// a second piece at index 6 becomes 1; primary indexes stay as they are.
			int ret = no;
			Buzai b = (Buzai)cd.Buzai[no];
			int secCount = 0;
			if(b.SecondBuzai) {
				for( int i = 0 ; i < cd.Buzai.Count ; i++ ) {
					if(!((Buzai)cd.Buzai[i]).SecondBuzai) {
						secCount++;
					}
				}
				ret = ret - secCount;
			}
			return ret;
		}

		//画面サイズの変更
		private void changeDisplaySize() {
			
			// AppSize 0 to 4 picks the window size from the tables below; any other value returns
			// at once, keeping the designer layout and position.
			Rectangle screenSize = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
			Size s;

			int[] appWidths = { 1024 , 1280, 1366 , 1600 , 1920 };
			int[] appHeights = { 600 , 800, 768 , 900 , 1080 };

			if(envSet.AppSize < 0 || envSet.AppSize > 4 ) {
				return;
			}
			
			this.Width = appWidths[ envSet.AppSize ];
			this.Height = appHeights[ envSet.AppSize ];

			s = this.ClientSize;

			labelHousing.Width = s.Width / 2;
			labelGenban.Width = s.Width - labelHousing.Width;
			labelGenban.Left = labelHousing.Width;
			
			// The top row splits the width in half. Below it, the info label takes what is left
			// after the count label and the right-hand button column.
			labelBuzai.Width = s.Width - labelCutCount.Width - labelCutEnd.Width;
			labelBuzai3.Width = labelBuzai.Width - labelBuzai2.Width;
			labelCutCount.Left = labelBuzai.Width;
			
			pictureBoxFigure.Width = labelBuzai.Width+labelCutCount.Width;
			// The picture fills the height between the two top rows and the bottom row.
			pictureBoxFigure.Height = s.Height - labelHousing.Height - labelBuzai.Height - labelClose.Height;
			
			labelClose.Top = pictureBoxFigure.Top + pictureBoxFigure.Height;
			
			hScrollBar1.Top = labelClose.Top;
			hScrollBar1.Width = s.Width - labelClose.Width - labelNow.Width;
			labelNow.Left = hScrollBar1.Left + hScrollBar1.Width;
			labelNow.Top = labelClose.Top;
			
			labelCutEnd.Left = labelBuzai.Width + labelCutCount.Width;
			// The cut and equal-size buttons each get a third of the height between the top and
			// bottom rows; with a 768 client height that is (768-70-70)/3 = 209.
			labelCutEnd.Height = (s.Height - labelGenban.Height - labelNow.Height) / 3 ;
			labelEqualeMagnificate.Top = labelCutEnd.Top + labelCutEnd.Height ;
			labelEqualeMagnificate.Left = labelCutEnd.Left ;
			labelEqualeMagnificate.Height = labelCutEnd.Height;

			labelMeasure.Top = labelEqualeMagnificate.Top + labelEqualeMagnificate.Height ;
			labelMeasure.Left = labelEqualeMagnificate.Left;
			// The measure button takes the remainder (210 in that example), so integer rounding
			// leaves no gap.
			labelMeasure.Height = s.Height - labelGenban.Height - labelCutEnd.Height - labelEqualeMagnificate.Height - labelNow.Height;

			// Each divider label becomes a one-pixel line along a control edge, set by width 1 or
			// height 1.
			lb[0].Width = 1;
			lb[0].Height = labelGenban.Height;
			lb[0].Top = 0;
			lb[0].Left = labelGenban.Left;
			
			lb[1].Height = 1;
			lb[1].Width = s.Width;
			lb[1].Top = labelBuzai.Top;
			lb[1].Left = labelBuzai.Left;

			lb[2].Width = 1;
			lb[2].Height = labelCutCount.Height;
			lb[2].Top = labelCutCount.Top;
			lb[2].Left = labelCutCount.Left;
			
			lb[3].Height = 1;
			lb[3].Width = labelBuzai.Width+labelCutCount.Width;
			lb[3].Top = pictureBoxFigure.Top;
			lb[3].Left = pictureBoxFigure.Left;
			
			lb[4].Width = 1;
			lb[4].Height = labelCutCount.Height + pictureBoxFigure.Height;
			lb[4].Top = labelCutEnd.Top;
			lb[4].Left = labelCutEnd.Left;
			
			lb[5].Height = 1;
			lb[5].Width = labelCutEnd.Width;
			lb[5].Top = labelEqualeMagnificate.Top ;
			lb[5].Left = labelEqualeMagnificate.Left;

			lb[6].Height = 1;
			lb[6].Width = labelMeasure.Width;
			lb[6].Top = labelMeasure.Top;
			lb[6].Left = labelMeasure.Left;
			
			lb[7].Height = 1;
			lb[7].Width = s.Width;
			lb[7].Top = labelClose.Top;
			lb[7].Left = labelClose.Left;

			lb[8].Width = 1;
			lb[8].Height = hScrollBar1.Height;
			lb[8].Top = hScrollBar1.Top;
			lb[8].Left = hScrollBar1.Left;

			lb[9].Width = 1;
			lb[9].Height = labelNow.Height;
			lb[9].Top = labelNow.Top;
			lb[9].Left = labelNow.Left;

			// Centres the window on the primary screen, clamped so it never starts above or left
			// of the screen edge.
			int nTop = (screenSize.Height - this.Height) / 2 ;
			int nLeft = (screenSize.Width  - this.Width) / 2 ;
			if( nTop < 0 ) nTop = 0 ;
			if( nLeft < 0 ) nLeft = 0 ;
			this.Top = nTop ;
			this.Left = nLeft ;
			
		}
	}
}
