using System;
using System.Data;
using System.IO;
using Velneto.RetailPlatform.Config;

namespace Velneto.RetailPlatform.BusinessObjects
{
    /// <summary>
    /// Business objects over a data store: one DataSet XML file (with its inline schema) per store,
    /// named by the settings (BusinessObjects\DataStores, value Slot&lt;n&gt;) and read afresh for every object.
    /// "XCollection" is the rows of table X; "X" by id is the row of table X whose first column is id,
    /// and its child "YCollection" is the rows of table Y with the same value in that column.
    /// </summary>
    public class BOFactory : IBOFactory
    {
        private const int SlotShift = 24;
        private readonly string _file;

        public BOFactory()
            : this(GetStoreName(0))
        {
        }

        public BOFactory(string dataStoreName)
        {
            _file = PathAccessor.Qualify(dataStoreName + ".xml");
            if (!File.Exists(_file))
            {
                throw new FileNotFoundException("Data store not found", _file);
            }
        }

        public IBusinessObj GetBO(string boName)
        {
            return GetBO(boName, true);
        }

        public IBusinessObj GetBO(string boName, bool refresh)
        {
            return new RowCollection(Load().Tables[TableName(boName)], null);
        }

        public IBusinessObj GetBO(string boName, int id, bool refresh)
        {
            DataTable table = Load().Tables[boName];
            return new Row(table.Select("[" + table.Columns[0].ColumnName + "]=" + id)[0]);
        }

        public uint GetSlotNumberFromBOId(int id)
        {
            return (uint)id >> SlotShift;
        }

        public string GetDataStoreName(uint slot)
        {
            return GetStoreName(slot);
        }

        private static string GetStoreName(uint slot)
        {
            return Cfg.GetString(@"BusinessObjects\DataStores", "Slot" + slot, "");
        }

        private DataSet Load()
        {
            DataSet ds = new DataSet();
            ds.ReadXml(_file);
            return ds;
        }

        internal static string TableName(string boName)
        {
            return boName.EndsWith("Collection") ? boName.Substring(0, boName.Length - "Collection".Length) : boName;
        }
    }

    internal class RowCollection : IRowCollection
    {
        private readonly DataTable _table;
        private readonly string _parentFilter;

        public RowCollection(DataTable table, string parentFilter)
        {
            _table = table;
            _parentFilter = parentFilter;
        }

        public bool Disposed { get; private set; }

        public IRow[] GetRows(bool refresh)
        {
            return GetRows(refresh, null);
        }

        public IRow[] GetRows(bool refresh, string filter)
        {
            if (_parentFilter != null)
            {
                filter = String.IsNullOrEmpty(filter) ? _parentFilter : _parentFilter + " AND (" + filter + ")";
            }
            DataRow[] found = _table.Select(filter, "[" + _table.Columns[0].ColumnName + "]");
            return Array.ConvertAll(found, r => (IRow)new Row(r));
        }

        public void Dispose()
        {
            Disposed = true;
        }
    }

    internal class Row : IRow, IBusinessObj
    {
        private readonly DataRow _row;

        public Row(DataRow row)
        {
            _row = row;
        }

        public object this[string column]
        {
            get { return _row[column]; }
        }

        public IBusinessObj GetChild(string childName, bool refresh)
        {
            DataColumn key = _row.Table.Columns[0];
            DataTable child = _row.Table.DataSet.Tables[BOFactory.TableName(childName)];
            return new RowCollection(child, "[" + key.ColumnName + "]=" + _row[key]);
        }

        public bool Disposed { get; private set; }

        public void Dispose()
        {
            Disposed = true;
        }
    }
}
