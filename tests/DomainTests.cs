/*
 * Xunit tests that pin the observable behaviour of the passport domain model by building objects
 * in memory and asserting on their results. They cover the Validate checks and the exact
 * newline-terminated text each one leaves in ValidationInformation, the migration of legacy fields
 * by MakeCompatible, and an XmlSerializer round trip of a nested passport. They also cover address
 * levels, INN and SNILS check digits, proxy construction, reference-list sorting and event
 * raising. Many assertions compare the whole message text, so changing the wording or the order of
 * checks inside a Validate method will break them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml.Serialization;
using PassportMU;
using PassportMU.Domain;
using Xunit;

namespace Tests
{
    public class DomainTests
    {
        /// <summary>
        /// Builds a passport that passes the mandatory-field checks, so each test can break one
        /// field and see only that field's message. It leaves InstLevels unset, which the tests
        /// below show does not require a head-organisation OGRN.
        /// </summary>
        private static PassportLpu FilledPassport()
        {
            return new PassportLpu
            {
                LpuIdentificator = "ID-1",
                FullName = "Городская больница № 1",
                ShortName = "ГБ 1",
                Inn = "7707083893",
                Kpp = "770701001",
                Ogrn = "1027700132195",
            };
        }

        [Fact]
        public void PassportCheckListsEveryMissingField()
        {
            // A fresh passport fails every mandatory check. The empty INN also fails the checksum
            // check, so the expected text ends with the checksum message after the missing-field
            // messages.
            var passport = new PassportLpu();

            Assert.False(passport.Validate());

            Assert.Equal("Идентификатор учреждения\nПолное наименование организации\nСокращенное наименование организации\n" +
                "ИНН организации отсутствует\nКПП организации отсутствует\nОГРН организации отсутствует\n" +
                "Контрольная сумма ИНН организации неверна\n", passport.ValidationInformation);
        }

        [Fact]
        public void PassportCheckPassesAFilledPassport()
        {
            PassportLpu passport = FilledPassport();
            // The form with ID 1 is the case where no head-organisation OGRN is needed, so it must
            // pass with nothing else set.
            passport.InstLevels = new DInstLevels { ID = 1 };

            Assert.True(passport.Validate());
            // A passing check must leave an empty string, not null, in ValidationInformation.
            Assert.Equal("", passport.ValidationInformation);
        }

        [Fact]
        public void PassportCheckFindsWrongLengthsAndChecksum()
        {
            PassportLpu passport = FilledPassport();
            // Each value has the wrong length. The nine-digit INN fails both its length check and
            // its checksum. The expected string fixes the order as INN, INN checksum, OGRN, KPP
            // and then KPF.
            passport.Inn = "770708389";
            passport.Kpp = "7707";
            passport.Ogrn = "10277";
            passport.Kpf = "12";

            Assert.False(passport.Validate());
            Assert.Equal("ИНН организации неверен\nКонтрольная сумма ИНН организации неверна\nОГРН организации неверен\n" +
                "КПП организации неверен\nКПФ организации неверен\n", passport.ValidationInformation);

            passport = FilledPassport();
            // Only the final digit differs from the valid INN, so the length check passes and only
            // the checksum message remains.
            passport.Inn = "7707083894";
            Assert.False(passport.Validate());
            Assert.Equal("Контрольная сумма ИНН организации неверна\n", passport.ValidationInformation);
        }

        [Fact]
        public void HeadOgrnIsAskedOnlyForFormsOtherThanOne()
        {
            PassportLpu passport = FilledPassport();
            // Any form other than ID 1 requires LpuHead to hold a valid OGRN. A three-character
            // value is rejected, and a well-formed one on the next assertions passes.
            passport.InstLevels = new DInstLevels { ID = 2 };
            passport.LpuHead = "123";

            Assert.False(passport.Validate());
            Assert.Equal("ОГРН головного учреждения указан неверно\n", passport.ValidationInformation);

            passport.LpuHead = "1027700132195";
            Assert.True(passport.Validate());
            passport.InstLevels = new DInstLevels { ID = 1 };
            // With form 1 and a null head OGRN the passport still passes, because the head check
            // is skipped for that form.
            passport.LpuHead = null;
            Assert.True(passport.Validate());
        }

        [Fact]
        public void SiteAddressIsChecked()
        {
            var passport = new PassportLpu();
            // An unset site address is accepted. A full address with scheme, port and path passes,
            // while a bare host name with no scheme fails.
            Assert.True(passport.ValidateSiteURL());
            passport.SSite = "https://example.com:8080/a";
            Assert.True(passport.ValidateSiteURL());
            passport.SSite = "example.info";
            Assert.False(passport.ValidateSiteURL());
        }

        [Fact]
        public void OldFormatsMoveToTheirCurrentPlaces()
        {
            var passport = new PassportLpu { SnameNearJdStat = "Курский", DistanceAirport = "40" };
            var license = new License { ViewActi = new LicView { ID = 5, Name = "Хирургия" } };
            passport.LicenseList.Add(license);
            passport.ClassificationList = new List<OldClassification>
            {
                new OldClassification { CodeLpu = new DCodeLpu { ID = 1 }, CodeValue = "OKPO-1" },
                new OldClassification { CodeLpu = new DCodeLpu { ID = 10 }, CodeValue = "PFR-10" },
            };

            // MakeCompatible is called twice so the assertions also prove it is idempotent. The
            // second call must not add another infrastructure entry or lose the values already
            // moved.
            passport.MakeCompatible();
            passport.MakeCompatible();

            // Legacy station and airport fields end up in one new BuildingInfrastructure entry,
            // and the old passport field is cleared to null.
            BuildingInfrastructure infra = Assert.Single(passport.BuildingInfra);
            Assert.Equal("Курский", infra.SnameNearJdStat);
            Assert.Equal("40", infra.DistanceAirport);
            Assert.Null(passport.SnameNearJdStat);
            // The single legacy ViewActi of the license becomes one ViewActiList item whose
            // Activitiename is the old Name, and ViewActi is then cleared.
            Assert.Equal("Хирургия", Assert.Single(license.ViewActiList).Activitiename);
            Assert.Null(license.ViewActi);
            // Classification rows are mapped by their code ID, with 1 going to OKPO and 10 going
            // to PFR, and the legacy list is then set to null.
            Assert.Equal("OKPO-1", passport.Classification.OKPO);
            Assert.Equal("PFR-10", passport.Classification.PFR);
            Assert.Null(passport.ClassificationList);
        }

        [Fact]
        public void PassportIsSavedAndReadBackWhole()
        {
            PassportLpu passport = FilledPassport();
            var building = new Building { BuildingIdentificator = "B1", BuildingName = "Корпус 1" };
            passport.BuildingList.Add(building);
            var room = new Room { Building = building, RoomIdentifyer = "R1", NameOfTheRoom = "Палата 1" };
            var bed = new Bed { NameBed = "Хирургические" };
            // The bed operation uses a DBedOperation subtype with a fractional count and a date,
            // so the round trip must keep the runtime type, the double value and the DateTime.
            bed.OperationsList.Add(new Operations { Operation = new DBedOperation { ID = 2, Name = "Развернуто" }, CountOper = 3.5, OperationDate = new DateTime(2020, 5, 1) });
            room.BedList.Add(bed);
            passport.RoomList.Add(room);
            var license = new License { OrganizationName = "Росздравнадзор" };
            license.OperationsList.Add(new Operations { Operation = new LicsOperation { ID = 7, Name = "Выдана" }, OperationDate = new DateTime(2019, 1, 2) });
            // The second license operation has no Operation object at all, which checks that a
            // null polymorphic member and a lone count survive serialization.
            license.OperationsList.Add(new Operations { CountOper = 2 });
            passport.LicenseList.Add(license);

            var serializer = new XmlSerializer(typeof(PassportLpu));
            var writer = new StringWriter();
            serializer.Serialize(writer, passport);
            // The passport is written to a string and read back with the same XmlSerializer, so
            // only members that XML serialization carries can be asserted afterwards.
            var read = (PassportLpu)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.Equal("Городская больница № 1", read.FullName);
            Assert.Equal("Корпус 1", read.BuildingList[0].BuildingName);
            // The room's Building is read back as its own copy, and its Name reports the
            // BuildingName given to the original building.
            Assert.Equal("Корпус 1", read.RoomList[0].Building.Name);
            Operations bedOperation = read.RoomList[0].BedList[0].OperationsList[0];
            Assert.IsType<DBedOperation>(bedOperation.Operation);
            Assert.Equal("Развернуто", bedOperation.OperationName);
            Assert.Equal(3.5, bedOperation.CountOper);
            Assert.Equal(new DateTime(2020, 5, 1), bedOperation.OperationDate);
            Operations licenseOperation = read.LicenseList[0].OperationsList[0];
            Assert.IsType<LicsOperation>(licenseOperation.Operation);
            // The ID is compared as the decimal 7m, so an int literal would not compare equal
            // here.
            Assert.Equal(7m, licenseOperation.Operation.ID);
            // CountOper is nullable; an operation created without a count reads back as null
            // rather than zero.
            Assert.Null(licenseOperation.CountOper);
            Assert.Null(read.LicenseList[0].OperationsList[1].Operation);
            Assert.Equal(2, read.LicenseList[0].OperationsList[1].CountOper);
            Assert.Equal("Росздравнадзор", read.LicenseList[0].OrganizationName);
        }

        [Fact]
        public void AddressFollowsTheChosenLevels()
        {
            var address = new Address();
            // An empty address reports only the address type and the subject of the federation as
            // missing.
            Assert.False(address.Validate());
            Assert.Equal("Тип адреса\nСубъект РФ\n", address.ValidationInformation);

            address.AddressType = new DAddressType { ID = 1, Name = "Юридический" };
            address.SubRf = new Territory { ID = 50, Name = "Московская" };
            // With only SubRf set, KladrExport is that territory and reports level 1. Setting
            // level3 below then makes the deeper city object the export.
            Assert.Equal(50, address.KladrExport.ID);
            Assert.Equal(1, address.KladrExport.KladrLevel);
            var city = new Kladr { ID = 5000000100000, Name = "Химки" };
            address.level3 = city;
            Assert.Same(city, address.KladrExport);
            // The text address keeps a pair of spaces for each unset level, so a region plus a
            // city gives "Московская", two spaces, "Химки" and two trailing spaces.
            Assert.Equal("Московская  Химки  ", address.TextAddress);
            Assert.True(address.Validate());

            // Clear resets every level and the export. The text address then consists of the four
            // separator spaces alone.
            address.Clear();
            Assert.Null(address.SubRf);
            Assert.Null(address.level3);
            Assert.Null(address.KladrExport);
            Assert.Equal("    ", address.TextAddress);
            address.level3 = city;
            // Setting level3 and then clearing it must not leave the city behind as the export
            // once no level is set.
            address.level3 = null;
            Assert.Null(address.KladrExport);
        }

        [Fact]
        public void BuildingCheckGathersItsSections()
        {
            var building = new Building();
            building.TotalsData.NSquare = "100";
            building.TotalsData.NSquareEffect = "120";
            building.ConstructionData.DProject = new DateTime(2000, 1, 1);
            building.ConstructionData.DBegin = new DateTime(2001, 1, 1);
            building.EstimationOfCostData.N_WEAR = 120;

            Assert.False(building.Validate());

            // The building message combines its sections' messages, so six lines are expected. The
            // area is reported first, then its own fields, then effective area above total area,
            // then a construction date earlier than the project date, and finally wear above 100.
            string[] lines = building.ValidationInformation.TrimEnd('\n').Split('\n');
            Assert.Equal(6, lines.Length);
            Assert.Equal("Площадка", lines[0]);
            Assert.StartsWith("Эффективная Площадь здания 120", lines[3]);
            Assert.StartsWith("Дата постройки", lines[4]);
            Assert.Equal("Оценка стоимости. Износ не может превышать 100%", lines[5]);

            // The boundary values pass: equal project and start dates, effective area below total,
            // and wear of exactly 100.
            building = new Building { Area = new Area(), BuildingIdentificator = "B1", BuildingName = "Корпус" };
            building.ConstructionData.DProject = new DateTime(2000, 1, 1);
            building.ConstructionData.DBegin = new DateTime(2000, 1, 1);
            building.TotalsData.NSquare = "100";
            building.TotalsData.NSquareEffect = "80";
            building.EstimationOfCostData.N_WEAR = 100;
            Assert.True(building.Validate());
        }

        [Fact]
        public void ConstructionComparesWithTheProjectDateOnlyWhenItIsSet()
        {
            var construction = new Construction
            {
                DTypeProjectBuild = new TypeProjectBuild { ID = 1, Name = "Индивидуальный" },
                DBegin = new DateTime(1974, 6, 1)
            };
            // With DProject unset, the construction passes without any date comparison.
            Assert.True(construction.Validate());
            Assert.Equal("", construction.ValidationInformation);

            construction.DProject = new DateTime(1970, 1, 1);
            construction.DReconstruction = new DateTime(1969, 1, 1);
            Assert.False(construction.Validate());
            Assert.StartsWith("Дата постройки", construction.ValidationInformation);
            // Only one message is expected even though the reconstruction date is also earlier
            // than the project date. Only the start-date comparison produces text here.
            Assert.Single(construction.ValidationInformation.TrimEnd('\n').Split('\n'));
        }

        [Fact]
        public void SectionChecksNameTheirMissingFields()
        {
            var area = new Area();
            Assert.False(area.Validate());
            Assert.Equal("Наименование площадки\nИдентификатор участка\n", area.ValidationInformation);

            var room = new Room();
            Assert.False(room.Validate());
            Assert.Equal("Здание\nИдентификатор номера/палаты\nНаименование номера/палаты\n", room.ValidationInformation);

            var department = new Department { Name = "Хирургия", BedsAmt = 10, BedsDynamicAmt = 12 };
            Assert.False(department.Validate());
            // The message names the department and is read through the Department type rather than
            // the instance.
            Assert.Contains("превышает количество коек в подразделении Хирургия", Department.ValidationInformation);
            department.BedsDynamicAmt = 10;
            // A dynamic bed count equal to the department bed count is accepted.
            Assert.True(department.Validate());

            var license = new License();
            Assert.False(license.Validate());
            Assert.Equal("Наименование организации выдавшей лицензию\n", license.ValidationInformation);

            var registration = new Registration();
            Assert.False(registration.Validate());
            Assert.Equal("Наименование регистрирующего органа\nДокумент о регистрации\nРегистрационный номер\nДата регистрации\n",
                registration.ValidationInformation);

            var bank = new BankingDetails { BankName = "Сбербанк", Kpp = "1234" };
            Assert.False(bank.Validate());
            // A four-character bank KPP is rejected, and the message includes the bank name.
            Assert.Equal("КПП банка Сбербанк не верно\n", bank.ValidationInformation);

            var care = new AreasOfHealthCare();
            Assert.False(care.Validate());
            // AreasOfHealthCare fails until Care is set, and any HealthCare instance satisfies it.
            care.Care = new HealthCare();
            Assert.True(care.Validate());

            var infrastructure = new BuildingInfrastructure();
            Assert.False(infrastructure.Validate());
            Assert.Equal("Площадка\n", infrastructure.ValidationInformation);
        }

        [Fact]
        public void CheckDigitsOfInnAndSnils()
        {
            // The ten-digit form is checked by CheckINN and the twelve-digit form by CheckINNPHYS.
            // Null, a wrong length, a wrong last digit or a leading space all fail.
            Assert.True(ControlSum.CheckINN("7707083893"));
            Assert.False(ControlSum.CheckINN("7707083894"));
            Assert.False(ControlSum.CheckINN(null));
            Assert.False(ControlSum.CheckINN(" 7707083893"));
            Assert.True(ControlSum.CheckINNPHYS("500100732259"));
            Assert.False(ControlSum.CheckINNPHYS("500100732258"));
            Assert.False(ControlSum.CheckINNPHYS("50010073225"));
            Assert.False(ControlSum.CheckINNPHYS(" 500100732259"));
        }

        [Theory]
        [InlineData("112-233-445 95", true)]
        [InlineData("112-233-445-95", true)]
        [InlineData("112-233-445 96", false)]
        [InlineData("112-233-445-96", false)]
        [InlineData("002-008-999 00", true)]
        [InlineData("002-008-999 01", false)]
        [InlineData("001-001-998 42", true)]
        [InlineData("11223344595", true)]
        [InlineData("11223344596", false)]
        [InlineData("112-233-44595", false)]
        public void SnilsCheckNumber(string snils, bool valid)
        {
            Assert.Equal(valid, ControlSum.CheckSNILS(snils));
        }

        [Fact]
        public void ProxyIsBuiltOnlyWhenEnabled()
        {
            var settings = new InternetSettings { ProxyAddress = "localhost", ProxyPort = "3128" };
            // Without ProxyEnable no proxy is built, even when address and port are filled in.
            Assert.Null(settings.InitWebProxy("user", "secret"));

            settings.ProxyEnable = true;
            WebProxy proxy = settings.InitWebProxy("user", "secret");
            // The host and port are combined into an http URI, and the given user and password
            // become a NetworkCredential on the proxy.
            Assert.Equal(new Uri("http://localhost:3128/"), proxy.Address);
            Assert.Equal("secret", ((NetworkCredential)proxy.Credentials).Password);

            settings.DefaultCredentials = true;
            // DefaultCredentials switches the proxy to the process credentials through
            // UseDefaultCredentials.
            Assert.True(settings.InitWebProxy("user", "secret").UseDefaultCredentials);
        }

        [Fact]
        public void ReferenceListsConvertAndSort()
        {
            var territory = new Territory();
            // ConvertFrom copies at least the ID and ParentType of a Kladr entry into the
            // territory.
            territory.ConvertFrom(new Kladr { ID = 77, Name = "Москва", ParentType = 3 });
            Assert.Equal(77, territory.ID);
            Assert.Equal(3, territory.ParentType);

            var territories = new List<Territory> { new Territory { Name = "Тверская", ParentType = 1 }, new Territory { Name = "Амурская", ParentType = 1 } };
            // Territories and Kladr entries with the same ParentType sort by Name, so the list
            // needs no comparer.
            territories.Sort();
            Assert.Equal("Амурская", territories[0].Name);

            var streets = new List<Kladr> { new Kladr { Name = "Садовая", Parent = 1 }, new Kladr { Name = "Арбат", Parent = 1 } };
            streets.Sort();
            Assert.Equal("Арбат", streets[0].Name);

            Assert.Equal("Бюджетная", PassportLpu.ReturnNameFromDictionary(new DFoiv { Name = "Бюджетная" }));
            // A null dictionary entry yields an empty string instead of throwing.
            Assert.Equal("", PassportLpu.ReturnNameFromDictionary<DFoiv>(null));

            var passport = new PassportLpu { CityPopul = "1500", CountryPopul = "нет" };
            // When the country figure is not a number, Population equals the city figure.
            Assert.Equal("1500", passport.Population);
        }

        [Fact]
        public void NoticesReachTheirListeners()
        {
            var transfer = new EventTransfer();
            object sender = null;
            transfer.RaiseMedDevicesEvent += (s, e) => sender = s;

            // IsMedDevicesChanged raises RaiseMedDevicesEvent with the EventTransfer instance
            // itself as sender.
            transfer.IsMedDevicesChanged();

            Assert.Same(transfer, sender);
            // User.ToString puts the login first and the full name in parentheses after it.
            Assert.Equal("ivanov (Иванов И.)", new User { Login = "ivanov", FIO = "Иванов И." }.ToString());
        }
    }
}
