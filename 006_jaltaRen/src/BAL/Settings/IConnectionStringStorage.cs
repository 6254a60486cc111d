/*
 * Contract for storing one connection string: a load call returns it and a save call takes it.
 */
namespace jaltaRen.BAL.Settings
{
    public interface IConnectionStringStorage
    {

        string LoadConnectionString();


        void SaveConnectionString(string connectionString);

    }

}
