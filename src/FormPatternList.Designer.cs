namespace CutGuide
{
    partial class FormPatternList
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
            this.buttonSelect = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.listViewPattern = new CutGuide.MyListView();
            this.SuspendLayout();
            // 
            // buttonSelect
            // 
            this.buttonSelect.Location = new System.Drawing.Point(20, 440);
            this.buttonSelect.Margin = new System.Windows.Forms.Padding(5);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(480, 82);
            this.buttonSelect.TabIndex = 5;
            this.buttonSelect.Text = "選択パターンを表示";
            this.buttonSelect.UseVisualStyleBackColor = true;
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(855, 440);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(5);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(125, 82);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Text = "戻る";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // listViewPattern
            // 
            this.listViewPattern.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.listViewPattern.FullRowSelect = true;
            this.listViewPattern.GridLines = true;
            this.listViewPattern.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewPattern.HideSelection = false;
            this.listViewPattern.Location = new System.Drawing.Point(20, 20);
            this.listViewPattern.Margin = new System.Windows.Forms.Padding(5);
            this.listViewPattern.MultiSelect = false;
            this.listViewPattern.Name = "listViewPattern";
            this.listViewPattern.Size = new System.Drawing.Size(960, 400);
            this.listViewPattern.TabIndex = 3;
            this.listViewPattern.UseCompatibleStateImageBehavior = false;
            this.listViewPattern.View = System.Windows.Forms.View.Details;
            this.listViewPattern.DoubleClick += new System.EventHandler(this.listViewPattern_DoubleClick);
            // 
            // FormPatternList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(15F, 29F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(1000, 540);
            this.Controls.Add(this.buttonSelect);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.listViewPattern);
            this.Font = new System.Drawing.Font("MS UI Gothic", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(7);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPatternList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "パターン一覧";
            this.Load += new System.EventHandler(this.FormPatternList_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPatternList_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonSelect;
        private System.Windows.Forms.Button buttonClose;
        private MyListView listViewPattern;
    }
}
