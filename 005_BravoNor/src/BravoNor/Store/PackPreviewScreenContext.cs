/*
 * Carries the pack IDs the preview screen should show.
 */
using System.Collections.Generic;

namespace BravoNor.Store
{
    public class PackPreviewScreenContext
    {
        public List<string> PackIds = new List<string>();
    }
}
