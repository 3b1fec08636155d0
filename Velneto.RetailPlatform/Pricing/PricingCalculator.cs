using System;
using Velneto.RetailPlatform.BusinessObjects;

namespace Velneto.RetailPlatform.Pricing
{
    public enum eCurrencyMode
    {
        unit,
        dollar
    }

    public enum eLineType
    {
        product,
        complimentary,
        misc
    }

    /// <summary>
    /// Prices an order's lines. The sole price is the item's price for one, the band price the price of the
    /// quantity band the line falls into (the price row with the highest minquantity not above the quantity),
    /// the amount is quantity times band price; complimentary lines are free (amount 0).
    /// Prices come from the price list's "dollars" or "units" column, after CurrencyMode.
    /// </summary>
    public class PricingCalculator
    {
        private DatabaseOrderAccessor _order;

        public eCurrencyMode CurrencyMode { get; set; } = eCurrencyMode.dollar;

        public void InitFromOrder(DatabaseOrderAccessor accessor)
        {
            _order = accessor;
        }

        public int GetNumLineItems(eLineType type)
        {
            return LinesOf(type).Length;
        }

        public void GetLineItem(eLineType type, int index, ref string itemId, ref string itemName, ref string upc,
                                ref int quantity, ref string solePrice, ref string bandPrice, ref string amount)
        {
            IRow line = LinesOf(type)[index];
            itemId = (string)line["itemid"];
            itemName = (string)line["itemname"];
            upc = (string)line["upc"];
            quantity = (int)line["quantity"];

            decimal sole = PriceFor(itemId, 1);
            decimal band = PriceFor(itemId, quantity);
            solePrice = sole.ToString("0.00");
            bandPrice = band.ToString("0.00");
            amount = (type == eLineType.complimentary ? 0m : quantity * band).ToString("0.00");
        }

        private IRow[] LinesOf(eLineType type)
        {
            return Array.FindAll(_order.Lines, l => (string)l["linetype"] == type.ToString());
        }

        private decimal PriceFor(string itemId, int quantity)
        {
            decimal price = 0m;
            int bestMin = -1;
            foreach (IRow p in _order.Prices)
            {
                int min = (int)p["minquantity"];
                if ((string)p["itemid"] == itemId && min <= quantity && min > bestMin)
                {
                    bestMin = min;
                    price = (decimal)p[CurrencyMode == eCurrencyMode.unit ? "units" : "dollars"];
                }
            }
            return price;
        }
    }
}
