/*
 * Pairs a DCodeLpu entry with the code value entered for it.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class OldClassification
    {
        public DCodeLpu CodeLpu { get; set; }
        public string CodeValue { get; set; }
    }
}
