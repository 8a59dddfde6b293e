using System;

namespace PassportMU.Domain
{
    /// <summary>
    /// Тип медицинской техники (вид медицинской техники)
    /// </summary>
    [Serializable]
    public class DMedDevType
    {
        public decimal ID { get; set; }
        public string Name { get; set; }
        public decimal Parent { get; set; }
    }
}
