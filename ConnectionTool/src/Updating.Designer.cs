namespace ConnectionTool
{
    partial class Updating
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
            this.progressBar_Upload = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // label_Status
            // 
            this.label_Status.Location = new System.Drawing.Point(12, 9);
            this.label_Status.Name = "label_Status";
            this.label_Status.Size = new System.Drawing.Size(360, 40);
            this.label_Status.TabIndex = 0;
            this.label_Status.Text = "Preparing update...";
            // 
            // progressBar_Upload
            // 
            this.progressBar_Upload.Location = new System.Drawing.Point(12, 52);
            this.progressBar_Upload.Name = "progressBar_Upload";
            this.progressBar_Upload.Size = new System.Drawing.Size(360, 23);
            this.progressBar_Upload.TabIndex = 1;
            // 
            // Updating
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 87);
            this.Controls.Add(this.progressBar_Upload);
            this.Controls.Add(this.label_Status);
            this.Name = "Updating";
            this.Text = "Updating";
            this.Shown += new System.EventHandler(this.Updating_Shown);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label_Status;
        private System.Windows.Forms.ProgressBar progressBar_Upload;
    }
}
