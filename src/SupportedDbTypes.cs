/*
 * Names two database kinds as enum members: sqlserver and oracle.
 */
namespace DBUpdater
{
    public enum SupportedDbTypes
    {
        sqlserver,
        oracle
    }
 
}
