using System;

namespace InterLayer.BaseClasses
{
    /// <summary>
    /// In every wizard there we want to have one object which will be accessable as parameter output
    /// but also gives as chance to push single parameter to inner object
    /// </summary>
    [Serializable]
    public class BaseHolderBlock<T>
        where T : DataSetsBaseObject<T>, IShalowCopies<T>
    {
        /// <summary> Entire output object </summary>
        public T BaseHolderObject { get; private set; }

        /// <summary> External object which has linked some inner object </summary>
        public T ModifiedHolderObject { get; private set; }

        public BaseHolderBlock(T baseObject, string holderCode)
        { 
            if(baseObject == null) return;

            BaseHolderObject = baseObject;
            ModifiedHolderObject = baseObject.ShalowCopy();
            ModifiedHolderObject.TreeViewNamePrefix = holderCode;
        }
    }
}
