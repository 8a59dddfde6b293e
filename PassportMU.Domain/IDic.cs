/*
 * Three small contracts for looked-up entries that differ in ID type: int for IDic, decimal for
 * IOperation and long for ITerritory.
 */
namespace PassportMU.Domain
{
    public interface IDic
    {
        int ID { get; set; }

        string Name { get; set; }
    }

    public interface IOperation
    {
        decimal ID { get; set; }

        string  Name { get; set; }
    }

    public interface ITerritory 
    {
        long ID { get; set; }
        string Name { get; set; }
        int? ParentType { get; set; }

        void ConvertFrom<T>(T terr);
    }
}
