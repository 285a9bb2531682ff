namespace ConnectionTool
{
    partial class Remove888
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
            this.label_Status = new System.Windows.Forms.Label();
            this.button_Remove = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Status
            // 
            this.label_Status.Location = new System.Drawing.Point(12, 9);
            this.label_Status.Name = "label_Status";
            this.label_Status.Size = new System.Drawing.Size(300, 40);
            this.label_Status.TabIndex = 0;
            this.label_Status.Text = "Remove the permanent error 888 of this device?";
            // 
            // button_Remove
            // 
            this.button_Remove.Location = new System.Drawing.Point(12, 52);
            this.button_Remove.Name = "button_Remove";
            this.button_Remove.Size = new System.Drawing.Size(166, 26);
            this.button_Remove.TabIndex = 1;
            this.button_Remove.Text = "Remove Permanent Error";
            this.button_Remove.UseVisualStyleBackColor = true;
            this.button_Remove.Click += new System.EventHandler(this.button_Remove_Click);
            // 
            // Remove888
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 90);
            this.Controls.Add(this.button_Remove);
            this.Controls.Add(this.label_Status);
            this.Name = "Remove888";
            this.Text = "Remove Permanent Error";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label_Status;
        private System.Windows.Forms.Button button_Remove;
    }
}
