/*
 * Holds the fields a payment slip prints, plus a fixed sample instance.
 */
namespace BollettiniPA;

public record BollettinoPAData(string Ente, string CodiceFiscaleEnte, string Destinatario, string Causale,
    decimal Importo, DateOnly Scadenza, string CodiceAvviso)
{
    /// <summary>
    /// The GET test looks for this sample's CodiceAvviso in the returned PDF.
    /// </summary>
    public static BollettinoPAData GetExample() => new("Comune di Esempio", "01234567890", "Mario Rossi",
        "Tassa rifiuti 2026", 123.45m, new DateOnly(2026, 12, 31), "301000000000012345");
}
