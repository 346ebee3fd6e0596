/*
 * Holds fixed name, display name and version strings as public instance fields.
 */
namespace Groovefish
{
    public class programInfo
    {
        public string name = "groovemobile";
        public string longname = "BelbeNo's GrooveMobile";
        public string version = "Alpha v18";
    }
}
