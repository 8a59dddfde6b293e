/*
 * Serializable lookup entry with a decimal ID, a name and an optional Parent value, which is null
 * when unset.
 */
using System;

namespace PassportMU.Domain
{
    /// <summary>
    /// Прейскурант услуг
    /// </summary>
    [Serializable]
    public class DUslugi
    {
        public decimal ID { get; set; }
        public string Name { get; set; }
        public decimal? Parent { get; set; }
    }
}
