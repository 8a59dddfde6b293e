using System;

namespace PassportMU.Domain
{
    /// <summary>
    /// Сведения о типах должностей
    /// Описывает тип занимаемой должности.
    /// </summary>
    [Serializable]
    public class DTypePost
    {
        public decimal ID { get; set; }
        public string Name { get; set; }
    }
}
