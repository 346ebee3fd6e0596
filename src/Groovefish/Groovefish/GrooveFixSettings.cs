/*
 * Holds string values read from GrooveFix.json; the cover-art and update URLs are used elsewhere
 * as prefixes for requests.
 */
namespace Groovefish
{
    public class GrooveFixSettings
    {
        public string GrooveClient { get; set; }
        public string GrooveClientRevision { get; set; }
        public string GrooveStaticRandomizer { get; set; }
        public string ServiceUrl { get; set; }
        public string CoverArtUrl { get; set; }
        public string UpdateUrl { get; set; }
    }
}
