namespace CutGuide
{
    partial class FormBuzaiList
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
            this.buttonPattern = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.listViewBuzai = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // buttonPattern
            // 
            this.buttonPattern.Location = new System.Drawing.Point(20, 633);
            this.buttonPattern.Margin = new System.Windows.Forms.Padding(5);
            this.buttonPattern.Name = "buttonPattern";
            this.buttonPattern.Size = new System.Drawing.Size(538, 82);
            this.buttonPattern.TabIndex = 5;
            this.buttonPattern.Text = "選択部材が配置されているパターンを表示";
            this.buttonPattern.UseVisualStyleBackColor = true;
            this.buttonPattern.Click += new System.EventHandler(this.buttonPattern_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(1015, 633);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(5);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(125, 82);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Text = "戻る";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // listViewBuzai
            // 
            this.listViewBuzai.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.listViewBuzai.FullRowSelect = true;
            this.listViewBuzai.GridLines = true;
            this.listViewBuzai.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewBuzai.HideSelection = false;
            this.listViewBuzai.Location = new System.Drawing.Point(20, 23);
            this.listViewBuzai.Margin = new System.Windows.Forms.Padding(5);
            this.listViewBuzai.MultiSelect = false;
            this.listViewBuzai.Name = "listViewBuzai";
            this.listViewBuzai.Size = new System.Drawing.Size(1120, 588);
            this.listViewBuzai.TabIndex = 3;
            this.listViewBuzai.UseCompatibleStateImageBehavior = false;
            this.listViewBuzai.View = System.Windows.Forms.View.Details;
            this.listViewBuzai.DoubleClick += new System.EventHandler(this.listViewBuzai_DoubleClick);
            // 
            // FormBuzaiList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(15F, 29F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(1174, 735);
            this.Controls.Add(this.buttonPattern);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.listViewBuzai);
            this.Font = new System.Drawing.Font("MS UI Gothic", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(7);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBuzaiList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "部材一覧";
            this.Load += new System.EventHandler(this.FormBuzaiList_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormBuzaiList_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonPattern;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.ListView listViewBuzai;
    }
}
