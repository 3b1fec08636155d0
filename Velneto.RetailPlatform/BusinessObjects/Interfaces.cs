using System;

namespace Velneto.RetailPlatform.BusinessObjects
{
    public interface IBusinessObj : IDisposable
    {
        bool Disposed { get; }
    }

    public interface IRow
    {
        /// <summary>The column's value, or DBNull.Value.</summary>
        object this[string column] { get; }

        /// <summary>The child collection (e.g. "ProductCollection") of this row's rows.</summary>
        IBusinessObj GetChild(string childName, bool refresh);
    }

    public interface IRowCollectionBase
    {
        /// <summary>The rows matching a DataTable.Select filter, in the order of the table's first column.</summary>
        IRow[] GetRows(bool refresh, string filter);
    }

    public interface IRowCollection : IRowCollectionBase, IBusinessObj
    {
        IRow[] GetRows(bool refresh);
    }

    public interface IBOFactory
    {
        IBusinessObj GetBO(string boName);
        IBusinessObj GetBO(string boName, bool refresh);
        IBusinessObj GetBO(string boName, int id, bool refresh);
        uint GetSlotNumberFromBOId(int id);
        string GetDataStoreName(uint slot);
    }

    public enum OrderStatus
    {
        Pending = 3,
        Submitted = 4,
        AvailableForCollection = 5
    }

    public enum OrderApprovalStatus
    {
        NotRequired = 0,
        NeedsApproval = 1,
        Approved = 2
    }
}
