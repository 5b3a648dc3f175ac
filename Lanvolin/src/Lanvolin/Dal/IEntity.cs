/*
 * The contract that DalProvider casts entities to in order to read and reset their Dirty flag.
 */
namespace Lanvolin.Dal
{
    internal interface IEntity
    {
        bool Dirty { get; set; }
    }
}
