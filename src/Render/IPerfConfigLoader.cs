/*
 * Contract to save, load and delete a config, with each call returning a bool.
 */
namespace Render
{
    internal interface IPerfConfigLoader
    {
        bool Save();
        bool Load();
        bool Delete();
    }
}
