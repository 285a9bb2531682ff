namespace ConnectionTool
{
    partial class UpdateExtraParameter
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt dieser Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox_ExtraParameter = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBox_ExtraParameter
            // 
            this.textBox_ExtraParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_ExtraParameter.Location = new System.Drawing.Point(0, 0);
            this.textBox_ExtraParameter.Name = "textBox_ExtraParameter";
            this.textBox_ExtraParameter.Size = new System.Drawing.Size(384, 20);
            this.textBox_ExtraParameter.TabIndex = 0;
            // 
            // UpdateExtraParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 21);
            this.Controls.Add(this.textBox_ExtraParameter);
            this.Name = "UpdateExtraParameter";
            this.Text = "Update Extra Parameter";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBox_ExtraParameter;
    }
}
