/*
 * Runs a set of ADO.NET commands, together with a data adapter's insert, update and delete
 * commands, inside one SQL transaction. BeginTransaction opens the connection and starts the
 * transaction, and assigning it through the Transaction property enlists every command.
 * CommitTransaction or RollbackTransaction then ends the transaction and closes the connection.
 */
using System.Data.SqlClient;
namespace Manager.Util
{

    public class TableAdapterTransaction
    {

        /// <summary>
        /// The shared connection, replaced by the transaction's own connection whenever a
        /// transaction is assigned.
        /// </summary>
        private System.Data.SqlClient.SqlConnection connection;

        private System.Data.SqlClient.SqlDataAdapter adapter;

        private System.Data.SqlClient.SqlCommand[] commandCollection;

        private System.Data.SqlClient.SqlTransaction transaction;

        public TableAdapterTransaction(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlDataAdapter adapter, System.Data.SqlClient.SqlCommand[] commandCollection)
        {
            this.connection = connection;
            this.adapter = adapter;
            this.commandCollection = commandCollection;
        }

        /// <summary>
        /// The transaction always starts on a freshly opened connection. Assigning it through the
        /// property rather than the field is what attaches it to every command.
        /// </summary>
        public SqlTransaction BeginTransaction()
        {
            // if connection is open close it - beacause transaction will be rollbacked on SQL2000 otherwise
            if (connection.State == System.Data.ConnectionState.Open)
                connection.Close();

            // open connection and start transaction
            connection.Open();
            this.Transaction = this.connection.BeginTransaction();
            return this.transaction;
        }

        /// <summary>
        /// Must follow BeginTransaction, since the transaction is null before that. The connection
        /// is closed right after the commit.
        /// </summary>
        public void CommitTransaction()
        {
            this.Transaction.Commit();
            this.connection.Close();
        }

        public void RollbackTransaction()
        {
            this.Transaction.Rollback();
            this.connection.Close();
        }

        /// <summary>
        /// Setting a transaction attaches it to every command in the collection and, where present,
        /// to the adapter's insert, update and delete commands, moving those three onto the
        /// transaction's connection. Setting null detaches all commands and drops the stored
        /// connection if a transaction had been set.
        /// </summary>
        public System.Data.SqlClient.SqlTransaction Transaction
        {
            get
            {
                return this.transaction;
            }
            set
            {
                if ((this.commandCollection != null))
                {
                    for (int i = 0; (i < this.commandCollection.Length); i = (i + 1))
                    {
                        this.commandCollection[i].Transaction = value;
                    }
                }
                if ((this.adapter.InsertCommand != null))
                {
                    this.adapter.InsertCommand.Transaction = value;
                    if (value != null)
                    {
                        this.adapter.InsertCommand.Connection = value.Connection;
                    }
                }
                if ((this.adapter.UpdateCommand != null))
                {
                    this.adapter.UpdateCommand.Transaction = value;
                    if (value != null)
                    {
                        this.adapter.UpdateCommand.Connection = value.Connection;
                    }
                }
                if ((this.adapter.DeleteCommand != null))
                {
                    this.adapter.DeleteCommand.Transaction = value;
                    if (value != null)
                    {
                        this.adapter.DeleteCommand.Connection = value.Connection;
                    }
                }
                if ((value != null))
                {
                    this.connection = value.Connection;
                }
                else
                {
                    if ((this.transaction != null))
                    {
                        this.connection = null;
                    }
                }
                this.transaction = value;
            }
        }
    }
}
