/*
 * Serializable operation entry implementing IOperation, with a decimal ID and a name.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class DBedOperation : IOperation 
    {
        public decimal ID { get; set; }
        public string Name { get; set; }
    }
}
