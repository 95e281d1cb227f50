namespace CutGuide {
    partial class FormOnePattern {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.labelGenban = new System.Windows.Forms.Label();
            this.labelHousing = new System.Windows.Forms.Label();
            this.labelCutEnd = new System.Windows.Forms.Label();
            this.labelBuzai = new System.Windows.Forms.Label();
            this.labelClose = new System.Windows.Forms.Label();
            this.labelEqualeMagnificate = new System.Windows.Forms.Label();
            this.pictureBoxFigure = new System.Windows.Forms.PictureBox();
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.labelMeasure = new System.Windows.Forms.Label();
            this.labelNow = new System.Windows.Forms.Label();
            this.labelCutCount = new System.Windows.Forms.Label();
            this.labelBuzai2 = new System.Windows.Forms.Label();
            this.labelBuzai3 = new System.Windows.Forms.Label();
            this.labelLine1 = new System.Windows.Forms.Label();
            this.labelLine2 = new System.Windows.Forms.Label();
            this.labelLine3 = new System.Windows.Forms.Label();
            this.labelLine4 = new System.Windows.Forms.Label();
            this.labelLine5 = new System.Windows.Forms.Label();
            this.labelLine6 = new System.Windows.Forms.Label();
            this.labelLine7 = new System.Windows.Forms.Label();
            this.labelLine8 = new System.Windows.Forms.Label();
            this.labelLine9 = new System.Windows.Forms.Label();
            this.labelLine10 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFigure)).BeginInit();
            this.SuspendLayout();
            // 
            // labelGenban
            // 
            this.labelGenban.Location = new System.Drawing.Point(637, 0);
            this.labelGenban.Name = "labelGenban";
            this.labelGenban.Size = new System.Drawing.Size(637, 70);
            this.labelGenban.TabIndex = 93;
            this.labelGenban.Text = "全パターン";
            this.labelGenban.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelGenban.Click += new System.EventHandler(this.labelGenban_Click);
            // 
            // labelHousing
            // 
            this.labelHousing.Font = new System.Drawing.Font("MS UI Gothic", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelHousing.Location = new System.Drawing.Point(0, 0);
            this.labelHousing.Name = "labelHousing";
            this.labelHousing.Size = new System.Drawing.Size(637, 70);
            this.labelHousing.TabIndex = 92;
            this.labelHousing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelHousing.Click += new System.EventHandler(this.labelHousing_Click);
            // 
            // labelCutEnd
            // 
            this.labelCutEnd.Location = new System.Drawing.Point(1133, 70);
            this.labelCutEnd.Name = "labelCutEnd";
            this.labelCutEnd.Size = new System.Drawing.Size(141, 209);
            this.labelCutEnd.TabIndex = 94;
            this.labelCutEnd.Text = "カット完了";
            this.labelCutEnd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelCutEnd.Click += new System.EventHandler(this.labelCutEnd_Click);
            // 
            // labelBuzai
            // 
            this.labelBuzai.Font = new System.Drawing.Font("MS UI Gothic", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelBuzai.Location = new System.Drawing.Point(0, 70);
            this.labelBuzai.Name = "labelBuzai";
            this.labelBuzai.Size = new System.Drawing.Size(917, 60);
            this.labelBuzai.TabIndex = 95;
            this.labelBuzai.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelClose
            // 
            this.labelClose.CausesValidation = false;
            this.labelClose.Location = new System.Drawing.Point(0, 698);
            this.labelClose.Name = "labelClose";
            this.labelClose.Size = new System.Drawing.Size(118, 70);
            this.labelClose.TabIndex = 97;
            this.labelClose.Text = "戻る";
            this.labelClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
            // 
            // labelEqualeMagnificate
            // 
            this.labelEqualeMagnificate.Location = new System.Drawing.Point(1133, 279);
            this.labelEqualeMagnificate.Name = "labelEqualeMagnificate";
            this.labelEqualeMagnificate.Size = new System.Drawing.Size(142, 209);
            this.labelEqualeMagnificate.TabIndex = 96;
            this.labelEqualeMagnificate.Text = "等倍";
            this.labelEqualeMagnificate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEqualeMagnificate.Click += new System.EventHandler(this.labelEqualeMagnificate_Click);
            // 
            // pictureBoxFigure
            // 
            this.pictureBoxFigure.Location = new System.Drawing.Point(0, 130);
            this.pictureBoxFigure.Name = "pictureBoxFigure";
            this.pictureBoxFigure.Size = new System.Drawing.Size(1133, 568);
            this.pictureBoxFigure.TabIndex = 98;
            this.pictureBoxFigure.TabStop = false;
            this.pictureBoxFigure.MouseLeave += new System.EventHandler(this.pictureBoxFigure_MouseLeave);
            this.pictureBoxFigure.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxFigure_MouseDown);
            this.pictureBoxFigure.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxFigure_MouseUp);
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Location = new System.Drawing.Point(118, 698);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(933, 70);
            this.hScrollBar1.TabIndex = 107;
            this.hScrollBar1.ValueChanged += new System.EventHandler(this.hScrollBar1_ValueChanged);
            // 
            // labelMeasure
            // 
            this.labelMeasure.Location = new System.Drawing.Point(1133, 488);
            this.labelMeasure.Name = "labelMeasure";
            this.labelMeasure.Size = new System.Drawing.Size(142, 210);
            this.labelMeasure.TabIndex = 108;
            this.labelMeasure.Text = "計測";
            this.labelMeasure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelMeasure.Click += new System.EventHandler(this.labelMeasure_Click);
            // 
            // labelNow
            // 
            this.labelNow.Font = new System.Drawing.Font("MS UI Gothic", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelNow.Location = new System.Drawing.Point(1051, 698);
            this.labelNow.Name = "labelNow";
            this.labelNow.Size = new System.Drawing.Size(223, 70);
            this.labelNow.TabIndex = 109;
            this.labelNow.Text = "label2";
            this.labelNow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelNow.Click += new System.EventHandler(this.labelNow_Click);
            // 
            // labelCutCount
            // 
            this.labelCutCount.Location = new System.Drawing.Point(917, 70);
            this.labelCutCount.Name = "labelCutCount";
            this.labelCutCount.Size = new System.Drawing.Size(216, 60);
            this.labelCutCount.TabIndex = 110;
            this.labelCutCount.Text = "カット枚数：";
            this.labelCutCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelBuzai2
            // 
            this.labelBuzai2.Location = new System.Drawing.Point(0, 70);
            this.labelBuzai2.Name = "labelBuzai2";
            this.labelBuzai2.Size = new System.Drawing.Size(168, 60);
            this.labelBuzai2.TabIndex = 111;
            // 
            // labelBuzai3
            // 
            this.labelBuzai3.Location = new System.Drawing.Point(168, 70);
            this.labelBuzai3.Name = "labelBuzai3";
            this.labelBuzai3.Size = new System.Drawing.Size(749, 60);
            this.labelBuzai3.TabIndex = 112;
            // 
            // labelLine1
            // 
            this.labelLine1.AutoSize = true;
            this.labelLine1.Location = new System.Drawing.Point(239, 169);
            this.labelLine1.Name = "labelLine1";
            this.labelLine1.Size = new System.Drawing.Size(135, 29);
            this.labelLine1.TabIndex = 113;
            this.labelLine1.Text = "labelLine1";
            // 
            // labelLine2
            // 
            this.labelLine2.AutoSize = true;
            this.labelLine2.Location = new System.Drawing.Point(244, 215);
            this.labelLine2.Name = "labelLine2";
            this.labelLine2.Size = new System.Drawing.Size(135, 29);
            this.labelLine2.TabIndex = 114;
            this.labelLine2.Text = "labelLine2";
            // 
            // labelLine3
            // 
            this.labelLine3.AutoSize = true;
            this.labelLine3.Location = new System.Drawing.Point(235, 266);
            this.labelLine3.Name = "labelLine3";
            this.labelLine3.Size = new System.Drawing.Size(135, 29);
            this.labelLine3.TabIndex = 115;
            this.labelLine3.Text = "labelLine3";
            // 
            // labelLine4
            // 
            this.labelLine4.AutoSize = true;
            this.labelLine4.Location = new System.Drawing.Point(240, 317);
            this.labelLine4.Name = "labelLine4";
            this.labelLine4.Size = new System.Drawing.Size(135, 29);
            this.labelLine4.TabIndex = 116;
            this.labelLine4.Text = "labelLine4";
            // 
            // labelLine5
            // 
            this.labelLine5.AutoSize = true;
            this.labelLine5.Location = new System.Drawing.Point(240, 373);
            this.labelLine5.Name = "labelLine5";
            this.labelLine5.Size = new System.Drawing.Size(135, 29);
            this.labelLine5.TabIndex = 117;
            this.labelLine5.Text = "labelLine5";
            // 
            // labelLine6
            // 
            this.labelLine6.AutoSize = true;
            this.labelLine6.Location = new System.Drawing.Point(421, 169);
            this.labelLine6.Name = "labelLine6";
            this.labelLine6.Size = new System.Drawing.Size(135, 29);
            this.labelLine6.TabIndex = 118;
            this.labelLine6.Text = "labelLine6";
            // 
            // labelLine7
            // 
            this.labelLine7.AutoSize = true;
            this.labelLine7.Location = new System.Drawing.Point(438, 231);
            this.labelLine7.Name = "labelLine7";
            this.labelLine7.Size = new System.Drawing.Size(135, 29);
            this.labelLine7.TabIndex = 119;
            this.labelLine7.Text = "labelLine7";
            // 
            // labelLine8
            // 
            this.labelLine8.AutoSize = true;
            this.labelLine8.Location = new System.Drawing.Point(443, 279);
            this.labelLine8.Name = "labelLine8";
            this.labelLine8.Size = new System.Drawing.Size(135, 29);
            this.labelLine8.TabIndex = 120;
            this.labelLine8.Text = "labelLine8";
            // 
            // labelLine9
            // 
            this.labelLine9.AutoSize = true;
            this.labelLine9.Location = new System.Drawing.Point(443, 339);
            this.labelLine9.Name = "labelLine9";
            this.labelLine9.Size = new System.Drawing.Size(135, 29);
            this.labelLine9.TabIndex = 121;
            this.labelLine9.Text = "labelLine9";
            // 
            // labelLine10
            // 
            this.labelLine10.AutoSize = true;
            this.labelLine10.Location = new System.Drawing.Point(443, 389);
            this.labelLine10.Name = "labelLine10";
            this.labelLine10.Size = new System.Drawing.Size(150, 29);
            this.labelLine10.TabIndex = 122;
            this.labelLine10.Text = "labelLine10";
            // 
            // FormOnePattern
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(15F, 29F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1274, 768);
            this.Controls.Add(this.labelLine10);
            this.Controls.Add(this.labelLine9);
            this.Controls.Add(this.labelLine8);
            this.Controls.Add(this.labelLine7);
            this.Controls.Add(this.labelLine6);
            this.Controls.Add(this.labelLine5);
            this.Controls.Add(this.labelLine4);
            this.Controls.Add(this.labelLine3);
            this.Controls.Add(this.labelLine2);
            this.Controls.Add(this.labelLine1);
            this.Controls.Add(this.labelBuzai3);
            this.Controls.Add(this.labelBuzai2);
            this.Controls.Add(this.labelCutCount);
            this.Controls.Add(this.labelNow);
            this.Controls.Add(this.labelMeasure);
            this.Controls.Add(this.hScrollBar1);
            this.Controls.Add(this.pictureBoxFigure);
            this.Controls.Add(this.labelClose);
            this.Controls.Add(this.labelEqualeMagnificate);
            this.Controls.Add(this.labelBuzai);
            this.Controls.Add(this.labelCutEnd);
            this.Controls.Add(this.labelGenban);
            this.Controls.Add(this.labelHousing);
            this.Font = new System.Drawing.Font("MS UI Gothic", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOnePattern";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "サブ配置パターン";
            this.Load += new System.EventHandler(this.FormOnePattern_Load);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.FormOnePattern_MouseWheel);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormOnePattern_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFigure)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelGenban;
        private System.Windows.Forms.Label labelHousing;
        private System.Windows.Forms.Label labelCutEnd;
        private System.Windows.Forms.Label labelBuzai;
        private System.Windows.Forms.Label labelClose;
        private System.Windows.Forms.Label labelEqualeMagnificate;
        private System.Windows.Forms.PictureBox pictureBoxFigure;
        private System.Windows.Forms.HScrollBar hScrollBar1;
        private System.Windows.Forms.Label labelMeasure;
        private System.Windows.Forms.Label labelNow;
        private System.Windows.Forms.Label labelCutCount;
        private System.Windows.Forms.Label labelBuzai2;
        private System.Windows.Forms.Label labelBuzai3;
        private System.Windows.Forms.Label labelLine1;
        private System.Windows.Forms.Label labelLine2;
        private System.Windows.Forms.Label labelLine3;
        private System.Windows.Forms.Label labelLine4;
        private System.Windows.Forms.Label labelLine5;
        private System.Windows.Forms.Label labelLine6;
        private System.Windows.Forms.Label labelLine7;
        private System.Windows.Forms.Label labelLine8;
        private System.Windows.Forms.Label labelLine9;
        private System.Windows.Forms.Label labelLine10;
    }
}
