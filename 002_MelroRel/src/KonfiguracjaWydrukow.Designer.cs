namespace MelroRel
{
    partial class KonfiguracjaWydrukow
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KonfiguracjaWydrukow));
            this.SuspendLayout();
            // 
            // KonfiguracjaWydrukow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 570);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "KonfiguracjaWydrukow";
            this.Style = MetroFramework.MetroColorStyle.Yellow;
            this.Text = "Wydruki";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
