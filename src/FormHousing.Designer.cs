namespace CutGuide
{
    partial class FormHousing
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelHousing = new System.Windows.Forms.Label();
            this.labelNoki = new System.Windows.Forms.Label();
            this.labelComment = new System.Windows.Forms.Label();
            this.labelHaba = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelHousing
            // 
            this.labelHousing.Location = new System.Drawing.Point(20, 20);
            this.labelHousing.Name = "labelHousing";
            this.labelHousing.Size = new System.Drawing.Size(760, 50);
            this.labelHousing.TabIndex = 0;
            this.labelHousing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelNoki
            // 
            this.labelNoki.Location = new System.Drawing.Point(20, 80);
            this.labelNoki.Name = "labelNoki";
            this.labelNoki.Size = new System.Drawing.Size(760, 50);
            this.labelNoki.TabIndex = 1;
            this.labelNoki.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelComment
            // 
            this.labelComment.Location = new System.Drawing.Point(20, 140);
            this.labelComment.Name = "labelComment";
            this.labelComment.Size = new System.Drawing.Size(760, 50);
            this.labelComment.TabIndex = 2;
            this.labelComment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelHaba
            // 
            this.labelHaba.Location = new System.Drawing.Point(20, 200);
            this.labelHaba.Name = "labelHaba";
            this.labelHaba.Size = new System.Drawing.Size(760, 50);
            this.labelHaba.TabIndex = 3;
            this.labelHaba.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(655, 270);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(5);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(125, 82);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Text = "戻る";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // FormHousing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(15F, 29F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(800, 372);
            this.Controls.Add(this.labelHousing);
            this.Controls.Add(this.labelNoki);
            this.Controls.Add(this.labelComment);
            this.Controls.Add(this.labelHaba);
            this.Controls.Add(this.buttonClose);
            this.Font = new System.Drawing.Font("MS UI Gothic", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(7);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormHousing";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "物件情報";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelHousing;
        private System.Windows.Forms.Label labelNoki;
        private System.Windows.Forms.Label labelComment;
        private System.Windows.Forms.Label labelHaba;
        private System.Windows.Forms.Button buttonClose;
    }
}
