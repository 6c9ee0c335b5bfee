/*
 * Builds the XML strings used to send one invoice or note. The caller first fills the public
 * string fields of a Faktura, then calls one of its methods, each of which assembles XML by string
 * concatenation. zwrocXMLECOD produces the structured invoice: seller from the static Ustawienia
 * settings, buyer from the object's fields, and line items queried by trngid and gidtyp.
 * zwrocDaneXMLFakturydlaGreenMail wraps that XML, base64-encoded, in a Dokument envelope together
 * with the invoice PDF, metadata and any attachment files found under Ustawienia.appPath.
 * zwrocDaneXMLNotydlaGreenMail builds a similar envelope around a note PDF, with no structured
 * data and no attachments. Both invoice methods may append "/D" to numer, so they change the
 * object they are called on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MelroRel.Tools;
using MelroRel.Models;
using System.Runtime.Serialization.Json;
using System.Data.SqlClient;
using System.Data;
using MetroFramework.Forms;
using System.IO;

namespace MelroRel
{
    /// <summary>
    /// Pairs an id string with a display value, for list controls that show an item through its
    /// ToString.
    /// </summary>
    public class ComboboxItem
    {
        public string pid;
        public object pnazwa;

        public ComboboxItem(string pid, object pnazwa)
        {
            this.pid = pid;
            this.pnazwa = pnazwa;
        }

        public override string ToString()
        {
            // The "as" cast yields null when pnazwa is not a string, so a non-string display value
            // makes ToString return null.
            return pnazwa as string;
        }

    }

    /// <summary>
    /// Holds one document's data as strings. Nothing here fills or checks the fields, so every
    /// field that a method reads with Length, Equals or the filter extension must be set before
    /// that method is called.
    /// </summary>
    class Faktura
    {
        /// <summary>
        /// dwid and trngid are joined as "trngid_dwid" in every Identyfikator element; for example,
        /// trngid "123" and dwid "4" give "123_4".
        /// </summary>
        public string dwid;
        /// <summary>
        /// trngid also names the PDF read from faktury\ or noty\ and, with gidtyp, keys the
        /// line-item queries in zwrocXMLECOD.
        /// </summary>
        public string trngid;
        public string ZanNumer;
        public string gidtyp;

        /// <summary>
        /// The Obraz block copies podpisana, znakowana and zaszyfrowana verbatim into Podpisany,
        /// OznakowanyCzasem and Zaszyfrowany, so they must already hold the literal text expected
        /// there.
        /// </summary>
        public string podpisana;
        public string znakowana;
        public string zaszyfrowana;
        public string kodDostepu;
        public string szablon;
        /// <summary>
        /// Compared only with "0" and "1". It decides whether the correspondence address and which
        /// Email element go into the envelopes; any other value gives neither an Email nor an
        /// EmailCC.
        /// </summary>
        public string czyElektroniczna;

        public string numer;
        public string data;
        public string kwota;
        public string waluta;
        public string kurs;

        public string autor;
        public string termin;
        public string rachunek;
        public string rachunekIban;
        public string nrZamowienia;

        public string kntNumer;
        public string kntAkronim;
        public string kntNazwa;
        public string kntNIP;
        public string kntEmail;
        /// <summary>
        /// EmailCC is written when CC1 is non-empty: CC1 alone, or "CC1;CC2" when both are set. A
        /// CC2 without CC1 is dropped.
        /// </summary>
        public string kntEmailCC1;
        public string kntEmailCC2;

        public string adresUlica;
        public string adresKodp;
        public string adresMiasto;


        public string adresKorespNazwa;
        public string adresKorespUlica;
        public string adresKorespKodp;
        public string adresKorespMiasto;


        public string metodaWysylki;
        public string czyDodawacXML;
        /// <summary>
        /// Read as an email address: when czyElektroniczna is "0" and this is non-empty, its text
        /// becomes the Email element instead of kntEmail.
        /// </summary>
        public string czyWysylacObraz;
        /// <summary>
        /// Each note's gidNumer names a PDF under noty\ and its numer labels the attachment. They
        /// are attached only when Ustawienia.autoWysylkaNot is set.
        /// </summary>
        public List<Nota> noty = new List<Nota>();
        /// <summary>
        /// When true, the invoice methods append "/D" to numer once; the change persists on the
        /// object.
        /// </summary>
        public bool duplikat;

        public int koncowa;
        public int korekta;

        public Wydruk wydruk;

        /// <summary>
        /// Returns the structured invoice XML as one string with an XML declaration. It runs a
        /// database lookup for line items on every call, and zwrocDaneXMLFakturydlaGreenMail calls
        /// it to fill its Dane element.
        /// </summary>
        public string zwrocXMLECOD()
        {
            StringBuilder sb = new StringBuilder();
            // The ?? lets EndsWith run on a null numer. The EndsWith check keeps repeated calls
            // from stacking suffixes: "FV/12" becomes "FV/12/D" once and then stays that way.
            if (duplikat && !(numer ?? string.Empty).EndsWith("/D")) numer += "/D";
            sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            sb.Append("<Faktura>");
            sb.Append("<Identyfikator>" + trngid + "_" + dwid + "</Identyfikator>");
            sb.Append("<Numer>" + numer.RemoveInvalidXMLCharacters() + "</Numer>");
            sb.Append("<Autor>" + autor.RemoveInvalidXMLCharacters() + "</Autor>");
            // data, kwota, kurs, termin and rachunek are appended exactly as stored, without the
            // character filter, so their format is whatever the caller put in.
            sb.Append("<Data>"+data+"</Data>");
            sb.Append("<Kwota>"+kwota+"</Kwota>");
            sb.Append("<Waluta>" + waluta.RemoveInvalidXMLCharacters() + "</Waluta>");
            sb.Append("<Kurs>"+kurs+"</Kurs>");
           
            sb.Append("<TerminPlatnosci>" + termin + "</TerminPlatnosci>");
            sb.Append("<Rachunek>" + rachunek + "</Rachunek>");

            sb.Append("<Kontrahenci>");
            sb.Append("<Sprzedawca>");
            // The seller block comes from static Ustawienia values shared by every invoice, not
            // from this object.
            sb.Append("<Nazwa>" + Ustawienia.firnazwa.RemoveInvalidXMLCharacters() + "</Nazwa>");
            sb.Append("<NIP>" + Ustawienia.firNIP.RemoveInvalidXMLCharacters() + "</NIP>");
            sb.Append("<Adres>");
            sb.Append("<Ulica>" + Ustawienia.firulica.RemoveInvalidXMLCharacters() + "</Ulica>");
            sb.Append("<KodPocztowy>" + Ustawienia.firkodp.RemoveInvalidXMLCharacters() + "</KodPocztowy>");
            sb.Append("<Miejscowosc>" + Ustawienia.firmiasto.RemoveInvalidXMLCharacters() + "</Miejscowosc>");
            sb.Append("</Adres>");
            sb.Append("</Sprzedawca>");

            sb.Append("<Nabywca>");
            sb.Append("<Identyfikator>"+kntAkronim.RemoveInvalidXMLCharacters()+"</Identyfikator>");
            sb.Append("<Nazwa>"+kntNazwa.RemoveInvalidXMLCharacters()+"</Nazwa>");
            
            sb.Append("<Adres>");
            sb.Append("<Ulica>"+adresUlica.RemoveInvalidXMLCharacters()+"</Ulica>");
            sb.Append("<KodPocztowy>"+adresKodp.RemoveInvalidXMLCharacters()+"</KodPocztowy>");
            sb.Append("<Miejscowosc>" + adresMiasto.RemoveInvalidXMLCharacters() + "</Miejscowosc>");
            sb.Append("</Adres>");

            sb.Append("<AdresKorespondencyjny>");
            sb.Append("<Nazwa>" + adresKorespNazwa.RemoveInvalidXMLCharacters() + "</Nazwa>");
            sb.Append("<Ulica>" + adresKorespUlica.RemoveInvalidXMLCharacters() + "</Ulica>");
            sb.Append("<KodPocztowy>" + adresKorespKodp.RemoveInvalidXMLCharacters() + "</KodPocztowy>");
            sb.Append("<Miejscowosc>" + adresKorespMiasto.RemoveInvalidXMLCharacters() + "</Miejscowosc>");
            sb.Append("</AdresKorespondencyjny>");

            sb.Append("<NIP>"+kntNIP.RemoveInvalidXMLCharacters()+"</NIP>");
            sb.Append("<Email>"+kntEmail.RemoveInvalidXMLCharacters()+"</Email>");
            
           
            sb.Append("</Nabywca>");
            sb.Append("</Kontrahenci>");
            sb.Append("<Pozycje>");

            // Positions joined with their orders are tried first; only when that list is empty are
            // the plain positions queried instead.
            List<Pozycja> pozycje = Ustawienia.pobierzPozycjeFakturyZZamowieniami(trngid, gidtyp);
            if (pozycje.Count == 0)
            {
                pozycje = Ustawienia.pobierzPozycjeFaktury(trngid, gidtyp);
            }
            foreach (Pozycja item in pozycje)
            {
                sb.Append("<Pozycja>");
                sb.Append("<Nazwa>"+item.twrnazwa.RemoveInvalidXMLCharacters()+"</Nazwa>");
                sb.Append("<Kod>"+item.twrkod.RemoveInvalidXMLCharacters()+"</Kod>");
                sb.Append("<JM>"+item.jm.RemoveInvalidXMLCharacters()+"</JM>");
                sb.Append("<Ilosc>"+item.ilosc+"</Ilosc>");
                sb.Append("<Waluta>"+item.waluta+"</Waluta>");
                sb.Append("<Stawka>"+item.podatekstawka+"</Stawka>");
                sb.Append("<Podatek>"+item.podatekwartosc+"</Podatek>");
                sb.Append("<Netto>"+item.netto+"</Netto>");
                // ORDER_REFERENCE is written for every item, including fallback positions, with
                // whatever zam_gid, zam_lp and zam_data the item carries.
                sb.Append("<ORDER_REFERENCE>");
                sb.Append("<ORDER_ID>"+item.zam_gid+"</ORDER_ID>");
                sb.Append("<LINE_ITEM_ID>"+item.zam_lp+"</LINE_ITEM_ID>");
                sb.Append("<ORDER_DATE>"+item.zam_data+"</ORDER_DATE>");
                sb.Append("</ORDER_REFERENCE>");
                sb.Append("</Pozycja>");
            }

            sb.Append("</Pozycje>");
            sb.Append("</Faktura>");
           
            return sb.ToString();
        }

		/// <summary>
		/// Returns the Dokument envelope for an invoice. With test set, the PDF is not read and
		/// Obraz/Tresc stays empty, so a missing PDF does not throw.
		/// </summary>
		public string zwrocDaneXMLFakturydlaGreenMail(bool test = false)
		{
			string xmlZanDoWysylki_PDF = string.Empty;

			if (!test)
			{
				// appPath is concatenated directly, so it must end with a separator. ReadAllBytes
				// throws if the PDF is absent, which aborts the whole build.
				byte[] pdfBytes = File.ReadAllBytes(Ustawienia.appPath + "faktury\\" + trngid + ".pdf");
				xmlZanDoWysylki_PDF = Convert.ToBase64String(pdfBytes);
			}

			StringBuilder sb2 = new StringBuilder();
			// The suffix is applied before the metadata and before the zwrocXMLECOD call, so the
			// envelope, the embedded XML and the attachment names all carry the same number; the
			// check inside zwrocXMLECOD then adds nothing.
			if (duplikat && !(numer ?? string.Empty).EndsWith("/D")) numer += "/D";

			sb2.Append("<Dokument>");
			sb2.Append("<Szablon>" + szablon.RemoveInvalidXMLCharacters() + "</Szablon>");
			sb2.Append("<Metadane>");
			sb2.Append("<Identyfikator>" + trngid + "_" + dwid + "</Identyfikator>");
			sb2.Append("<Numer>" + numer.RemoveInvalidXMLCharacters() + "</Numer>");
			sb2.Append("<Data>" + data + "</Data>");
			sb2.Append("<Kwota>" + kwota + "</Kwota>");
			sb2.Append("<Waluta>" + waluta.RemoveInvalidXMLCharacters() + "</Waluta>");
			sb2.Append("<Autor>" + autor.RemoveInvalidXMLCharacters() + "</Autor>");
			sb2.Append("<TerminPlatnosci>" + termin + "</TerminPlatnosci>");
			sb2.Append("<MonitoringNaleznosci>false</MonitoringNaleznosci>");
			sb2.Append("<Nadawca>");
			sb2.Append("<Nazwa>" + Ustawienia.firnazwa.RemoveInvalidXMLCharacters() + "</Nazwa>");
			sb2.Append("<Adres>");
			sb2.Append("<Adres>" + Ustawienia.firulica.RemoveInvalidXMLCharacters() + "</Adres>");
			sb2.Append("<KodPocztowy>" + Ustawienia.firkodp.RemoveInvalidXMLCharacters() + "</KodPocztowy>");
			sb2.Append("<Miejscowosc>" + Ustawienia.firmiasto.RemoveInvalidXMLCharacters() + "</Miejscowosc>");
			sb2.Append("</Adres>");
			sb2.Append("<NIP>" + Ustawienia.firNIP.RemoveInvalidXMLCharacters() + "</NIP>");
			sb2.Append("</Nadawca>");
			sb2.Append("<Odbiorca>");
			sb2.Append("<Identyfikator>" + kntAkronim.RemoveInvalidXMLCharacters() + "</Identyfikator>");
			sb2.Append("<Nazwa>" + kntNazwa.RemoveInvalidXMLCharacters() + "</Nazwa>");
			sb2.Append("<Adres>");
			sb2.Append("<Adres>" + adresUlica.RemoveInvalidXMLCharacters() + " </Adres>");
			sb2.Append("<KodPocztowy>" + adresKodp.RemoveInvalidXMLCharacters() + "</KodPocztowy>");
			sb2.Append("<Miejscowosc>" + adresMiasto.RemoveInvalidXMLCharacters() + "</Miejscowosc>");
			sb2.Append("</Adres>");

            // The correspondence address is written only when GlownaForma.ai is null and the
            // document is marked "0" in czyElektroniczna.
            if (GlownaForma.ai == null)
            {
                if (czyElektroniczna.Equals("0"))
                {
                    sb2.Append("<AdresKorespondencyjny>");
                    sb2.Append("<Nazwa>" + adresKorespNazwa.RemoveInvalidXMLCharacters() + "</Nazwa>");
                    sb2.Append("<Adres>" + adresKorespUlica.RemoveInvalidXMLCharacters() + " </Adres>");
                    sb2.Append("<KodPocztowy>" + adresKorespKodp.RemoveInvalidXMLCharacters() + "</KodPocztowy>");
                    sb2.Append("<Miejscowosc>" + adresKorespMiasto.RemoveInvalidXMLCharacters() + "</Miejscowosc>");
                    sb2.Append("</AdresKorespondencyjny>");
                }
            }

			// NIP is omitted when empty, unlike zwrocXMLECOD, which always writes it.
			if (kntNIP.Length > 0) sb2.Append("<NIP>" + kntNIP.RemoveInvalidXMLCharacters() + "</NIP>");

			// When neither condition holds, the Odbiorca gets no Email and no EmailCC at all.
			if (czyElektroniczna.Equals("1") || (czyElektroniczna.Equals("0") && czyWysylacObraz.Length > 0))
			{
				if (czyElektroniczna.Equals("1")) sb2.Append("<Email>" + kntEmail.RemoveInvalidXMLCharacters() + "</Email>");
				if (czyElektroniczna.Equals("0") && czyWysylacObraz.Length > 0) sb2.Append("<Email>" + czyWysylacObraz.RemoveInvalidXMLCharacters() + "</Email>");

				if (kntEmailCC1.Length > 0 && kntEmailCC2.Length == 0) sb2.Append("<EmailCC>" + kntEmailCC1.RemoveInvalidXMLCharacters() + " </EmailCC>");
				// Only CC1 passes through the character filter; CC2 is appended as stored.
				if (kntEmailCC1.Length > 0 && kntEmailCC2.Length > 0) sb2.Append("<EmailCC>" + kntEmailCC1.RemoveInvalidXMLCharacters() + ";" + kntEmailCC2 + " </EmailCC>");
			}

			// KodDostepu is written unconditionally, even when empty.
			sb2.Append("<KodDostepu>" + kodDostepu.RemoveInvalidXMLCharacters() + "</KodDostepu>");
			sb2.Append("</Odbiorca>");

			sb2.Append("<DodatkoweMetadane>");

			// The IBAN entry appears only for a non-null, non-empty rachunekIban, while the
			// Nr_zamowienia entry is always written, even with an empty value.
			if (!string.IsNullOrEmpty(rachunekIban))
			{
				sb2.Append(" <DodatkowaMetadana>");
				sb2.Append("  <Nazwa>IBAN</Nazwa>");
				sb2.Append(" <Wartosc>" + rachunekIban + "</Wartosc>");
				sb2.Append("  <Publiczna>true</Publiczna>");
				sb2.Append(" </DodatkowaMetadana>");
			}

			sb2.Append(" <DodatkowaMetadana>");
			sb2.Append("  <Nazwa>Nr_zamowienia</Nazwa>");
			sb2.Append(" <Wartosc>" + nrZamowienia + "</Wartosc>");
			sb2.Append("  <Publiczna>true</Publiczna>");
			sb2.Append(" </DodatkowaMetadana>");

			sb2.Append("</DodatkoweMetadane>");

			sb2.Append("</Metadane>");

			// The structured XML is UTF-8 encoded and then base64-encoded, which grows it by about
			// a third: 3000 bytes become 4000 characters.
			byte[] bytes = UTF8Encoding.UTF8.GetBytes(zwrocXMLECOD());
			string datatoBase64 = Convert.ToBase64String(bytes);

			sb2.Append("<Dane>");
			sb2.Append("<Rozszerzenie>xml</Rozszerzenie>");
			sb2.Append("<Tresc>" + datatoBase64 + "</Tresc>");
			sb2.Append("</Dane>");
			sb2.Append("<Obraz>");
			sb2.Append("<Tresc>" + xmlZanDoWysylki_PDF + "</Tresc>");
			sb2.Append("<Podpisany>" + podpisana + "</Podpisany>");
			sb2.Append("<OznakowanyCzasem>" + znakowana + "</OznakowanyCzasem>");
			sb2.Append("<Zaszyfrowany>" + zaszyfrowana + "</Zaszyfrowany>");
			sb2.Append("</Obraz>");
            
            // There are two optional attachments. The general one is named by
            // Ustawienia.zalacznik; the invoice-specific one is named from numer with "/" replaced
            // by ".", so "FV/12/D" looks for "FV.12.D.pdf".
            var zalacznikPath = Path.Combine(Ustawienia.appPath, "zalaczniki\\" + Ustawienia.zalacznik);
            var descNr = numer.Replace("/", ".");
            var zalacznikDescPath = Path.Combine(Ustawienia.appPath, "zalaczniki\\" + descNr + ".pdf");
            
            // Four branches cover both files present, only the general one, only the
            // invoice-specific one, or neither. Each of the first three emits its files and then,
            // when autoWysylkaNot is set, the notes inside the same Zalaczniki element.
            if (File.Exists(zalacznikPath) && File.Exists(zalacznikDescPath))
            {
	            // GetExtension returns ".pdf" for a PDF file; stripping the dot leaves "pdf".
	            var extension = Path.GetExtension(zalacznikPath).Replace(".", string.Empty);
	            byte[] zalacznik = File.ReadAllBytes(zalacznikPath);
	            string encodedZalacznik = Convert.ToBase64String(zalacznik);
	            var descExtension = Path.GetExtension(zalacznikDescPath).Replace(".", string.Empty);
	            byte[] zalacznikDesc = File.ReadAllBytes(zalacznikDescPath);
	            string encodedZalacznikDesc = Convert.ToBase64String(zalacznikDesc);

	            sb2.Append("<Zalaczniki>");
	            sb2.Append("<Zalacznik>");
	            // Only the text before the first dot is kept for the name: "cennik.pdf" gives
	            // "Zalacznik-cennik", and "a.b.pdf" gives "Zalacznik-a".
	            sb2.Append("<Nazwa>Zalacznik-" + Ustawienia.zalacznik.Split('.')[0] + "</Nazwa>");
	            sb2.Append("<Rozszerzenie>" + extension + "</Rozszerzenie>");
	            sb2.Append("<Tresc>" + encodedZalacznik + "</Tresc>");
	            // A tab character follows the closing Publiczny tag in the output.
	            sb2.Append("<Publiczny>true</Publiczny>\t");
	            sb2.Append("</Zalacznik>");

	            sb2.Append("<Zalacznik>");
	            // This name uses numer with its slashes intact and without the character filter,
	            // unlike the file lookup path.
	            sb2.Append("<Nazwa>Zalacznik-do-" + numer + "</Nazwa>");
	            sb2.Append("<Rozszerzenie>" + descExtension + "</Rozszerzenie>");
	            sb2.Append("<Tresc>" + encodedZalacznikDesc + "</Tresc>");
	            sb2.Append("<Publiczny>true</Publiczny>\t");
	            sb2.Append("</Zalacznik>");

	            if (Ustawienia.autoWysylkaNot)
	            {
		            foreach (var nota in noty)
		            {
			            // Each note's PDF must exist. ReadAllBytes throws on a missing file, and
			            // no envelope is returned.
			            var notaPath = Path.Combine(Ustawienia.appPath, "noty\\" + nota.gidNumer + ".pdf");
			            string extensionNota = Path.GetExtension(notaPath).Replace(".", string.Empty);
			            byte[] notaBytes = File.ReadAllBytes(notaPath);
			            string encodedNota = Convert.ToBase64String(notaBytes);

			            sb2.Append("<Zalacznik>");
			            sb2.Append("<Nazwa>Nota-" + nota.numer + "</Nazwa>");
			            sb2.Append("<Rozszerzenie>" + extensionNota + "</Rozszerzenie>");
			            sb2.Append("<Tresc>" + encodedNota + "</Tresc>");
			            sb2.Append("<Publiczny>true</Publiczny>\t");
			            sb2.Append("</Zalacznik>");
		            }
	            }

				sb2.Append("</Zalaczniki>");
			}
			else if (File.Exists(zalacznikPath))
            {
	            var extension = Path.GetExtension(zalacznikPath).Replace(".", string.Empty);
	            byte[] zalacznik = File.ReadAllBytes(zalacznikPath);
	            string encodedZalacznik = Convert.ToBase64String(zalacznik);

	            sb2.Append("<Zalaczniki>");
	            sb2.Append("<Zalacznik>");
	            sb2.Append("<Nazwa>Zalacznik-" + Ustawienia.zalacznik.Split('.')[0] + "</Nazwa>");
	            sb2.Append("<Rozszerzenie>" + extension + "</Rozszerzenie>");
	            sb2.Append("<Tresc>" + encodedZalacznik + "</Tresc>");
	            sb2.Append("<Publiczny>true</Publiczny>\t");
	            sb2.Append("</Zalacznik>");

	            if (Ustawienia.autoWysylkaNot)
	            {
		            foreach (var nota in noty)
		            {
			            var notaPath = Path.Combine(Ustawienia.appPath, "noty\\" + nota.gidNumer + ".pdf");
			            string extensionNota = Path.GetExtension(notaPath).Replace(".", string.Empty);
			            byte[] notaBytes = File.ReadAllBytes(notaPath);
			            string encodedNota = Convert.ToBase64String(notaBytes);

			            sb2.Append("<Zalacznik>");
			            sb2.Append("<Nazwa>Nota-" + nota.numer + "</Nazwa>");
			            sb2.Append("<Rozszerzenie>" + extensionNota + "</Rozszerzenie>");
			            sb2.Append("<Tresc>" + encodedNota + "</Tresc>");
			            sb2.Append("<Publiczny>true</Publiczny>\t");
			            sb2.Append("</Zalacznik>");
		            }
	            }

				sb2.Append("</Zalaczniki>");
			}
            else if (File.Exists(zalacznikDescPath))
            {
	            var descExtension = Path.GetExtension(zalacznikDescPath).Replace(".", string.Empty);
	            byte[] zalacznikDesc = File.ReadAllBytes(zalacznikDescPath);
	            string encodedZalacznikDesc = Convert.ToBase64String(zalacznikDesc);

	            sb2.Append("<Zalaczniki>");
	            sb2.Append("<Zalacznik>");
	            sb2.Append("<Nazwa>Zalacznik-do-" + numer + "</Nazwa>");
	            sb2.Append("<Rozszerzenie>" + descExtension + "</Rozszerzenie>");
	            sb2.Append("<Tresc>" + encodedZalacznikDesc + "</Tresc>");
	            sb2.Append("<Publiczny>true</Publiczny>\t");
	            sb2.Append("</Zalacznik>");

	            if (Ustawienia.autoWysylkaNot)
	            {
		            foreach (var nota in noty)
		            {
			            var notaPath = Path.Combine(Ustawienia.appPath, "noty\\" + nota.gidNumer + ".pdf");
			            string extensionNota = Path.GetExtension(notaPath).Replace(".", string.Empty);
			            byte[] notaBytes = File.ReadAllBytes(notaPath);
			            string encodedNota = Convert.ToBase64String(notaBytes);

			            sb2.Append("<Zalacznik>");
			            sb2.Append("<Nazwa>Nota-" + nota.numer + "</Nazwa>");
			            sb2.Append("<Rozszerzenie>" + extensionNota + "</Rozszerzenie>");
			            sb2.Append("<Tresc>" + encodedNota + "</Tresc>");
			            sb2.Append("<Publiczny>true</Publiczny>\t");
			            sb2.Append("</Zalacznik>");
		            }
	            }

				sb2.Append("</Zalaczniki>");
			}
			else
			{
				if (Ustawienia.autoWysylkaNot)
				{
					// In the no-file branch, the Zalaczniki element is opened only when there are
					// notes, so an empty container is never written.
					if (noty.Count > 0)
						sb2.Append("<Zalaczniki>");
					foreach (var nota in noty)
					{
						var notaPath = Path.Combine(Ustawienia.appPath, "noty\\" + nota.gidNumer + ".pdf");
						string extensionNota = Path.GetExtension(notaPath).Replace(".", string.Empty);
						byte[] notaBytes = File.ReadAllBytes(notaPath);
						string encodedNota = Convert.ToBase64String(notaBytes);

						sb2.Append("<Zalacznik>");
						sb2.Append("<Nazwa>Nota-" + nota.numer + "</Nazwa>");
						sb2.Append("<Rozszerzenie>" + extensionNota + "</Rozszerzenie>");
						sb2.Append("<Tresc>" + encodedNota + "</Tresc>");
						sb2.Append("<Publiczny>true</Publiczny>\t");
						sb2.Append("</Zalacznik>");
					}

					// This mirrors the opening check so that the element stays balanced.
					if (noty.Count > 0)
						sb2.Append("</Zalaczniki>");
				}
			}
		   
			sb2.Append("</Dokument>");

			return sb2.ToString();
        }

        /// <summary>
        /// Returns the Dokument envelope for a note. The PDF comes from noty\ keyed by trngid, the
        /// identifier gets an "nu_" prefix, and there is no duplicate suffix, TerminPlatnosci, Dane
        /// or attachment section.
        /// </summary>
        public string zwrocDaneXMLNotydlaGreenMail()
        {
            // As in the invoice method, appPath is concatenated directly, and a missing file
            // throws before any XML is built.
            byte[] bytes = File.ReadAllBytes(Ustawienia.appPath + "noty\\" + trngid + ".pdf");
            string xmlZanDoWysylki_PDF = Convert.ToBase64String(bytes);

            StringBuilder sb2 = new StringBuilder();
            sb2.Append("<Dokument>");
            sb2.Append("<Szablon>" + szablon.RemoveInvalidXMLCharacters() + "</Szablon>");
            sb2.Append("<Metadane>");
            sb2.Append("<Identyfikator>nu_" + trngid + "_" + dwid + "</Identyfikator>");
            sb2.Append("<Numer>" + numer.RemoveInvalidXMLCharacters() + "</Numer>");
            sb2.Append("<Data>" + data + "</Data>");
            // Commas in kwota become dots, so "123,45" becomes "123.45"; the invoice methods write
            // kwota unchanged.
            sb2.Append("<Kwota>" + kwota.Replace(",",".") + "</Kwota>");
            sb2.Append("<Waluta>" + waluta.RemoveInvalidXMLCharacters() + "</Waluta>");
            sb2.Append("<Autor>" + autor.RemoveInvalidXMLCharacters() + "</Autor>");
            sb2.Append("<MonitoringNaleznosci>false</MonitoringNaleznosci>");
            sb2.Append("<Nadawca>");
            sb2.Append("<Nazwa>" + Ustawienia.firnazwa.RemoveInvalidXMLCharacters() + "</Nazwa>");
            sb2.Append("<Adres>");
            sb2.Append("<Adres>" + Ustawienia.firulica.RemoveInvalidXMLCharacters() + "</Adres>");
            sb2.Append("<KodPocztowy>" + Ustawienia.firkodp.RemoveInvalidXMLCharacters() + "</KodPocztowy>");
            sb2.Append("<Miejscowosc>" + Ustawienia.firmiasto.RemoveInvalidXMLCharacters() + "</Miejscowosc>");
            sb2.Append("</Adres>");
            sb2.Append("<NIP>" + Ustawienia.firNIP.RemoveInvalidXMLCharacters() + "</NIP>");
            sb2.Append("</Nadawca>");
            sb2.Append("<Odbiorca>");
            sb2.Append("<Identyfikator>" + kntAkronim.RemoveInvalidXMLCharacters() + "</Identyfikator>");
            sb2.Append("<Nazwa>" + kntNazwa.RemoveInvalidXMLCharacters() + "</Nazwa>");
            sb2.Append("<Adres>");
            sb2.Append("<Adres>" + adresUlica.RemoveInvalidXMLCharacters() + " </Adres>");
            sb2.Append("<KodPocztowy>" + adresKodp.RemoveInvalidXMLCharacters() + "</KodPocztowy>");
            sb2.Append("<Miejscowosc>" + adresMiasto.RemoveInvalidXMLCharacters() + "</Miejscowosc>");
            sb2.Append("</Adres>");
            // Here the correspondence address is always written, with no check of czyElektroniczna
            // or GlownaForma.ai.
            sb2.Append("<AdresKorespondencyjny>");
            sb2.Append("<Nazwa>" + adresKorespNazwa.RemoveInvalidXMLCharacters() + "</Nazwa>");
            sb2.Append("<Adres>" + adresKorespUlica.RemoveInvalidXMLCharacters() + " </Adres>");
            sb2.Append("<KodPocztowy>" + adresKorespKodp.RemoveInvalidXMLCharacters() + "</KodPocztowy>");
            sb2.Append("<Miejscowosc>" + adresKorespMiasto.RemoveInvalidXMLCharacters() + "</Miejscowosc>");
            sb2.Append("</AdresKorespondencyjny>");
            if (kntNIP.Length > 0) sb2.Append("<NIP>" + kntNIP.RemoveInvalidXMLCharacters() + "</NIP>");

            if (czyElektroniczna.Equals("1") || (czyElektroniczna.Equals("0") && czyWysylacObraz.Length > 0))
            {
                if (czyElektroniczna.Equals("1")) sb2.Append("<Email>" + kntEmail.RemoveInvalidXMLCharacters() + "</Email>");
                if (czyElektroniczna.Equals("0") && czyWysylacObraz.Length > 0) sb2.Append("<Email>" + czyWysylacObraz.RemoveInvalidXMLCharacters() + "</Email>");

                if (kntEmailCC1.Length > 0 && kntEmailCC2.Length == 0) sb2.Append("<EmailCC>" + kntEmailCC1.RemoveInvalidXMLCharacters() + " </EmailCC>");
                // The recipient, email and CC rules are the same as in the invoice envelope,
                // including CC2 bypassing the filter.
                if (kntEmailCC1.Length > 0 && kntEmailCC2.Length > 0) sb2.Append("<EmailCC>" + kntEmailCC1.RemoveInvalidXMLCharacters() + ";" + kntEmailCC2 + " </EmailCC>");
            }

            sb2.Append("<KodDostepu>" + kodDostepu.RemoveInvalidXMLCharacters() + "</KodDostepu>");
            sb2.Append("</Odbiorca>");
            sb2.Append("</Metadane>");
            sb2.Append("<Obraz>");
            sb2.Append("<Tresc>" + xmlZanDoWysylki_PDF + "</Tresc>");
            sb2.Append("<Podpisany>" + podpisana + "</Podpisany>");
            sb2.Append("<OznakowanyCzasem>" + znakowana + "</OznakowanyCzasem>");
            sb2.Append("<Zaszyfrowany>" + zaszyfrowana + "</Zaszyfrowany>");
            sb2.Append("</Obraz>");
            sb2.Append("</Dokument>");
            return sb2.ToString();
        }

	 
	}
}
