using System;

namespace PassportMU.Domain
{
    /// <summary>
    /// Коды МКБ-10 (по четыре позиции)
    /// </summary>
    [Serializable]
    public class Mkb10Code
    {
        public decimal ID { get; set; }
        public string Name { get; set; }
        public decimal? Parent { get; set; }
    }
}
