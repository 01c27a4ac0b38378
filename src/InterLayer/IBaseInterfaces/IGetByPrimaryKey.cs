/*
 * Generic contract for fetching a Tobj by a key of type Tkey.
 */
namespace InterLayer.IBaseInterfaces
{
    public interface IGetByPrimaryKey<Tkey, Tobj>
    {
        Tobj GetByPrimaryKey(Tkey key);
    }
}
