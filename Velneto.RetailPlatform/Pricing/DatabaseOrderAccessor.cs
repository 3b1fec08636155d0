using System;
using Velneto.RetailPlatform.BusinessObjects;

namespace Velneto.RetailPlatform.Pricing
{
    public enum eProductStage
    {
        PostIJI
    }

    /// <summary>
    /// An order's lines (OrderLineCollection: linetype, itemid, itemname, upc, quantity) and their price list
    /// (PriceCollection: itemid, minquantity, dollars, units), read from the default data store.
    /// </summary>
    public class DatabaseOrderAccessor
    {
        internal IRow[] Lines;
        internal IRow[] Prices;

        public void InitFromOrder(int orderId, eProductStage stage)
        {
            IBOFactory factory = new BOFactory();
            using (IBusinessObj order = factory.GetBO("Order", orderId, true))
            using (IRowCollection lines = (IRowCollection)((IRow)order).GetChild("OrderLineCollection", true))
            using (IRowCollection prices = (IRowCollection)factory.GetBO("PriceCollection"))
            {
                Lines = lines.GetRows(true);
                Prices = prices.GetRows(true);
            }
        }
    }
}
