/*
 * Defines a list type of save errors and the record stored in it. The record keeps the class name,
 * parent name and id, node id, error kind and note given to its constructor, and every property is
 * read-only from outside once built.
 */
using System.Collections.Generic;
namespace InterLayer.Common.Errors {
    public class SavableErrors : List<SavableError>
    {
        
    }


    public class SavableError
    {
        public string Node { get; private set; }
        public int NodeId { get; private set; }
        public string Parrent { get; private set; }
        public int ParrentId { get; private set; }
        public string ClassName { get; private set; }
        public SavableErrorEnum SavError { get; private set; }
        public string Note { get; private set; }
        public SavableError(string className,string parent, int nodeId,int parentId, SavableErrorEnum errorEnum, string note)
        {
            this.ClassName = className;
            this.SavError = errorEnum;
            this.Note = note;
            this.Parrent = parent;
            this.ParrentId = parentId;
            this.NodeId = nodeId;
        }
    }
}
