/*
 * Contract for reordering items of type T within their collection.
 */
namespace InterLayer.Common.CommonSimpleNodes
{
    public interface IArangeable<T>
    {
        void Move(T parameter, int possition = -1);

        void MoveUp(T node);

        void MoveDown(T node);
    }
}
