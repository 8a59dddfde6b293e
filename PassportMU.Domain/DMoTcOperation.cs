using System;

namespace PassportMU.Domain
{
    /// <summary>
    /// Операции с медицинским оборудованием (движения)
    /// </summary>
    [Serializable]
    public class DMoTcOperation
    {
        public decimal ID { get; set; }
        public string Name { get; set; }
    }
}
