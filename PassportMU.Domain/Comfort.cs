/*
 * Records one comfort level of a room as a DChamberComfort entry and an optional decimal value.
 * ChamberName is resolved through PassportLpu.ReturnNameFromDictionary on each read.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class Comfort
    {
        //Уровень комфортности
        public DChamberComfort Chamber { get; set; }
        public string ChamberName
        {
            get
            {
                return PassportLpu.ReturnNameFromDictionary(Chamber);
            }
        }
        //Значение уровня комфортности
        public decimal? NValue { get; set; }
    } 
}
