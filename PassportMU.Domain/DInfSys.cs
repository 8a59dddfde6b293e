using System;
namespace PassportMU.Domain
{
    /// <summary>
    /// Информационная система из которой получили информацию.
    /// </summary>
    [Serializable]
    public class DInfSys
    {
        public decimal ID { get; set; }
        public string Name { get; set; }
    }
}
