/*
 * Bundles a screen rectangle with a search string into one object.
 */
using System.Drawing;

namespace TextScraperForm
{
    class ScraperThreadParameter
    {
        public Rectangle Location { get; set; }

        public string SearchText { get; set; }
    }
}
