/*
 * Serializable list of regions that the loader reads from XML.
 */
using System;
using System.Collections.Generic;

namespace KLADR
{
    [Serializable]
    public class KLADRRegionList : List<KLADRRegion>
    {
    }
}
