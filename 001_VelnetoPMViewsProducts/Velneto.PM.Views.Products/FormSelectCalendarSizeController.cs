using System;
using System.Windows.Forms;

using Microsoft.ApplicationBlocks.UIProcess;

using Velneto.PM.GUIComponents;
using Velneto.PM.MIKEObjects;
using Velneto.RetailPlatform.Gui.WinForm;
using Velneto.Preview.Gui.WinForm;
using Velneto.RetailPlatform.ShoppingCart;
using Velneto.RetailPlatform.Logging;
using Velneto.RetailPlatform.Media;
using Velneto.RetailPlatform.ProductSupport;


namespace Velneto.PM.Views.Products
{
	public class FormSelectCalendarSizeController : FormPackagesController
	{
		public FormSelectCalendarSizeController(Microsoft.ApplicationBlocks.UIProcess.Navigator navigator) : base(navigator)
		{
			_logger = new Velneto.RetailPlatform.Logging.LoggingHelper("FormSelectCalendarSizeController");
		}

		public override void ButtonSelected(Int32 prodIndex, Boolean nav)
		{
			ProductSelectionItem prodSelItem = _currentProductList.Item(prodIndex);
			if (prodSelItem != null)
			{
				// if the old state variable has a value and the value isn't the same as the one selected now, then a bigger calendar upsell occurs.
				if (State.Contains("CURRENTPRODUCTID") && ((String)State["CURRENTPRODUCTID"]) != prodSelItem.ProductID)
					State["different-calendar-upsell"] = true;
				else
					State["different-calendar-upsell"] = false;

				// Single Use Camera Upsell - if a calendar is selected reset this value so the user doesn't end up in the my pictures view
				State["calendar-upsell-workflow-page"] = 0;

				State["CURRENTPRODUCTID"] = prodSelItem.ProductID;
				_logger.LogDebug((String)State["CURRENTPRODUCTID"]);
				State["CurrentProductServiceLevel"] = prodSelItem.ServiceLevel;

				// The route is the same in both branches; nav only picks Navigate over Redirect.
				if(nav)
				{
					// Duplex desk calendars are matched by substring on the product ID and take
					// their own route.
					if(prodSelItem.ProductID.Contains("DuplexCalendarDesktop"))
						this.Navigate("duplexDesktopCalendarSelected");
					else
						this.Navigate("productSelected");
				} 
				else 
				{
					if(prodSelItem.ProductID.Contains("DuplexCalendarDesktop"))
						this.Redirect("duplexDesktopCalendarSelected");
					else
						this.Redirect("productSelected");
				}
			}
		}
	}
}
