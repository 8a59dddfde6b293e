using System;

namespace PassportMU.Domain
{
    /// <summary>
    /// Создавалась для записи в БД форм II и III ФЭД
    /// </summary>
    [Serializable]
    public class DCodeDocum
    {
        //сиквенс  для БД 
        //первичка для ФЭД
        //сквозной уникальный идентификатор
        public decimal ID { get; set; }
        //код формы
        public string Name { get; set; }
    }
}
