namespace MelroRel
{
    partial class Komunikat
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Komunikat));
            this.Info = new System.Windows.Forms.Label();
            this.Infobox = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // Info
            //
            this.Info.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.Info.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Info.Font = new System.Drawing.Font("Calibri Light", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Info.Location = new System.Drawing.Point(4, 4);
            this.Info.Name = "Info";
            this.Info.Size = new System.Drawing.Size(242, 32);
            this.Info.TabIndex = 27;
            this.Info.Text = "label1";
            this.Info.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Info.UseWaitCursor = true;
            //
            // Infobox
            //
            this.Infobox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Infobox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Infobox.Font = new System.Drawing.Font("Calibri Light", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Infobox.Location = new System.Drawing.Point(4, 36);
            this.Infobox.Name = "Infobox";
            this.Infobox.Size = new System.Drawing.Size(242, 86);
            this.Infobox.TabIndex = 28;
            this.Infobox.Text = "label2";
            this.Infobox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Infobox.UseWaitCursor = true;
            //
            // Komunikat
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(250, 126);
            this.Controls.Add(this.Infobox);
            this.Controls.Add(this.Info);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Komunikat";
            this.Text = "Komunikat";
            this.UseWaitCursor = true;
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label Info;
        private System.Windows.Forms.Label Infobox;
    }
}
