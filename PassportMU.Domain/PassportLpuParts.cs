using System;

namespace PassportMU.Domain
{
    using System.Xml.Serialization;
    using PassportMU.Domain;

    /// <summary>
    /// Класс для учреждения специализированной : 
    /// Медицинская технология
    /// </summary>
    [Serializable]
    public class MedicalTechnology
    {
        /// <summary>
        /// Наименование
        /// </summary>
        public string NameOfTechnology { get; set; }
        /// <summary>
        /// Класс
        /// </summary>
        public DMedTechClass Class { get; set; }

        /// <summary>
        /// Класс в виде имени (для удаленный отчетов)
        /// </summary>
        public string ClassName
        {
            // Read-only and returns null when no class is selected, unlike the dictionary-based
            // name properties, which return an empty string.
            get
            {
                if (Class != null)
                    return Class.Name;
                return null;
            }
        }

        /// <summary>
        /// Оказывается в 
        /// </summary>
        public string BuildingId { get; set; }

        /// <summary>
        /// Свойство навигации: основание
        /// </summary>
        public Building Building { get; set; }

        /// <summary>
        /// Основание в виде имени (для удаленных отчетов)
        /// </summary>
        public string BuildingName
        {
            // Formats the building as "identificator - name"; returns null when no building is
            // linked.
            get
            {
                if (Building!=null)
                    return string.Format("{0} - {1}",Building.BuildingIdentificator, Building.Name);

                return null;
            }
           
        }
    }

    /// <summary>
    /// Класс для учреждения специализированной : 
    /// Оказываемые медицинские услуги
    /// </summary>
    [Serializable]
    public class MedicalServices
    {
        /// <summary>
        /// Услуга
        /// </summary>
        public DUslugi Service { get; set; }

        /// <summary>
        /// Услуга в виде имени (для удаленных отчетов)
        /// </summary>
        public string ServiceName
        {
            // Uses the shared reflection lookup, which gives an empty string when Service is null.
            get { return PassportLpu.ReturnNameFromDictionary(Service); }
        }

        public string NumberLics { get; set; }
    }

    /// <summary>
    /// Класс для учреждения реабилитации : 
    /// "Питание"
    /// </summary>
    [Serializable]
    public class Meals
    {
        //Вид питания
        public VidPitan MealsType { get; set; }

        // Обозначение в виде строки, чтобы в удаленных отчетах проапдейтить сам объект
        public string MealsTypeName
        {
            get { return PassportLpu.ReturnNameFromDictionary(MealsType); }
        }

        //Через сколько людей ест за раз
        public PitanCnt MultiFood { get; set; }

        // Обозначение в виде строки, чтобы в удаленных отчетах проапдейтить сам объект
        public string MultiFoodName
        {
            get { return PassportLpu.ReturnNameFromDictionary(MultiFood); }
        }

        //Как ест человек, в пищеблоке или на квартире
        public PitanForm FormFeed { get; set; }

        // Обозначение в виде строки, чтобы в удаленных отчетах проапдейтить сам объект
        public string FormFeedName
        {
            get { return PassportLpu.ReturnNameFromDictionary(FormFeed); }
        }
    }

    /// <summary>
    /// Естественный факторы
    /// </summary>
    [Serializable]
    public class NaturalFactors
    {
        //Наименование фактора
        public Plf NameFactor { get; set; }

        /// <summary>
        /// These name properties are not serialized. The sibling name properties in this file that
        /// lack XmlIgnore are written to the XML as well.
        /// </summary>
        [XmlIgnore]
        public string NameFactorName
        {
            get { return PassportLpu.ReturnNameFromDictionary(NameFactor); }
        }

        //Тип фактора
        public PlfType TypeFactor { get; set; }

        [XmlIgnore]
        public string TypeFactorName
        {
            get { return PassportLpu.ReturnNameFromDictionary(TypeFactor); }
        }

        //Тип документа
        public DocTypeUsePlf DocumentType { get; set; }

        [XmlIgnore]
        public string DocumentTypeName
        {
            get { return PassportLpu.ReturnNameFromDictionary(DocumentType); }
        }
        //Номер
        public string Number { get; set; }
        //Дата
        public DateTime Date { get; set; }
        //Начало действия
        public DateTime DateBegin { get; set; }
        //Окончание действия
        public DateTime DateEnd { get; set; }

        
    }

    /// <summary>
    /// Природные объекты (санаторно-климатическая и курортная организация)
    /// </summary>
    [Serializable]
    public class NaturalObjects
    {
        //Тип объекта
        public PlfObjects ObjectType { get; set; }

        // Обозначение в виде строки, чтобы в удаленных отчетах проапдейтить сам объект
        [XmlIgnore]
        public string ObjectTypeName
        {
            get { return PassportLpu.ReturnNameFromDictionary(ObjectType); }
        }

        //Количество
        public string Quantity { get; set; }
    }

    /// <summary>
    /// Профиль(и) и основной профиль(и) оказания медицинской помощи 
    /// </summary>
    [Serializable]
    public class Specialization
    {
        /// <summary>
        /// Класс заболеваний МКБ
        /// </summary>
        public Mkb10Classes ClassMkb10 { get; set; }

        /// <summary>
        /// Read-only and lacks XmlIgnore, so XmlSerializer skips it; the value is derived from
        /// ClassMkb10 every time.
        /// </summary>
        public string ClassMkb10Name
        {
            get { return PassportLpu.ReturnNameFromDictionary(ClassMkb10); }
        }

        /// <summary>
        /// Код заболеваний МКБ
        /// </summary>
        public Mkb10Code KodMkb10 { get; set; }

        public string KodMkb10Name
        {
            get { return PassportLpu.ReturnNameFromDictionary(KodMkb10); }
        }

        /// <summary>
        /// Наименование профиля
        /// </summary>
        public string NProfile { get; set; }

        /// <summary>
        /// Номер лицензии
        /// </summary>
        public string NLics { get; set; }

        /// <summary>
        /// Основной профиль (доработка)
        /// </summary>
        public bool IsAfterCare { get; set; }

    }

    /// <summary>
    /// Инфраструктура учреждения здравоохранения : Объекты инфраструктуры
    /// </summary>
    [Serializable]
    public class InfrastructureObject
    {
        //Объекты
        public DObjInfrastructure Objects { get; set; }

        //Объекты
        public string OnbjectsName
        {
            get { return PassportLpu.ReturnNameFromDictionary(Objects); }
        }

        //Количество (кбм)
        public int? Quantity { get; set; }

        /// <summary>
        /// ИД здания с которым связан обьект
        /// </summary>
        public string AreaIdentificator { get; set; }
    }

    /// <summary>
    /// Группы населения, удаленность от ближайшего населенного пункта
    /// </summary>
    [Serializable]
    public class AreaName
    {
        public string SArea { get; set; }

        public string SStreet { get; set; }

        public string SHouse { get; set; }
    }

    [Serializable]
    public class ManAge
    {
        public DPopulationGroup Age { get; set; }

        public string AgeName
        {
            get { return PassportLpu.ReturnNameFromDictionary(Age); }
        }

        public bool IsGroup { get; set; }
    }
    /// <summary>
    /// Контактная информация
    /// </summary>
    [Serializable]
    public class Person
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string PatroName { get; set; }

        public string Post { get; set; }

        public DateTime PostBeginDate { get; set; }

        public string Telephone { get; set; }

        public string Fax { get; set; }

        public string Email { get; set; }
    }
}
