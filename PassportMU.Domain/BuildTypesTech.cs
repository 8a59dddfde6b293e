using System;

namespace PassportMU.Domain
{
    /// <summary>
    /// Тип здания (по технической характеристике)
    /// </summary>
    [Serializable]
    public class BuildTypesTech
    {
        public decimal ID { get; set; }
        public string Name { get; set; }
    }
}
