/*
 * Gives derived table adapter components a settable TableAdapterTransaction, kept in a protected
 * field so subclasses can read it directly.
 */
using System.ComponentModel;
namespace Manager.Util
{
    public abstract class TableAdapterBase : Component
    {
        protected TableAdapterTransaction taTransaction;
        public virtual TableAdapterTransaction TableAdapterTransaction
        {
            get
            {
                return this.taTransaction;
            }
            set
            {
                this.taTransaction = value;
            }
        }
    }
}
