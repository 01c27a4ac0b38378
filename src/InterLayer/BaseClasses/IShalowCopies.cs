/*
 * Covariant contract (out T) for producing a shallow copy typed as T.
 */
namespace InterLayer.BaseClasses
{
    public interface IShalowCopies<out T>
    {
        T ShalowCopy();
    }
}
