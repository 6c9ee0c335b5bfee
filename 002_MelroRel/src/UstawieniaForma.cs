/*
 * Lists each setting of the Ustawienie table in the grid with its current value from
 * Ustawienia.sprawdzWartoscUstawienia and lets the user edit it. On save it passes every row's Kod
 * and trimmed Wartosc to Ustawienia.zmienUstawienie. A row counts as saved when that call returns
 * more than zero. The form reports the count and then closes.
 */
using System;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Forms;

namespace MelroRel
{
    /// <summary>
    /// "Ustawienia": the settings loadSettings reads from cdn.PS_GP_Ustawienia, shown and changed row by row.
    /// </summary>
    public partial class UstawieniaForma : MetroForm
    {
        /// <summary>
        /// Column 0 is the key the setting is both read and written under, and column 1 is the
        /// caption; rows appear in this order.
        /// </summary>
        private static readonly string[,] Ustawienie =
        {
            { "login", "Login TelroNor" },
            { "haslo", "Hasło TelroNor" },
            { "test", "Adres serwera testowego" },
            { "produkcja", "Adres serwera produkcyjnego" },
            { "firma_nazwa", "Nazwa firmy" },
            { "firma_ulica", "Ulica" },
            { "firma_kodp", "Kod pocztowy" },
            { "firma_miasto", "Miejscowość" },
            { "firma_nip", "NIP" },
            { "typ_archiwizacji", "Archiwizacja (0 - nie, 1 - tak)" },
            { "typ_serwera", "Serwer (0 - testowy, 1 - produkcyjny)" },
            { "typ_podpisu", "Podpis (0 - PIN, 2 - PIN i znacznik czasu, 4 - brak, 8 - certyfikat z Setup.xml, 16 - certyfikat z Setup.xml i znacznik czasu)" },
            { "typ_wyrozniania", "Wyróżnianie" },
            { "auto_wysylka_not", "Noty odsetkowe wysyłane z fakturą (0 - nie, 1 - tak)" }
        };

        public UstawieniaForma()
        {
            InitializeComponent();
            this.CenterToScreen();
            for (int i = 0; i < Ustawienie.GetLength(0); i++)
                gridUstawienia.Rows.Add(Ustawienie[i, 0], Ustawienie[i, 1], Ustawienia.sprawdzWartoscUstawienia(Ustawienie[i, 0]));
        }

        private void btnZapisz_Click(object sender, EventArgs e)
        {
            // Commits a cell that is still in edit mode, so its typed value is part of the save.
            gridUstawienia.EndEdit();
            int zapisane = 0;
            // Convert.ToString gives an empty string for a null cell, so Trim cannot fail and an
            // emptied cell is written as an empty value.
            foreach (DataGridViewRow row in gridUstawienia.Rows)
                if (Ustawienia.zmienUstawienie(Convert.ToString(row.Cells["Kod"].Value), Convert.ToString(row.Cells["Wartosc"].Value).Trim()) > 0) zapisane++;
            if (zapisane == gridUstawienia.Rows.Count)
                MetroMessageBox.Show(this, "Zapisano ustawienia.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MetroMessageBox.Show(this, "Zapisano " + zapisane + " z " + gridUstawienia.Rows.Count + " ustawień.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            this.Close();
        }
    }
}
