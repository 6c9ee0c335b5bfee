/*
 * Shows the application's start menu: a grid of tiles, each opening its own module as a modal
 * dialog. The constructor builds the controls and reloads settings. It titles the window with the
 * first three parts of the file version. Outside the two automatic modes, it compares that version
 * with the one `Ustawienia.sprawdzWersje` returns. It then reads a semicolon-separated "core"
 * license string and either allows work, warns about near expiry, or disables the form and ends
 * the process. In automatic mode, messages go to `Log` instead of message boxes, and `GlownaForma`
 * runs at once before the menu closes.
 */
using MetroFramework;
using MetroFramework.Forms;
using MelroRel.Models;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MelroRel.Forms
{
    public class IntroChooseModule : MetroForm
    {
        private MetroFramework.Controls.MetroTile metroTile1;
        private MetroFramework.Controls.MetroTile metroTile2;
        private MetroFramework.Controls.MetroTile metroTile3;
        private MetroFramework.Controls.MetroTile metroTile4;
        private MetroFramework.Components.MetroStyleManager metroStyleManager1;
        private MetroFramework.Controls.MetroTile metroTile5;
        private MetroFramework.Controls.MetroTile metroTile6;
        private MetroFramework.Controls.MetroLabel lblStatus;
        private MetroFramework.Controls.MetroTile metroTile7;
        private MetroFramework.Controls.MetroTile metroTile8;
        private MetroFramework.Controls.MetroTile metroTile9;
        private MetroFramework.Controls.MetroLabel lblLicencja;
        private MetroFramework.Controls.MetroTile metroTile10;
        private MetroFramework.Controls.MetroTile metroTile11;

        /// <summary>
        /// Passed unchanged to `GlownaForma`, both from the constructor's automatic path and from
        /// the first tile.
        /// </summary>
        public ArchiveInfo ai = null;
        /// <summary>
        /// Mode string; "automatALL" and "automatSTATUS", compared case-insensitively, switch every
        /// dialog to logging and skip the version check.
        /// </summary>
        public string tryb = String.Empty;

        /// <summary>
        /// Owns `metroStyleManager1`, so `Dispose` releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public IntroChooseModule(string tryb, ArchiveInfo ai)
        {
            InitializeComponent();
            this.tryb = tryb;
            this.ai = ai;

            this.CenterToScreen();

            // Set after `InitializeComponent`, because the style manager only exists once that
            // call has created it.
            this.StyleManager = metroStyleManager1;
            metroStyleManager1.Style = MetroColorStyle.Green;

            Ustawienia.loadSettings("");
            System.Reflection.Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
            System.Diagnostics.FileVersionInfo f = System.Diagnostics.FileVersionInfo.GetVersionInfo(a.Location);
            this.Text = "XL2TelroNor v. " + f.FileVersion.Split('.')[0] + "." + f.FileVersion.Split('.')[1] + "." + f.FileVersion.Split('.')[2];
            
            if(tryb.Equals("automatALL", StringComparison.CurrentCultureIgnoreCase) || tryb.Equals("automatSTATUS", StringComparison.CurrentCultureIgnoreCase))
            {
                // nic nie rób, zostaw ustawienia, bo i tak aplikacja się po sprawdzeniu zamknie
            }
            else
            {             
                // Only here does the hidden `lblStatus` become visible, with a beige or orange-red
                // background depending on whether the versions match.
                String wersja = Ustawienia.sprawdzWersje();
                if (wersja.Equals(f.FileVersion, StringComparison.CurrentCultureIgnoreCase))
                {
                    this.lblStatus.Visible = true;
                    this.lblStatus.BackColor = Color.Beige;
                    this.lblStatus.Text = "Aplikacja jest aktualna";
                }
                else
                {
                    this.lblStatus.Visible = true;
                    this.lblStatus.BackColor = Color.OrangeRed;
                    this.lblStatus.Text = "Posiadasz nieaktualną wersję aplikacji";
                }
            }

            String licencja = Ustawienia.sprawdzLicencje("core");

            int dniDoWygasnieciaLicenji = 0;
            // Part 1 of the license string is days to expiry. If it is missing or not a number,
            // the value stays 0, which counts as valid and within the 14-day warning.
            try { dniDoWygasnieciaLicenji = Convert.ToInt32(licencja.Split(';')[1]); }catch { }

            // wyswietlaj informacje gdy licencja nie wygasla
            if (dniDoWygasnieciaLicenji >= 0)
            {
                try
                {
                    // Part 0 is shown as the license label. Any exception in this block is
                    // swallowed and the rest of the block is skipped, e.g. a license string with
                    // no part 2 skips the automatic-mode launch of `GlownaForma`.
                    this.lblLicencja.Text = licencja.Split(';')[0];

                    // Shows the terms dialog modally before anything else when the latest terms
                    // are not accepted.
                    if (!Ustawienia.sprawdzAkceptacjeNajnowszegoRegulamin())
                    {
                        ReadLicense to = new ReadLicense();
                        to.ShowDialog();
                    }

                    // wyswietlaj informacje o braku licencji maksymalnie 14 dni
                    if (dniDoWygasnieciaLicenji <= 14)
                    {
                        if(tryb.Equals("automatALL", StringComparison.CurrentCultureIgnoreCase) || tryb.Equals("automatSTATUS", StringComparison.CurrentCultureIgnoreCase))
                        {
                            Log.LogMessage("\nPaństwa licencja wygaśnie dnia: " + licencja.Split(';')[2] + ", aby uniknąć przerw w działaniu programu prosimy o kontakt z naszym działem handlowym.\n");
                        }
                        else
                        {
                            MetroMessageBox.Show(this, "Państwa licencja wygaśnie dnia: " + licencja.Split(';')[2] + "\n" + "Aby uniknąć przerw w działaniu programu prosimy o kontakt z naszym działem handlowym.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }

                    if (tryb.Equals("automatALL", StringComparison.CurrentCultureIgnoreCase) || tryb.Equals("automatSTATUS", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // In automatic mode the main form runs modally from inside the
                        // constructor, and this menu is closed once it returns.
                        GlownaForma to = new GlownaForma(tryb, ai);
                        to.ShowDialog();
                        this.Close();
                    }
                }
                catch
                { }
            }
            else
            {
                // A negative day count, e.g. -3, disables the menu, reports part 2 as the expiry
                // date, and exits the process with code 0.
                this.Enabled = false;
                this.lblLicencja.Text = "Brak licencji";

                if (tryb.Equals("automatALL", StringComparison.CurrentCultureIgnoreCase) || tryb.Equals("automatSTATUS", StringComparison.CurrentCultureIgnoreCase))
                {
                    Log.LogMessage("\nPaństwa licencja wygasła dnia: " + licencja.Split(';')[2] + ". Dalsza praca z programem będzie możliwa po uiszczeniu opłaty abonamentowej na kolejny okres.\n");
                }
                else
                {
                    MetroMessageBox.Show(this, "Państwa licencja wygasła dnia: " + licencja.Split(';')[2] + "\n" + "Dalsza praca z programem będzie możliwa po uiszczeniu opłaty abonamentowej na kolejny okres.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                this.Close();
                Environment.Exit(0);
            }            
        }

        /// <summary>
        /// Opens the main module modally; a failure while creating or showing it is ignored and the
        /// menu stays open.
        /// </summary>
        private void metroTile1_Click(object sender, EventArgs e)
        {
            try
            {
                GlownaForma f = new GlownaForma(tryb, ai);
                f.ShowDialog();
            }
            catch
            {
                //unable to open form
            }
        }
        private void metroTile2_Click(object sender, EventArgs e)
        {
            try
            {
                NoteReminder f = new NoteReminder();
                f.ShowDialog();
            }
            catch
            {
                //unable to open form
            }
        }
        private void metroTile3_Click(object sender, EventArgs e)
        {
            UstawieniaForma f = new UstawieniaForma();
            f.ShowDialog();
            // Reloads settings after the settings dialog closes, so the changes apply to the
            // modules opened afterwards.
            Ustawienia.loadSettings("");
        }
        private void metroTile4_Click(object sender, EventArgs e)
        {
            ListaCertyfikatow f = new ListaCertyfikatow();
            f.ShowDialog();
        }
        private void metroTile6_Click(object sender, EventArgs e)
        {
            KonfiguracjaSzablonow f = new KonfiguracjaSzablonow();
            f.ShowDialog();
        }
        private void metroTile5_Click(object sender, EventArgs e)
        {
            KonfiguracjaWydrukow f = new KonfiguracjaWydrukow();
            f.ShowDialog();
        }
        /// <summary>
        /// Clicking the status label opens the vendor page in the default browser, then exits the
        /// whole process, not just this form.
        /// </summary>
        private void lblStatus_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example/telronor/");
            Environment.Exit(0);
        }
        private void metroTile9_Click(object sender, EventArgs e)
        {
            // Because `ControlBox` is false, this tile is the menu's own way to close the window.
            this.Close();
        }
        private void metroTile8_Click(object sender, EventArgs e)
        {
            try
            {
                Validation f = new Validation();
                f.ShowDialog();
            }
            catch
            {
                //unable to open form
            }
        }
        private void metroTile7_Click(object sender, EventArgs e)
        {
            try
            {
                Reports f = new Reports();
                f.ShowDialog();
            }
            catch
            {
                //unable to open form
            }
        }
        private void metroTile10_Click(object sender, EventArgs e)
        {
            // Opens the manual through the shell, which hands the address to the default handler.
            System.Diagnostics.ProcessStartInfo sip = new System.Diagnostics.ProcessStartInfo("http://vendor.example/telronor/XL2TelroNor_instrukcja.pdf");
            System.Diagnostics.Process.Start(sip);
        }
        private void metroTile11_Click(object sender, EventArgs e)
        {
            About f = new About();
            f.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tiles sit on a three-column grid at x 28, 204 and 379, with rows at y 87, 259 and 430;
        /// full tiles are 150×150. The three right-hand buttons in the bottom row are 42 high and
        /// stacked at y 430, 483 and 538. `lblStatus` starts hidden under the grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntroChooseModule));
            this.metroTile1 = new MetroFramework.Controls.MetroTile();
            this.metroTile2 = new MetroFramework.Controls.MetroTile();
            this.metroTile3 = new MetroFramework.Controls.MetroTile();
            this.metroTile4 = new MetroFramework.Controls.MetroTile();
            this.metroStyleManager1 = new MetroFramework.Components.MetroStyleManager(this.components);
            this.metroTile5 = new MetroFramework.Controls.MetroTile();
            this.metroTile6 = new MetroFramework.Controls.MetroTile();
            this.lblStatus = new MetroFramework.Controls.MetroLabel();
            this.metroTile7 = new MetroFramework.Controls.MetroTile();
            this.metroTile8 = new MetroFramework.Controls.MetroTile();
            this.metroTile9 = new MetroFramework.Controls.MetroTile();
            this.lblLicencja = new MetroFramework.Controls.MetroLabel();
            this.metroTile10 = new MetroFramework.Controls.MetroTile();
            this.metroTile11 = new MetroFramework.Controls.MetroTile();
            ((System.ComponentModel.ISupportInitialize)(this.metroStyleManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // metroTile1
            // 
            this.metroTile1.ActiveControl = null;
            this.metroTile1.BackColor = Color.FromArgb(192, 255, 192);
            this.metroTile1.Cursor = Cursors.Hand;
            this.metroTile1.Location = new Point(28, 87);
            this.metroTile1.Name = "metroTile1";
            this.metroTile1.Size = new Size(150, 150);
            this.metroTile1.Style = MetroColorStyle.Green;
            this.metroTile1.TabIndex = 0;
            this.metroTile1.Text = "Faktury";
            this.metroTile1.Theme = MetroThemeStyle.Dark;
            this.metroTile1.TileTextFontWeight = MetroTileTextWeight.Bold;
            this.metroTile1.UseCustomForeColor = true;
            this.metroTile1.UseSelectable = true;
            this.metroTile1.Click += new EventHandler(this.metroTile1_Click);
            // 
            // metroTile2
            // 
            this.metroTile2.ActiveControl = null;
            this.metroTile2.Cursor = Cursors.Hand;
            this.metroTile2.Location = new Point(204, 87);
            this.metroTile2.Name = "metroTile2";
            this.metroTile2.Size = new Size(150, 150);
            this.metroTile2.Style = MetroColorStyle.Blue;
            this.metroTile2.TabIndex = 1;
            this.metroTile2.Text = "Noty i upomnienia";
            this.metroTile2.Theme = MetroThemeStyle.Dark;
            this.metroTile2.TileTextFontWeight = MetroTileTextWeight.Bold;
            this.metroTile2.UseCustomForeColor = true;
            this.metroTile2.UseSelectable = true;
            this.metroTile2.UseStyleColors = true;
            this.metroTile2.Click += new EventHandler(this.metroTile2_Click);
            // 
            // metroTile3
            // 
            this.metroTile3.ActiveControl = null;
            this.metroTile3.Cursor = Cursors.Hand;
            this.metroTile3.Location = new Point(379, 87);
            this.metroTile3.Name = "metroTile3";
            this.metroTile3.Size = new Size(150, 150);
            this.metroTile3.Style = MetroColorStyle.Orange;
            this.metroTile3.TabIndex = 2;
            this.metroTile3.Text = "Ustawienia";
            this.metroTile3.Theme = MetroThemeStyle.Dark;
            this.metroTile3.TileTextFontWeight = MetroTileTextWeight.Bold;
            this.metroTile3.UseCustomForeColor = true;
            this.metroTile3.UseSelectable = true;
            this.metroTile3.Click += new EventHandler(this.metroTile3_Click);
            // 
            // metroTile4
            // 
            this.metroTile4.ActiveControl = null;
            this.metroTile4.Cursor = Cursors.Hand;
            this.metroTile4.Location = new Point(379, 259);
            this.metroTile4.Name = "metroTile4";
            this.metroTile4.Size = new Size(150, 150);
            this.metroTile4.Style = MetroColorStyle.Lime;
            this.metroTile4.TabIndex = 3;
            this.metroTile4.Text = "Certyfikaty";
            this.metroTile4.Theme = MetroThemeStyle.Dark;
            this.metroTile4.TileTextFontWeight = MetroTileTextWeight.Bold;
            this.metroTile4.UseCustomForeColor = true;
            this.metroTile4.UseSelectable = true;
            this.metroTile4.Click += new EventHandler(this.metroTile4_Click);
            // 
            // metroStyleManager1
            // 
            this.metroStyleManager1.Owner = null;
            // 
            // metroTile5
            // 
            this.metroTile5.ActiveControl = null;
            this.metroTile5.Cursor = Cursors.Hand;
            this.metroTile5.Location = new Point(204, 259);
            this.metroTile5.Name = "metroTile5";
            this.metroTile5.Size = new Size(150, 150);
            this.metroTile5.Style = MetroColorStyle.Yellow;
            this.metroTile5.TabIndex = 4;
            this.metroTile5.Text = "Wydruki";
            this.metroTile5.Theme = MetroThemeStyle.Dark;
            this.metroTile5.TileTextFontWeight = MetroTileTextWeight.Bold;
            this.metroTile5.UseCustomForeColor = true;
            this.metroTile5.UseSelectable = true;
            this.metroTile5.Click += new EventHandler(this.metroTile5_Click);
            // 
            // metroTile6
            // 
            this.metroTile6.ActiveControl = null;
            this.metroTile6.Cursor = Cursors.Hand;
            this.metroTile6.Location = new Point(28, 259);
            this.metroTile6.Name = "metroTile6";
            this.metroTile6.Size = new Size(150, 150);
            this.metroTile6.Style = MetroColorStyle.Brown;
            this.metroTile6.TabIndex = 5;
            this.metroTile6.Text = "Szablony";
            this.metroTile6.Theme = MetroThemeStyle.Dark;
            this.metroTile6.TileTextFontWeight = MetroTileTextWeight.Bold;
            this.metroTile6.UseCustomForeColor = true;
            this.metroTile6.UseSelectable = true;
            this.metroTile6.Click += new EventHandler(this.metroTile6_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = Color.Salmon;
            this.lblStatus.Cursor = Cursors.Hand;
            this.lblStatus.Location = new Point(28, 598);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(501, 28);
            this.lblStatus.Style = MetroColorStyle.Green;
            this.lblStatus.TabIndex = 16;
            this.lblStatus.Text = "Status";
            this.lblStatus.TextAlign = ContentAlignment.MiddleCenter;
            this.lblStatus.UseCustomBackColor = true;
            this.lblStatus.Visible = false;
            this.lblStatus.Click += new EventHandler(this.lblStatus_Click);
            // 
            // metroTile7
            // 
            this.metroTile7.ActiveControl = null;
            this.metroTile7.Cursor = Cursors.Hand;
            this.metroTile7.Location = new Point(28, 430);
            this.metroTile7.Name = "metroTile7";
            this.metroTile7.Size = new Size(150, 150);
            this.metroTile7.Style = MetroColorStyle.Teal;
            this.metroTile7.TabIndex = 19;
            this.metroTile7.Text = "Raporty wysyłek";
            this.metroTile7.Theme = MetroThemeStyle.Dark;
            this.metroTile7.TileTextFontWeight = MetroTileTextWeight.Bold;
            this.metroTile7.UseCustomForeColor = true;
            this.metroTile7.UseSelectable = true;
            this.metroTile7.Click += new EventHandler(this.metroTile7_Click);
            // 
            // metroTile8
            // 
            this.metroTile8.ActiveControl = null;
            this.metroTile8.Cursor = Cursors.Hand;
            this.metroTile8.Location = new Point(204, 430);
            this.metroTile8.Name = "metroTile8";
            this.metroTile8.Size = new Size(150, 150);
            this.metroTile8.Style = MetroColorStyle.Purple;
            this.metroTile8.TabIndex = 18;
            this.metroTile8.Text = "Walidacja XML";
            this.metroTile8.Theme = MetroThemeStyle.Dark;
            this.metroTile8.TileTextFontWeight = MetroTileTextWeight.Bold;
            this.metroTile8.UseCustomForeColor = true;
            this.metroTile8.UseSelectable = true;
            this.metroTile8.Click += new EventHandler(this.metroTile8_Click);
            // 
            // metroTile9
            // 
            this.metroTile9.ActiveControl = null;
            this.metroTile9.BackColor = SystemColors.GrayText;
            this.metroTile9.Cursor = Cursors.Hand;
            this.metroTile9.Location = new Point(379, 538);
            this.metroTile9.Name = "metroTile9";
            this.metroTile9.Size = new Size(150, 42);
            this.metroTile9.Style = MetroColorStyle.Silver;
            this.metroTile9.TabIndex = 17;
            this.metroTile9.Text = "Zakończ";
            this.metroTile9.Theme = MetroThemeStyle.Dark;
            this.metroTile9.TileTextFontWeight = MetroTileTextWeight.Bold;
            this.metroTile9.UseCustomBackColor = true;
            this.metroTile9.UseCustomForeColor = true;
            this.metroTile9.UseSelectable = true;
            this.metroTile9.Click += new EventHandler(this.metroTile9_Click);
            // 
            // lblLicencja
            // 
            this.lblLicencja.AutoSize = true;
            this.lblLicencja.Location = new Point(23, 60);
            this.lblLicencja.Name = "lblLicencja";
            this.lblLicencja.Size = new Size(54, 19);
            this.lblLicencja.TabIndex = 20;
            this.lblLicencja.Text = "Licencja";
            // 
            // metroTile10
            // 
            this.metroTile10.ActiveControl = null;
            this.metroTile10.BackColor = Color.Silver;
            this.metroTile10.Cursor = Cursors.Hand;
            this.metroTile10.Location = new Point(379, 430);
            this.metroTile10.Name = "metroTile10";
            this.metroTile10.Size = new Size(150, 42);
            this.metroTile10.Style = MetroColorStyle.Silver;
            this.metroTile10.TabIndex = 21;
            this.metroTile10.Text = "Pomoc";
            this.metroTile10.Theme = MetroThemeStyle.Dark;
            this.metroTile10.TileTextFontWeight = MetroTileTextWeight.Bold;
            this.metroTile10.UseCustomBackColor = true;
            this.metroTile10.UseCustomForeColor = true;
            this.metroTile10.UseSelectable = true;
            this.metroTile10.Click += new EventHandler(this.metroTile10_Click);
            // 
            // metroTile11
            // 
            this.metroTile11.ActiveControl = null;
            this.metroTile11.BackColor = SystemColors.ControlDark;
            this.metroTile11.Cursor = Cursors.Hand;
            this.metroTile11.Location = new Point(379, 483);
            this.metroTile11.Name = "metroTile11";
            this.metroTile11.Size = new Size(150, 42);
            this.metroTile11.Style = MetroColorStyle.Silver;
            this.metroTile11.TabIndex = 22;
            this.metroTile11.Text = "O programie";
            this.metroTile11.Theme = MetroThemeStyle.Dark;
            this.metroTile11.TileTextFontWeight = MetroTileTextWeight.Bold;
            this.metroTile11.UseCustomBackColor = true;
            this.metroTile11.UseCustomForeColor = true;
            this.metroTile11.UseSelectable = true;
            this.metroTile11.Click += new EventHandler(this.metroTile11_Click);
            // 
            // IntroChooseModule
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new Size(556, 624);
            this.ControlBox = false;
            this.Controls.Add(this.metroTile11);
            this.Controls.Add(this.metroTile10);
            this.Controls.Add(this.lblLicencja);
            this.Controls.Add(this.metroTile7);
            this.Controls.Add(this.metroTile8);
            this.Controls.Add(this.metroTile9);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.metroTile6);
            this.Controls.Add(this.metroTile5);
            this.Controls.Add(this.metroTile4);
            this.Controls.Add(this.metroTile3);
            this.Controls.Add(this.metroTile2);
            this.Controls.Add(this.metroTile1);
            this.Cursor = Cursors.Default;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "IntroChooseModule";
            this.Opacity = 0.95D;
            this.Resizable = false;
            this.ShadowType = MetroFormShadowType.AeroShadow;
            this.Style = MetroColorStyle.Green;
            this.Text = "XL2TelroNor";
            this.Theme = MetroThemeStyle.Default;
            ((System.ComponentModel.ISupportInitialize)(this.metroStyleManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
