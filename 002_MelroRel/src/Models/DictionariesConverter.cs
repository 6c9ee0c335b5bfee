/*
 * Declares two internal enums: APIType with Test and Prod, and SignType with explicit numeric
 * values.
 */
namespace MelroRel.Models
{
    internal enum APIType
    {
        Test,
        Prod
    }

    internal enum SignType
    {
        /// <summary>
        /// Takes the implicit value 0; the other members are set explicitly to 2, 4, 8 and 16.
        /// </summary>
        Interaktywnie,
        InteraktywnieZeZnakowaniem = 2,
        Brak = 4,
        Automatycznie = 8,
        AutomatycznieZeZnakowaniem = 16
    }
    }
