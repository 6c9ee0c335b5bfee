/*
 * Builds fixed column layouts for MetroGrid controls. Each public method wipes the grid's existing
 * columns, turns off automatic column generation, adds text and check box columns bound by
 * DataPropertyName to named fields of the caller's data source, and returns the same grid instance
 * it was given. The methods share no state and can be called in any order, and calling one again
 * on the same grid replaces the earlier layout. Several methods set widths by column index, so
 * those widths depend on the order in which the columns are added.
 */
using MetroFramework.Controls;
using System.Windows.Forms;

namespace MelroRel
{
    /// <summary>
    /// Holds no fields, so an instance can be created just to call one method and then discarded;
    /// every method both changes and returns the grid passed to it.
    /// </summary>
    class Grid
    {
        /// <summary>
        /// Produces six columns in a fixed order: two hidden identifier columns at indexes 0 and 1,
        /// the unbound check box at 2, then three read-only text columns at 3 to 5 bound to
        /// knt_akronim, trn_dokumentobcy and data2.
        /// </summary>
        public MetroGrid SetColumnInvoices(MetroGrid grid)
        {
            // Clearing first fully resets a grid that already carried another layout from this
            // class, so repeated calls do not stack duplicate columns.
            grid.Columns.Clear();
            // With automatic generation off, only the columns added below appear, and any other
            // field of the data source gets no column of its own.
            grid.AutoGenerateColumns = false;

            // Hidden but still bound, so each row keeps its trn_gidnumer value in a cell while the
            // user never sees it.
            DataGridViewTextBoxColumn ID = new DataGridViewTextBoxColumn();
            ID.DataPropertyName = "trn_gidnumer";
            ID.Name = "ID";
            ID.ReadOnly = true;
            ID.Visible = false;
            // Frozen columns stay fixed while the grid scrolls sideways; DataGridView needs frozen
            // columns to form one block at the left edge, which is why the three frozen columns
            // are added before all others.
            ID.Frozen = true;
            grid.Columns.Add(ID);

            DataGridViewTextBoxColumn kntID = new DataGridViewTextBoxColumn();
            kntID.DataPropertyName = "knt_gidnumer";
            kntID.Name = "kntID";
            kntID.ReadOnly = true;
            kntID.Visible = false;
            kntID.Frozen = true;
            grid.Columns.Add(kntID);

            // No DataPropertyName is set, so this check box is unbound: its ticks are kept only in
            // the grid rows, not in the data source, with the int 1 when ticked and 0 when
            // unticked, while an untouched row holds no value at all.
            DataGridViewCheckBoxColumn Zaznacz = new DataGridViewCheckBoxColumn();
            Zaznacz.Name = "Zaznacz";
            Zaznacz.FalseValue = 0;
            Zaznacz.TrueValue = 1;
            Zaznacz.Frozen = true;
            grid.Columns.Add(Zaznacz);

            DataGridViewTextBoxColumn Kontrahent = new DataGridViewTextBoxColumn();
            Kontrahent.DataPropertyName = "knt_akronim";
            Kontrahent.Name = "Kontrahent";
            Kontrahent.ReadOnly = true;
            grid.Columns.Add(Kontrahent);

            DataGridViewTextBoxColumn Faktura = new DataGridViewTextBoxColumn();
            Faktura.DataPropertyName = "trn_dokumentobcy";
            Faktura.Name = "Faktura";
            Faktura.ReadOnly = true;
            grid.Columns.Add(Faktura);

            DataGridViewTextBoxColumn Data = new DataGridViewTextBoxColumn();
            Data.DataPropertyName = "data2";
            Data.Name = "Data dokumentu";
            Data.ReadOnly = true;
            grid.Columns.Add(Data);

            // Widths are set by index after all the adds, so indexes 2 to 5 map to Zaznacz,
            // Kontrahent, Faktura and Data dokumentu; inserting or reordering a column above
            // changes which column each width lands on. The hidden indexes 0 and 1 keep the
            // default width.
            grid.Columns[2].Width = 50;
            grid.Columns[3].Width = 150;
            grid.Columns[4].Width = 150;
            grid.Columns[5].Width = 100;

            return grid;
        }

        /// <summary>
        /// Builds nine base columns, adds two more when Tryb is 1, and always ends with the hidden
        /// Typ column. Example: Tryb 1 gives 12 columns with Typ at index 11; Tryb 0, or any other
        /// value, gives 10 columns with Typ at index 9.
        /// </summary>
        public MetroGrid SetColumnSentInvoices(MetroGrid grid, int Tryb)
        {
            grid.Columns.Clear();
            grid.AutoGenerateColumns = false;

            // Unlike SetColumnInvoices, none of the columns here is frozen, so the check box and
            // Kontrahent scroll out of view horizontally.
            DataGridViewTextBoxColumn trnid = new DataGridViewTextBoxColumn();
            trnid.DataPropertyName = "trn_gidnumer";
            trnid.Name = "trnid";
            trnid.ReadOnly = true;
            trnid.Visible = false;
            grid.Columns.Add(trnid);

            DataGridViewTextBoxColumn dwid = new DataGridViewTextBoxColumn();
            dwid.DataPropertyName = "dw_id";
            dwid.Name = "dwid";
            dwid.ReadOnly = true;
            dwid.Visible = false;
            grid.Columns.Add(dwid);

            // Unbound in the same way as in SetColumnInvoices: ticks are held only in the grid, as
            // the int values 1 and 0.
            DataGridViewCheckBoxColumn Zaznacz = new DataGridViewCheckBoxColumn();
            Zaznacz.Name = "Zaznacz";
            Zaznacz.FalseValue = 0;
            Zaznacz.TrueValue = 1;
            grid.Columns.Add(Zaznacz);

            DataGridViewTextBoxColumn Kontrahent = new DataGridViewTextBoxColumn();
            Kontrahent.DataPropertyName = "knt_akronim";
            Kontrahent.Name = "Kontrahent";
            Kontrahent.ReadOnly = true;
            grid.Columns.Add(Kontrahent);

            DataGridViewTextBoxColumn Faktura = new DataGridViewTextBoxColumn();
            // Bound to dw_numer rather than trn_dokumentobcy, so the same column Name shows a
            // different field than in SetColumnInvoices.
            Faktura.DataPropertyName = "dw_numer";
            Faktura.Name = "Faktura";
            Faktura.ReadOnly = true;
            grid.Columns.Add(Faktura);

            DataGridViewTextBoxColumn Duplikat = new DataGridViewTextBoxColumn();
            Duplikat.DataPropertyName = "dw_duplikat";
            Duplikat.Name = "Duplikat";
            Duplikat.ReadOnly = true;
            grid.Columns.Add(Duplikat);

            DataGridViewTextBoxColumn Szablon = new DataGridViewTextBoxColumn();
            Szablon.DataPropertyName = "dw_szablon";
            Szablon.Name = "Szablon";
            Szablon.ReadOnly = true;
            grid.Columns.Add(Szablon);

            DataGridViewTextBoxColumn DataDok = new DataGridViewTextBoxColumn();
            DataDok.DataPropertyName = "dw_data_zrd";
            DataDok.Name = "Data dokumentu";
            DataDok.ReadOnly = true;
            grid.Columns.Add(DataDok);

            DataGridViewTextBoxColumn DataNad = new DataGridViewTextBoxColumn();
            DataNad.DataPropertyName = "dw_data_nad";
            DataNad.Name = "Data nadania";
            DataNad.ReadOnly = true;
            grid.Columns.Add(DataNad);

            // At this point exactly nine columns exist, at indexes 0 to 8, so 8 is the highest
            // index that can be set here; indexes 0 and 1 are the hidden identifiers.
            grid.Columns[2].Width = 50;
            grid.Columns[3].Width = 150;
            grid.Columns[4].Width = 150;
            grid.Columns[5].Width = 130;
            grid.Columns[6].Width = 150;
            grid.Columns[7].Width = 100;
            grid.Columns[8].Width = 100;

            // Only the value 1 adds the two extra columns; every other value, negatives included,
            // goes straight on to the Typ column.
            if (Tryb == 1)
            {
                DataGridViewTextBoxColumn DataWys = new DataGridViewTextBoxColumn();
                DataWys.DataPropertyName = "dw_data_wys";
                DataWys.Name = "Data wysłania";
                DataWys.ReadOnly = true;
                grid.Columns.Add(DataWys);

                DataGridViewTextBoxColumn Status = new DataGridViewTextBoxColumn();
                Status.DataPropertyName = "dw_status2";
                Status.Name = "Status";
                Status.ReadOnly = true;
                grid.Columns.Add(Status);

                // These indexes exist only inside this branch, right after the two adds. Moved
                // outside it, these lines would index past the end of the nine-column collection
                // when Tryb is not 1 and throw.
                grid.Columns[9].Width = 100;
                grid.Columns[10].Width = 100;
            }

            // Added last so it never shifts the indexes widened above; it is hidden and only
            // carries dw_typ for each row.
            DataGridViewTextBoxColumn Typ = new DataGridViewTextBoxColumn();
            Typ.DataPropertyName = "dw_typ";
            Typ.Name = "Typ";
            Typ.ReadOnly = true;
            Typ.Visible = false;
            grid.Columns.Add(Typ);

            return grid;
        }

        /// <summary>
        /// Same layout and Tryb handling as SetColumnSentInvoices; the only difference is that the
        /// Duplikat column is hidden here.
        /// </summary>
        public MetroGrid SetColumnSentInvoicesNoteReminder(MetroGrid grid, int Tryb)
        {
            grid.Columns.Clear();
            grid.AutoGenerateColumns = false;

            DataGridViewTextBoxColumn trnid = new DataGridViewTextBoxColumn();
            trnid.DataPropertyName = "trn_gidnumer";
            trnid.Name = "trnid";
            trnid.ReadOnly = true;
            trnid.Visible=false;
            grid.Columns.Add(trnid);

            DataGridViewTextBoxColumn dwid = new DataGridViewTextBoxColumn();
            dwid.DataPropertyName = "dw_id";
            dwid.Name = "dwid";
            dwid.ReadOnly = true;
            dwid.Visible = false;
            grid.Columns.Add(dwid);

            DataGridViewCheckBoxColumn Zaznacz = new DataGridViewCheckBoxColumn();
            Zaznacz.Name = "Zaznacz";
            Zaznacz.FalseValue = 0;
            Zaznacz.TrueValue = 1;
            grid.Columns.Add(Zaznacz);

            DataGridViewTextBoxColumn Kontrahent = new DataGridViewTextBoxColumn();
            Kontrahent.DataPropertyName = "knt_akronim";
            Kontrahent.Name = "Kontrahent";
            Kontrahent.ReadOnly = true;
            grid.Columns.Add(Kontrahent);

            DataGridViewTextBoxColumn Faktura = new DataGridViewTextBoxColumn();
            Faktura.DataPropertyName = "dw_numer";
            Faktura.Name = "Faktura";
            Faktura.ReadOnly = true;
            grid.Columns.Add(Faktura);

            DataGridViewTextBoxColumn Duplikat = new DataGridViewTextBoxColumn();
            Duplikat.DataPropertyName = "dw_duplikat";
            Duplikat.Name = "Duplikat";
            Duplikat.ReadOnly = true;
            // Hidden yet still bound and still at index 5, so the column indexes below match the
            // other method, and the width of 130 set on it has no visible effect while it stays
            // hidden.
            Duplikat.Visible = false;
            grid.Columns.Add(Duplikat);

            DataGridViewTextBoxColumn Szablon = new DataGridViewTextBoxColumn();
            Szablon.DataPropertyName = "dw_szablon";
            Szablon.Name = "Szablon";
            Szablon.ReadOnly = true;
            grid.Columns.Add(Szablon);

            DataGridViewTextBoxColumn DataDok = new DataGridViewTextBoxColumn();
            DataDok.DataPropertyName = "dw_data_zrd";
            DataDok.Name = "Data dokumentu";
            DataDok.ReadOnly = true;
            grid.Columns.Add(DataDok);

            DataGridViewTextBoxColumn DataNad = new DataGridViewTextBoxColumn();
            DataNad.DataPropertyName = "dw_data_nad";
            DataNad.Name = "Data nadania";
            DataNad.ReadOnly = true;
            grid.Columns.Add(DataNad);

            // Same index mapping as in SetColumnSentInvoices, with index 5 being the hidden
            // Duplikat column.
            grid.Columns[2].Width = 50;
            grid.Columns[3].Width = 150;
            grid.Columns[4].Width = 150;
            grid.Columns[5].Width = 130;
            grid.Columns[6].Width = 150;
            grid.Columns[7].Width = 100;
            grid.Columns[8].Width = 100;

            // Tryb 1 again yields 12 columns with Typ at index 11, and any other value yields 10
            // columns with Typ at index 9.
            if (Tryb == 1)
            {
                DataGridViewTextBoxColumn DataWys = new DataGridViewTextBoxColumn();
                DataWys.DataPropertyName = "dw_data_wys";
                DataWys.Name = "Data wysłania";
                DataWys.ReadOnly = true;
                grid.Columns.Add(DataWys);

                DataGridViewTextBoxColumn Status = new DataGridViewTextBoxColumn();
                Status.DataPropertyName = "dw_status2";
                Status.Name = "Status";
                Status.ReadOnly = true;
                grid.Columns.Add(Status);

                grid.Columns[9].Width = 100;
                grid.Columns[10].Width = 100;
            }

            DataGridViewTextBoxColumn Typ = new DataGridViewTextBoxColumn();
            Typ.DataPropertyName = "dw_typ";
            Typ.Name = "Typ";
            Typ.ReadOnly = true;
            Typ.Visible = false;
            grid.Columns.Add(Typ);

            return grid;
        }

        /// <summary>
        /// Builds ten bound columns for sz_ fields; unlike the invoice layouts, each width is set
        /// on the column object before it is added, so widths do not depend on index order.
        /// </summary>
        public MetroGrid SetColumnSzablon(MetroGrid grid)
        {
            grid.Columns.Clear();
            grid.AutoGenerateColumns = false;

            DataGridViewTextBoxColumn ID = new DataGridViewTextBoxColumn();
            ID.DataPropertyName = "sz_id";
            ID.Name = "ID";
            ID.ReadOnly = true;
            ID.Visible = false;
            ID.Frozen = true;
            grid.Columns.Add(ID);

            DataGridViewTextBoxColumn sz_nazwa_atrybutu = new DataGridViewTextBoxColumn();
            sz_nazwa_atrybutu.DataPropertyName = "sz_nazwa_atrybutu";
            sz_nazwa_atrybutu.Name = "Atrybut XL";
            // ReadOnly false leaves this text column editable, and a committed edit is pushed back
            // to sz_nazwa_atrybutu of the bound row.
            sz_nazwa_atrybutu.ReadOnly = false;
            sz_nazwa_atrybutu.Width = 220;
            grid.Columns.Add(sz_nazwa_atrybutu);

            DataGridViewTextBoxColumn sz_nazwa_szablonu = new DataGridViewTextBoxColumn();
            sz_nazwa_szablonu.DataPropertyName = "sz_nazwa_szablonu";
            sz_nazwa_szablonu.Name = "Nazwa pom.";
            sz_nazwa_szablonu.ReadOnly = false;
            sz_nazwa_szablonu.Width = 220;
            grid.Columns.Add(sz_nazwa_szablonu);

            DataGridViewTextBoxColumn sz_wartosc_szablonu = new DataGridViewTextBoxColumn();
            sz_wartosc_szablonu.DataPropertyName = "sz_wartosc_szablonu";
            sz_wartosc_szablonu.Name = "Szablon PELDARIX";
            sz_wartosc_szablonu.ReadOnly = false;
            sz_wartosc_szablonu.Width = 220;
            grid.Columns.Add(sz_wartosc_szablonu);

            DataGridViewTextBoxColumn sz_gidtyp_dok = new DataGridViewTextBoxColumn();
            sz_gidtyp_dok.DataPropertyName = "sz_gidtyp_dok";
            sz_gidtyp_dok.Name = "GidTyp";
            // Read-only, so the bound sz_gidtyp_dok value is shown but cannot be changed in the
            // grid.
            sz_gidtyp_dok.ReadOnly = true;
            sz_gidtyp_dok.Width = 60;
            grid.Columns.Add(sz_gidtyp_dok);

            // A bound check box that compares against the strings "1" and "0": a cell whose value
            // equals "1" shows ticked, and ticking it sets the cell value to the string "1".
            DataGridViewCheckBoxColumn sz_duplikat = new DataGridViewCheckBoxColumn();
            sz_duplikat.DataPropertyName = "sz_duplikat";
            sz_duplikat.Name = "Duplikat?";
            sz_duplikat.FalseValue = "0";
            sz_duplikat.TrueValue = "1";
            sz_duplikat.ReadOnly = false;
            sz_duplikat.Width = 75;
            grid.Columns.Add(sz_duplikat);

            DataGridViewCheckBoxColumn sz_koncowa = new DataGridViewCheckBoxColumn();
            sz_koncowa.DataPropertyName = "sz_koncowa";
            sz_koncowa.Name = "Końcowa?";
            sz_koncowa.FalseValue = "0";
            sz_koncowa.TrueValue = "1";
            // Shown but locked: Końcowa?, Korekta elementów? and Korekta danych? are read-only,
            // while Duplikat? and Elektroniczna? can be toggled.
            sz_koncowa.ReadOnly = true;
            sz_koncowa.Width = 75;
            grid.Columns.Add(sz_koncowa);

            // ReadOnly is not set here, so it keeps its default of false and this check box stays
            // editable, like Duplikat?.
            DataGridViewCheckBoxColumn sz_typ_dok = new DataGridViewCheckBoxColumn();
            sz_typ_dok.DataPropertyName = "sz_typ_dok";
            sz_typ_dok.Name = "Elektroniczna?";
            sz_typ_dok.FalseValue = "0";
            sz_typ_dok.TrueValue = "1";
            sz_typ_dok.Width = 85;
            grid.Columns.Add(sz_typ_dok);

            DataGridViewCheckBoxColumn sz_korekta = new DataGridViewCheckBoxColumn();
            sz_korekta.DataPropertyName = "sz_korekta";
            sz_korekta.Name = "Korekta elementów?";
            sz_korekta.FalseValue = "0";
            sz_korekta.TrueValue = "1";
            sz_korekta.ReadOnly = true;
            sz_korekta.Width = 85;
            grid.Columns.Add(sz_korekta);

            DataGridViewCheckBoxColumn sz_korekta2 = new DataGridViewCheckBoxColumn();
            sz_korekta2.DataPropertyName = "sz_korekta2";
            sz_korekta2.Name = "Korekta danych?";
            sz_korekta2.FalseValue = "0";
            sz_korekta2.TrueValue = "1";
            sz_korekta2.ReadOnly = true;
            sz_korekta2.Width = 85;
            grid.Columns.Add(sz_korekta2);

            return grid;
        }

        /// <summary>
        /// Same ten-column layout, widths and read-only flags as SetColumnSzablon, with one
        /// different header, bound to the matching w_ fields instead. The local variables keep sz_
        /// names, but only DataPropertyName decides which field each column shows.
        /// </summary>
        public MetroGrid SetColumnWydruk(MetroGrid grid)
        {
            grid.Columns.Clear();
            grid.AutoGenerateColumns = false;

            DataGridViewTextBoxColumn ID = new DataGridViewTextBoxColumn();
            ID.DataPropertyName = "w_id";
            ID.Name = "ID";
            ID.ReadOnly = true;
            ID.Visible = false;
            ID.Frozen = true;
            grid.Columns.Add(ID);

            DataGridViewTextBoxColumn sz_nazwa_atrybutu = new DataGridViewTextBoxColumn();
            sz_nazwa_atrybutu.DataPropertyName = "w_nazwa_atrybutu";
            sz_nazwa_atrybutu.Name = "Atrybut XL";
            sz_nazwa_atrybutu.ReadOnly = false;
            sz_nazwa_atrybutu.Width = 220;
            grid.Columns.Add(sz_nazwa_atrybutu);

            DataGridViewTextBoxColumn sz_nazwa_szablonu = new DataGridViewTextBoxColumn();
            sz_nazwa_szablonu.DataPropertyName = "w_nazwa_wydruku";
            sz_nazwa_szablonu.Name = "Nazwa pom.";
            sz_nazwa_szablonu.ReadOnly = false;
            sz_nazwa_szablonu.Width = 220;
            grid.Columns.Add(sz_nazwa_szablonu);

            DataGridViewTextBoxColumn sz_wartosc_szablonu = new DataGridViewTextBoxColumn();
            // Only this column's Name differs from its counterpart in SetColumnSzablon; all its
            // other settings match.
            sz_wartosc_szablonu.DataPropertyName = "w_wartosc_wydruku";
            sz_wartosc_szablonu.Name = "Wydruk (źródło/wydruk/format)";
            sz_wartosc_szablonu.ReadOnly = false;
            sz_wartosc_szablonu.Width = 220;
            grid.Columns.Add(sz_wartosc_szablonu);

            DataGridViewTextBoxColumn sz_gidtyp_dok = new DataGridViewTextBoxColumn();
            sz_gidtyp_dok.DataPropertyName = "w_gidtyp_dok";
            sz_gidtyp_dok.Name = "GidTyp";
            sz_gidtyp_dok.ReadOnly = true;
            sz_gidtyp_dok.Width = 60;
            grid.Columns.Add(sz_gidtyp_dok);

            DataGridViewCheckBoxColumn sz_duplikat = new DataGridViewCheckBoxColumn();
            sz_duplikat.DataPropertyName = "w_duplikat";
            sz_duplikat.Name = "Duplikat?";
            sz_duplikat.FalseValue = "0";
            sz_duplikat.TrueValue = "1";
            sz_duplikat.ReadOnly = false;
            sz_duplikat.Width = 75;
            grid.Columns.Add(sz_duplikat);

            DataGridViewCheckBoxColumn sz_koncowa = new DataGridViewCheckBoxColumn();
            sz_koncowa.DataPropertyName = "w_koncowa";
            sz_koncowa.Name = "Końcowa?";
            sz_koncowa.FalseValue = "0";
            sz_koncowa.TrueValue = "1";
            sz_koncowa.ReadOnly = true;
            sz_koncowa.Width = 75;
            grid.Columns.Add(sz_koncowa);

            // As in SetColumnSzablon, ReadOnly stays at its default of false, so besides Duplikat?
            // this is the only editable check box here.
            DataGridViewCheckBoxColumn sz_typ_dok = new DataGridViewCheckBoxColumn();
            sz_typ_dok.DataPropertyName = "w_typ_dok";
            sz_typ_dok.Name = "Elektroniczna?";
            sz_typ_dok.FalseValue = "0";
            sz_typ_dok.TrueValue = "1";
            sz_typ_dok.Width = 85;
            grid.Columns.Add(sz_typ_dok);

            DataGridViewCheckBoxColumn sz_korekta = new DataGridViewCheckBoxColumn();
            sz_korekta.DataPropertyName = "w_korekta";
            sz_korekta.Name = "Korekta elementów?";
            sz_korekta.FalseValue = "0";
            sz_korekta.TrueValue = "1";
            sz_korekta.ReadOnly = true;
            sz_korekta.Width = 85;
            grid.Columns.Add(sz_korekta);

            DataGridViewCheckBoxColumn sz_korekta2 = new DataGridViewCheckBoxColumn();
            sz_korekta2.DataPropertyName = "w_korekta2";
            sz_korekta2.Name = "Korekta danych?";
            sz_korekta2.FalseValue = "0";
            sz_korekta2.TrueValue = "1";
            sz_korekta2.ReadOnly = true;
            sz_korekta2.Width = 85;
            grid.Columns.Add(sz_korekta2);

            return grid;
        }

        /// <summary>
        /// Builds six bound columns: the hidden aut_id, then aut_faktura, aut_data, aut_szablon,
        /// dw_status2 and aut_message, with Data raportu as the only visible column locked against
        /// editing.
        /// </summary>
        public MetroGrid SetColumnRaport(MetroGrid grid)
        {
            grid.Columns.Clear();
            grid.AutoGenerateColumns = false;

            DataGridViewTextBoxColumn ID = new DataGridViewTextBoxColumn();
            ID.DataPropertyName = "aut_id";
            ID.Name = "ID";
            ID.ReadOnly = true;
            ID.Visible = false;
            ID.Frozen = true;
            grid.Columns.Add(ID);

            DataGridViewTextBoxColumn sz_nazwa_atrybutu = new DataGridViewTextBoxColumn();
            sz_nazwa_atrybutu.DataPropertyName = "aut_faktura";
            sz_nazwa_atrybutu.Name = "Dokument";
            sz_nazwa_atrybutu.ReadOnly = false;
            sz_nazwa_atrybutu.Width = 120;
            grid.Columns.Add(sz_nazwa_atrybutu);

            DataGridViewTextBoxColumn sz_nazwa_szablonu = new DataGridViewTextBoxColumn();
            sz_nazwa_szablonu.DataPropertyName = "aut_data";
            sz_nazwa_szablonu.Name = "Data raportu";
            sz_nazwa_szablonu.ReadOnly = true;
            sz_nazwa_szablonu.Width = 130;
            grid.Columns.Add(sz_nazwa_szablonu);

            DataGridViewTextBoxColumn sz_wartosc_szablonu = new DataGridViewTextBoxColumn();
            sz_wartosc_szablonu.DataPropertyName = "aut_szablon";
            sz_wartosc_szablonu.Name = "Szablon";
            sz_wartosc_szablonu.ReadOnly = false;
            sz_wartosc_szablonu.Width = 120;
            grid.Columns.Add(sz_wartosc_szablonu);

            DataGridViewTextBoxColumn dw_status = new DataGridViewTextBoxColumn();
            // Bound to dw_status2, the same field the Status column of the two sent-invoice
            // layouts uses.
            dw_status.DataPropertyName = "dw_status2";
            dw_status.Name = "Status doręczenia";
            dw_status.ReadOnly = false;
            dw_status.Width = 100;
            grid.Columns.Add(dw_status);

            DataGridViewTextBoxColumn sz_gidmes = new DataGridViewTextBoxColumn();
            sz_gidmes.DataPropertyName = "aut_message";
            sz_gidmes.Name = "Wynik wysyłki";
            sz_gidmes.ReadOnly = false;
            // A width of 1000 leaves room for long aut_message text on a single line.
            sz_gidmes.Width = 1000;
            grid.Columns.Add(sz_gidmes);

            return grid;
        }
    }
}
