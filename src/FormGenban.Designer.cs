namespace CutGuide
{
    partial class FormGenban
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
            this.labelName = new System.Windows.Forms.Label();
            this.labelType = new System.Windows.Forms.Label();
            this.labelSize = new System.Windows.Forms.Label();
            this.labelCount = new System.Windows.Forms.Label();
            this.labelTrim = new System.Windows.Forms.Label();
            this.labelEct = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(20, 20);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(760, 50);
            this.labelName.TabIndex = 0;
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelType
            // 
            this.labelType.Location = new System.Drawing.Point(20, 80);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(760, 50);
            this.labelType.TabIndex = 1;
            this.labelType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSize
            // 
            this.labelSize.Location = new System.Drawing.Point(20, 140);
            this.labelSize.Name = "labelSize";
            this.labelSize.Size = new System.Drawing.Size(760, 50);
            this.labelSize.TabIndex = 2;
            this.labelSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelCount
            // 
            this.labelCount.Location = new System.Drawing.Point(20, 200);
            this.labelCount.Name = "labelCount";
            this.labelCount.Size = new System.Drawing.Size(760, 50);
            this.labelCount.TabIndex = 3;
            this.labelCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTrim
            // 
            this.labelTrim.Location = new System.Drawing.Point(20, 260);
            this.labelTrim.Name = "labelTrim";
            this.labelTrim.Size = new System.Drawing.Size(760, 50);
            this.labelTrim.TabIndex = 4;
            this.labelTrim.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelEct
            // 
            this.labelEct.Location = new System.Drawing.Point(20, 320);
            this.labelEct.Name = "labelEct";
            this.labelEct.Size = new System.Drawing.Size(760, 50);
            this.labelEct.TabIndex = 5;
            this.labelEct.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(655, 390);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(5);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(125, 82);
            this.buttonClose.TabIndex = 6;
            this.buttonClose.Text = "戻る";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // FormGenban
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(15F, 29F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(800, 492);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.labelSize);
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.labelTrim);
            this.Controls.Add(this.labelEct);
            this.Controls.Add(this.buttonClose);
            this.Font = new System.Drawing.Font("MS UI Gothic", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(7);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGenban";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "原板情報";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.Label labelSize;
        private System.Windows.Forms.Label labelCount;
        private System.Windows.Forms.Label labelTrim;
        private System.Windows.Forms.Label labelEct;
        private System.Windows.Forms.Button buttonClose;
    }
}
