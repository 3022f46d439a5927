/*
 * Declares a single parameterless AddNew operation for implementing types.
 */
namespace Zalbevia.Rave.Collections
{
    public interface IAddNew
    {
        void AddNew();
    }
}
