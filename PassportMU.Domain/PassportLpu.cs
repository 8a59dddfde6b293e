using System.Xml.Serialization;

namespace PassportMU.Domain
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Text.RegularExpressions;
    using PassportMU.Domain;
    using System.Text;

    /// <summary>
    /// Root registry record. The constructor creates every list and contact, so code that adds to a
    /// list does not need a null check on a freshly built object.
    /// </summary>
    [Serializable]
    public class PassportLpu
    {
        //Переменная для проверки
        [XmlIgnore]
        public string ValidationInformation { get; set; }
       

        /// <summary>
        /// Конструктор для иницаилизации всех списков
        /// </summary>
        public PassportLpu()
        {
            Classification = new Classification();
            RegistrationList = new List<Registration>();
            LpuAddressList = new List<Address>();
            AreasOfHealthCareList = new List<AreasOfHealthCare>();
            ResortStatusList = new List<ResortStatus>();
            MiningDistrictList = new List<MiningDistrict>();
            ResortTypeList = new List<ResortType>();
            OperationPeriodList = new List<OperationPeriod>();
            ArrivalsList = new List<Arrivals>();
            BankingDetailsList = new List<BankingDetails>();
            LicenseList = new List<License>();
            ManAgeList = new List<ManAge>();
            AreaNameList = new List<AreaName>();
            // CEO and Accountain are created empty so that their fields can be set without a null
            // check.
            CEO = new Person();
            Accountain = new Person();
            InfrastructureObjectList = new List<InfrastructureObject>();
            SpecializationList = new List<Specialization>();
            MedTechnologyList = new List<MedicalTechnology>();
            MealsInLpuList = new List<Meals>();
            MedServicesList = new List<MedicalServices>();
            NatFactorsList = new List<NaturalFactors>();
            NatObjectsList = new List<NaturalObjects>();
            BuildingInfra = new List<BuildingInfrastructure>();
            BuildingList = new List<Building>();
            AreaList = new List<Area>();
            RoomList = new List<Room>();
            StaffList = new List<Staff>();
            DepartmentsList = new List<Department>();
            InformationSystemList = new List<InformationSystem>();
        }

        #region Старые переменные до 1.2.4
        #region Партнер

        /// <summary>
        /// Переменная, которая не используется более в паспорте (Доработка): Название ближайшего ЖД вокзала
        /// </summary>
        [OptionalField]
        public string SnameNearJdStat;

        /// <summary>
        /// Переменная, которая не используется более в паспорте (Доработка): Расстояние до ближайшего ЖД вокзала
        /// </summary>
        [OptionalField]
        public string DistanceJdStat;

        /// <summary>
        /// Переменная, которая не используется более в паспорте (Доработка): Название и расстояние до ближайшего  Аэропорт
        /// </summary>
        [OptionalField]
        public string SnameNearAirport;

        /// <summary>
        /// Переменная, которая не используется более в паспорте (Доработка): Расстояние до ближайшего  Аэропорт
        /// </summary>
        [OptionalField]
        public string DistanceAirport;

        /// <summary>
        /// Переменная, которая не используется более в паспорте (Доработка): Название и расстояние до ближайшего  Автовокзал
        /// </summary>
        [OptionalField]
        public string SnameNearAutov;

        /// <summary>
        /// Переменная, которая не используется более в паспорте (Доработка): Расстояние до ближайшего  Автовокзал
        /// </summary>
        [OptionalField]
        public string DistanceAutov;

        /// <summary>
        /// Переменная, которая не используется более в паспорте (Доработка): Название и расстояние до ближайшего  Вертолетная площадка
        /// </summary>
        [OptionalField]
        public string SnameHelicopt;

        /// <summary>
        /// Переменная, которая не используется более в паспорте (Доработка): Расстояние до ближайшего  Вертолетная площадка
        /// </summary>
        [OptionalField]
        public string DistanceHelicopt;

        /// <summary>
        /// Переменная, которая не используется более в паспорте (Доработка): Название и расстояние до ближайшего  дороги
        /// </summary>
        [OptionalField]
        public string SnameNearRoad;


        #endregion
        #endregion

        /// <summary>
        /// Collects every failed check in ValidationInformation instead of returning at the first
        /// failure. Code lengths enforced: INN 10, KPP 9, OGRN 13, head OGRN 13, KPF 32.
        /// </summary>
        public bool Validate()
        {
            bool result = true;
            StringBuilder sb = new StringBuilder();

            if (String.IsNullOrEmpty(LpuIdentificator))
            {
                result = false;
                sb.Append("Идентификатор учреждения\n");
            }

            if (String.IsNullOrEmpty(FullName))
            {
                result = false;
                sb.Append("Полное наименование организации\n");
            }

            if (String.IsNullOrEmpty(ShortName))
            {
                result = false;
                sb.Append("Сокращенное наименование организации\n");
            }

            // A head organisation OGRN is required only when the organisation form is set and its
            // ID is not 1.
            if(InstLevelChild)
            {
                if(string.IsNullOrWhiteSpace(LpuHead) || LpuHead.Length!=13)
                {
                    result = false;
                    sb.Append("ОГРН головного учреждения указан неверно\n");
                }

            }

            if (String.IsNullOrEmpty(Inn))
            {
                result = false;
                sb.Append("ИНН организации отсутствует\n");
            }

            if (String.IsNullOrEmpty(Kpp))
            {
                result = false;
                sb.Append("КПП организации отсутствует\n");
            }

            if (String.IsNullOrEmpty(Ogrn))
            {
                result = false;
                sb.Append("ОГРН организации отсутствует\n");
            }

            // Length is checked only for a non-empty value, so a missing INN produces only the
            // "absent" message from the earlier check.
            if (!String.IsNullOrEmpty(Inn) && Inn.Length != 10)
            {
                result = false;
                sb.Append("ИНН организации неверен\n");
            }

            // Runs even when INN is empty or null, so the checksum message can appear together
            // with the missing or length messages.
            if (!ControlSum.CheckINN(Inn))
            {
                result = false;
                sb.Append("Контрольная сумма ИНН организации неверна\n");
            }

            if (!String.IsNullOrEmpty(Ogrn) && Ogrn.Length != 13)
            {
                result = false;
                sb.Append("ОГРН организации неверен\n");
            }

            if (!String.IsNullOrEmpty(Kpp) && Kpp.Length != 9)
            {
                result = false;
                sb.Append("КПП организации неверен\n");
            }

            // KPF is optional: it is checked only when it is present.
            if (!String.IsNullOrEmpty(Kpf) && Kpf.Length != 32)
            {
                result = false;
                sb.Append("КПФ организации неверен\n");
            }

            ValidationInformation = sb.ToString();
            sb.Remove(0, sb.Length);

            return result;
        }

        /// <summary>
        /// Регулярное выражение, которое позволяет проверить на сайт, который указан в качестве сайта организации
        /// </summary>
        /// <returns></returns>
        public bool ValidateSiteURL()
        {
            // An empty or blank site address counts as valid. Otherwise an optional http or https
            // scheme, a host ending in a 2 or 3 letter zone, an optional port and a path are
            // allowed. For example, "example.com:8080/a" matches and "example.info" does not.
            string strUrl = (SSite ?? "").Trim();
            if (strUrl.Length == 0)
                return true;
            Regex r = new Regex(@"^(https?:\/\/)?[\w\._-]+\.\w{2,3}(:\d+)?(\/.*)?$", RegexOptions.IgnoreCase);
            return r.IsMatch(strUrl);
        }


        public int? LpuId { get; set; }

        /// <summary>
        /// УЗ.ИД Уникальные идентификатор учреждения здравоохранения. 32 символа. *
        /// </summary>
        public string LpuIdentificator { get; set; }

        /// <summary>
        /// УЗ.Name Полное наименование организации *
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// УЗ.NameOrg Сокращенное наименование организации *
        /// </summary>
        public string ShortName { get; set; }

        /// <summary>
        /// УЗ.LpuSubCategory Подкатегория ЛПУ. Справочник ЛПУ.Подкатегория. *
        /// </summary>
        public DSubcategory LpuSubCategory { get; set; }

        public string LpuSubCategoryName
        {
            get { return ReturnNameFromDictionary(LpuSubCategory); }
        }

        /// <summary>
        /// УЗ.InstLevel Форма организации *
        /// </summary>
        public DInstLevels InstLevels { get; set; }

        public string InstLevelsName
        {
            get { return ReturnNameFromDictionary(InstLevels); }
        }

        /// <summary>
        /// True for any form other than ID 1, and false when no form is selected.
        /// </summary>
        public bool InstLevelChild
        {
            get { return InstLevels != null && InstLevels.ID != 1;  }
        }

        /// <summary>
        /// УЗ.LpuHead Руководящее учреждение. Справочник учреждений здравоохранения.
        /// </summary>
        public string LpuHead { get; set; }

        /// <summary>
        /// УЗ.SubLpuAmt Количество подчиненных учреждений. *
        /// </summary>
        public int? SubLpuAmt { get; set; }

        /// <summary>
        /// УЗ.LpuOwnership Форма собственности. *
        /// </summary>
        public DFoiv LpuOwnership { get; set; }

        public string LpuOwnershipName
        {
            get { return ReturnNameFromDictionary(LpuOwnership); }
        }

        /// <summary>
        /// УЗ.SobstvForm Форма собственности. *
        /// </summary>
        public DVidSobstv SobstvForm { get; set; }

        public string SobstvFormName
        {
            get { return ReturnNameFromDictionary(SobstvForm); }
        }

        /// <summary>
        /// УЗ.OrgPravForm Организационно-правовая форма. *
        /// </summary>
        public DOfps OrgPravForm { get; set; }

        public string OrgPravFormName
        {
            get { return ReturnNameFromDictionary(OrgPravForm); }
        }

        /// <summary>
        /// УЗ.Insttype Тип учреждения здравоохранения . *
        /// </summary>
        public DInsTypeNew InstType { get; set; }

        public string InstTypeName
        {
            get { return ReturnNameFromDictionary(InstType); }
        }

        /// <summary>
        /// УЗ.Profile Профилирование деятельности
        /// </summary>
        public string ProfileLpu { get; set; }

        /// <summary>
        /// УЗ.ParticipationOms Фонд обязательного медицинского страхования
        /// </summary>
        public bool IsParticOms { get; set; }

        /// <summary>
        /// УЗ.ParticipationDlo Программа Лекарственное обеспечение
        /// </summary>
        public bool IsParticDlo { get; set; }

        /// <summary>
        /// УЗ.MedicalHelpType Оказание медицинской помощи по специальности "лечебное дело"
        /// </summary>
        public bool IsMedHelp { get; set; }

        /// <summary>
        /// УЗ.IsCityInstitution Принадлежит городу
        /// </summary>
        public bool IsCityInstitution { get; set; }

        /// <summary>
        /// УЗ.Inn ИНН
        /// </summary>
        public string Inn { get; set; }

        /// <summary>
        /// УЗ.Kpp КПП
        /// </summary>
        public string Kpp { get; set; }

        /// <summary>
        /// УЗ.Ogrn ОГРН
        /// </summary>
        public string Ogrn { get; set; }

        /// <summary>
        /// УЗ.Kpf КПФ
        /// </summary>
        public string Kpf { get; set; }

        /// <summary>
        /// УЗ.CodeLpu Код учреждения
        /// </summary>
        public Classification Classification { get; set;}

        /// <summary>
        /// Older records store codes as a list under ClassificationList; ConvertOldClassification
        /// moves them into Classification and sets this to null.
        /// </summary>
        [XmlArray("ClassificationList")]
        [XmlArrayItem("Classification")]
        public List<OldClassification> ClassificationList { get; set; }

        /// <summary>
        /// УЗ.Reg 
        /// </summary>
        public List<Registration> RegistrationList { get; set; }

        /// <summary>
        /// УЗ.Addr 
        /// </summary>
        public List<Address> LpuAddressList { get; set; }

        /// <summary>
        /// УЗ.Vid Вид страховой медицинской деятельности
        /// </summary>
        public List<AreasOfHealthCare> AreasOfHealthCareList { get; set; }

        /// <summary>
        /// УЗ.StatusMed Вид курорта согласно профилю деятельности
        /// </summary>
        public List<ResortStatus> ResortStatusList { get; set; }

        /// <summary>
        /// УЗ.MedTypeMedicalActLpu Класс лечебных грязей
        /// </summary>
        public List<MiningDistrict> MiningDistrictList { get; set; }

        /// <summary>
        /// УЗ.LpuTypeMedicalAct Вид лечебного пляжа или комплекса пляжей (лечебных пляжей и зон отдыха)
        /// </summary>
        public List<ResortType> ResortTypeList { get; set; }

        /// <summary>
        /// УЗ.LpuOperatingTime Период осуществления деятельности организации
        /// </summary>
        public List<OperationPeriod> OperationPeriodList { get; set; }

        /// <summary>
        /// УЗ.Arr Среднегодовое число отдыхающих
        /// </summary>
        public List<Arrivals> ArrivalsList { get; set; }

        /// <summary>
        /// УЗ.R13 Адрес электронной почты учреждения
        /// </summary>
        public String SEmail { get; set; }
        
        /// <summary>
        /// УЗ.R19 Официальный сайт организации.
        /// </summary>
        public string SSite { get; set; }

        /// <summary>
        /// УЗ.R14 Телефон регистратуры (call-центра)
        /// </summary>
        public string STelReg { get; set; }

        /// <summary>
        /// УЗ.R15 Телефон контактного центра
        /// </summary>
        public string STelHelp { get; set; }

        /// <summary>
        /// УЗ.R096 Руководитель учреждения
        /// </summary>
        public Person CEO { get; set; }

        /// <summary>
        /// УЗ.R097 Главный бухгалтер
        /// </summary>
        public Person Accountain { get; set; }

        /// <summary>
        /// УЗ.R40 Банковские реквизиты
        /// </summary>
        public List<BankingDetails> BankingDetailsList { get; set; }

        /// <summary>
        /// УЗ.R45 Лицензии
        /// </summary>
        public List<License> LicenseList { get; set; }

        /// <summary>
        /// УЗ.R47 Численность населения всего
        /// </summary>
        public string Population { get => Business.ComputePopulation(CityPopul, CountryPopul).ToString(); }

        /// <summary>
        /// УЗ.R47_1 Численность населения в городе
        /// </summary>
        public string CityPopul { get; set; }

        /// <summary>
        /// УЗ.R47_2 Численность населения в сельской местности
        /// </summary>
        public string CountryPopul { get; set; }

        /// <summary>
        /// УЗ.R48 Максимальное расстояние от населенного пункта, где проживает большая часть обслуживаемого населения до ближайшего обслуживающего МЗ и (или) НИИ учреждения, км.
        /// </summary>
        public string Distance { get; set; }

        /// <summary>
        /// УЗ.R49 Количество учреждений, передающих информацию в реестр
        /// </summary>
        public string UnitQuantity { get; set; }

        /// <summary>
        /// УЗ.ManAge Группы населения
        /// </summary>
        public List<ManAge> ManAgeList { get; set; }

        /// <summary>
        /// УЗ.Area 
        /// </summary>
        public List<AreaName> AreaNameList { get; set; }

        /// <summary>
        /// УЗ.LocationLpu Расположение
        /// </summary>
        public DLocationLpu Location { get; set; }

        /// <summary>
        /// УЗ.LocationLpu Расположение - для удаленных отчетов
        /// </summary>
        public string LocationName
        {
            get { return ReturnNameFromDictionary(Location); }
        }
        /// <summary>
        /// Территориальное расположение - для энциклопедии
        /// </summary>
        public DRaspolojLpu Territory { get;set;}

        /// <summary>
        /// Территориальное расположение - для энциклопедии для удаленных отчетов
        /// </summary>
        public string TerritoryName
        {
            get { return ReturnNameFromDictionary(Territory); }
        }

        #region Экинпировка учреждения реабилитации

        /// <summary>
        /// Забор
        /// </summary>
        public bool IsFence { get; set; }

        /// <summary>
        /// Охрана
        /// </summary>
        public bool IsProtection { get; set; }

        /// <summary>
        /// Металлическая дверь
        /// </summary>
        public bool IsMetallDoor { get; set; }

        /// <summary>
        /// Система видеонаблюдения
        /// </summary>
        public bool IsSurveillance { get; set; }

        /// <summary>
        /// Оснащенное для проведения реабилитации инвалидов
        /// </summary>
        public bool IsForInvalidMan { get; set; }

        public bool IsCare { get; set; }

        #endregion

        #region Инфраструктура учреждения

        /// <summary>
        /// Объекты инфраструктуры
        /// </summary>
        public List<InfrastructureObject> InfrastructureObjectList { get; set; }

        #endregion


        #region Лицензии и результаты последней аккредитации

        /// <summary>
        /// Профиль(и) и основной профиль(и) оказания медицинской помощи 
        /// </summary>
        public List<Specialization> SpecializationList { get; set; }

        /// <summary>
        /// Список медицинских услуг, оказываемых в учреждении
        /// </summary>
        public List<MedicalServices> MedServicesList { get; set; }

        /// <summary>
        /// Список медицинских технологий
        /// </summary>
        public List<MedicalTechnology> MedTechnologyList { get; set; }

        #endregion

        #region Основная информация о медицинской организации

        /// <summary>
        /// "Питание" для поддержания совместимости
        /// </summary>
        public List<Meals> MealsInLpuList { get; set; }

        /// <summary>
        /// Естественные лечебные факторы
        /// </summary>
        public List<NaturalFactors> NatFactorsList { get; set; }

        /// <summary>
        /// Природные объекты (санаторно-климатическая и курортная организация)
        /// </summary>
        public List<NaturalObjects> NatObjectsList { get; set; }

        /// <summary>
        /// Список зданий учреждения
        /// </summary>
        public List<BuildingInfrastructure> BuildingInfra { get; set; }

        /// <summary>
        /// Список всех зонированных территорий учреждения
        /// </summary>
        public List<Area> AreaList { get; set; }

        /// <summary>
        /// Список всех зданий учреждения
        /// </summary>
        public List<Building> BuildingList { get; set; }

        /// <summary>
        /// Список всех кабинетов учреждения
        /// </summary>
        public List<Room> RoomList { get; set; }

        /// <summary>
        /// Список всех подразделений учреждения
        /// </summary>
        public List<Department> DepartmentsList { get; set; }

        /// <summary>
        /// Список всех персоналов учреждения
        /// </summary>
        public List<Staff> StaffList { get; set; }

        /// <summary>
        /// Список всех информационных систем учреждения
        /// </summary>
        public List<InformationSystem> InformationSystemList { get; set; }

        #endregion

        /// <summary>
        /// Получение наименования из справочника
        /// </summary>
        /// <typeparam name="T">Один из типов справочника</typeparam>
        /// <param name="dic">объект справочника</param>
        /// <returns></returns>
        public static string ReturnNameFromDictionary<T>(T dic)
        {
            // Reads the public "Name" property through reflection. A type without that property,
            // or a null Name, will throw. A null argument gives an empty string.
            if (dic != null)
                return dic.GetType().GetProperty("Name").GetValue(dic, null).ToString();
            
                return string.Empty;
        }

        /// <summary>
        /// Cмена формата информации инфраструктуры в яникс
        /// </summary>
        public void MakeInfrastructureCompatible()
        {
            // The legacy transport fields, kept as fields so that older saved records still load.
            string[] variables = {SnameNearJdStat,
                                 DistanceJdStat,
                                 SnameNearAirport,
                                 DistanceAirport,
                                 SnameNearAutov,
                                 DistanceAutov,
                                 SnameHelicopt,
                                 DistanceHelicopt,
                                 SnameNearRoad};

            bool allEmpty = true;
            // Conversion happens only if at least one legacy field holds text, so records with all
            // fields empty get no empty infrastructure entry.
            foreach (string variable in variables)
            {
                if (!String.IsNullOrEmpty(variable))
                {
                    allEmpty = false;
                    break;
                }
            }

            if (!allEmpty)
            {
                BuildingInfrastructure buildingInfo = new BuildingInfrastructure();
                buildingInfo.SnameNearJdStat = SnameNearJdStat;
                buildingInfo.DistanceJdStat = DistanceJdStat;
                buildingInfo.SnameNearAirport = SnameNearAirport;
                buildingInfo.DistanceAirport = DistanceAirport;
                buildingInfo.SnameNearAutov = SnameNearAutov;
                buildingInfo.DistanceAutov = DistanceAutov;
                buildingInfo.SnameHelicopt = SnameHelicopt;
                buildingInfo.DistanceHelicopt = DistanceHelicopt;
                buildingInfo.SnameNearRoad = SnameNearRoad;

                // Appended rather than replacing existing entries. Clearing the source fields
                // below makes a repeat call add nothing.
                BuildingInfra.Add(buildingInfo);

                SnameNearJdStat = null;
                DistanceJdStat = null;
                SnameNearAirport = null;
                DistanceAirport = null;
                SnameNearAutov = null;
                DistanceAutov = null;
                SnameHelicopt = null;
                DistanceHelicopt = null;
                SnameNearRoad = null;
            }
        }

        /// <summary>
        /// Смена формата информации инфраструктуры в ЯНИКС
        /// </summary>
        public void MakeLicenceOrgActivityCompatible()
        {
            // LicenseList must not be null. The constructor creates it, but deserialized data
            // could leave it null.
            foreach (License licence in LicenseList)
            {
                licence.MakeCompatible();
            }
        }

        public void ConvertOldClassification()
        {
            // A null or empty list is left as it is, so a second call does nothing.
            if (ClassificationList != null && ClassificationList.Count > 0)
            {
                foreach (var oldClass in ClassificationList)
                {
                    //ОКПО=1
                    //ОКАТО=2
                    //ОКОГУ=3
                    //ОКФС=4
                    //ОКОПФ=5
                    //ОКВЭД=6
                    //ОКУН=7
                    //ОКДП=8
                    //ОКОНХ=9
                    //ПФР=10
                    switch (oldClass.CodeLpu.ID)
                    {
                        case 1:
                            Classification.OKPO = oldClass.CodeValue;
                            break;
                        case 2:
                            Classification.OKATO = oldClass.CodeValue;
                            break;
                        case 3:
                            Classification.OKOGU = oldClass.CodeValue;
                            break;
                        case 4:
                            Classification.OKFS=oldClass.CodeValue;
                            break;
                        case 5:
                            Classification.OKOPF = oldClass.CodeValue;
                            break;
                        case 6:
                            Classification.OKVED = oldClass.CodeValue;
                            break;
                        case 7:
                            Classification.OKUN = oldClass.CodeValue;
                            break;
                        case 8:
                            Classification.OKDP = oldClass.CodeValue;
                            break;
                        case 9:
                            Classification.OKONX = oldClass.CodeValue;
                            break;
                        case 10:
                            Classification.PFR = oldClass.CodeValue;
                            break;
                    }
                }

                // Это нужно для того, чтобы oldClass больше не сериализовался
                ClassificationList = null;
            }
        }
        
        /// <summary>
        /// Осуществляяет преобразование, совместимое со старым форматом паспортирования
        /// </summary>
        public void MakeCompatible()
        {
            // Runs all conversions from older formats. Each step does nothing on already converted
            // data, so calling this again is harmless.
            MakeInfrastructureCompatible();
            MakeLicenceOrgActivityCompatible();
            ConvertOldClassification();
        }
    }
}
