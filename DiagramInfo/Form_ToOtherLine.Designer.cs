namespace DiagramInfo
{
    partial class Form_ToOtherLine
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_ToOtherLine));
            this.EndReverseCheckBox = new System.Windows.Forms.CheckBox();
            this.BeginReverseCheckBox = new System.Windows.Forms.CheckBox();
            this.MiddleCheckBox = new System.Windows.Forms.CheckBox();
            this.EndCheckBox = new System.Windows.Forms.CheckBox();
            this.BeginCheckBox = new System.Windows.Forms.CheckBox();
            this.CancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // EndReverseCheckBox
            // 
            this.EndReverseCheckBox.AutoSize = true;
            this.EndReverseCheckBox.Location = new System.Drawing.Point(85, 110);
            this.EndReverseCheckBox.Name = "EndReverseCheckBox";
            this.EndReverseCheckBox.Size = new System.Drawing.Size(48, 16);
            this.EndReverseCheckBox.TabIndex = 13;
            this.EndReverseCheckBox.Text = "反転";
            this.EndReverseCheckBox.UseVisualStyleBackColor = true;
            // 
            // BeginReverseCheckBox
            // 
            this.BeginReverseCheckBox.AutoSize = true;
            this.BeginReverseCheckBox.Location = new System.Drawing.Point(85, 44);
            this.BeginReverseCheckBox.Name = "BeginReverseCheckBox";
            this.BeginReverseCheckBox.Size = new System.Drawing.Size(48, 16);
            this.BeginReverseCheckBox.TabIndex = 12;
            this.BeginReverseCheckBox.Text = "反転";
            this.BeginReverseCheckBox.UseVisualStyleBackColor = true;
            // 
            // MiddleCheckBox
            // 
            this.MiddleCheckBox.AutoSize = true;
            this.MiddleCheckBox.Location = new System.Drawing.Point(23, 154);
            this.MiddleCheckBox.Name = "MiddleCheckBox";
            this.MiddleCheckBox.Size = new System.Drawing.Size(120, 16);
            this.MiddleCheckBox.TabIndex = 11;
            this.MiddleCheckBox.Text = "中間部を直通させる";
            this.MiddleCheckBox.UseVisualStyleBackColor = true;
            // 
            // EndCheckBox
            // 
            this.EndCheckBox.AutoSize = true;
            this.EndCheckBox.Location = new System.Drawing.Point(23, 88);
            this.EndCheckBox.Name = "EndCheckBox";
            this.EndCheckBox.Size = new System.Drawing.Size(120, 16);
            this.EndCheckBox.TabIndex = 10;
            this.EndCheckBox.Text = "終点側を直通させる";
            this.EndCheckBox.UseVisualStyleBackColor = true;
            this.EndCheckBox.CheckedChanged += new System.EventHandler(this.EndCheckBox_CheckedChanged);
            // 
            // BeginCheckBox
            // 
            this.BeginCheckBox.AutoSize = true;
            this.BeginCheckBox.Location = new System.Drawing.Point(23, 22);
            this.BeginCheckBox.Name = "BeginCheckBox";
            this.BeginCheckBox.Size = new System.Drawing.Size(120, 16);
            this.BeginCheckBox.TabIndex = 9;
            this.BeginCheckBox.Text = "起点側を直通させる";
            this.BeginCheckBox.UseVisualStyleBackColor = true;
            this.BeginCheckBox.CheckedChanged += new System.EventHandler(this.BeginCheckBox_CheckedChanged);
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(253, 73);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 8;
            this.CancelButton.Text = "キャンセル";
            this.CancelButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(253, 25);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 7;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // Form_ToOtherLine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(351, 187);
            this.Controls.Add(this.EndReverseCheckBox);
            this.Controls.Add(this.BeginReverseCheckBox);
            this.Controls.Add(this.MiddleCheckBox);
            this.Controls.Add(this.EndCheckBox);
            this.Controls.Add(this.BeginCheckBox);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OKButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form_ToOtherLine";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "他線への直通設定";
            this.Load += new System.EventHandler(this.Form_ToOtherLine_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox EndReverseCheckBox;
        private System.Windows.Forms.CheckBox BeginReverseCheckBox;
        private System.Windows.Forms.CheckBox MiddleCheckBox;
        private System.Windows.Forms.CheckBox EndCheckBox;
        private System.Windows.Forms.CheckBox BeginCheckBox;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Button OKButton;
    }
}
