using System;
using System.Collections.Generic;

namespace Velneto.PM.MIKEObjects
{
	/// <summary>A product the customer makes: its product id, quantity and rendering.</summary>
	public interface IProductInstance
	{
		string ProductID { get; }
		int Quantity { get; set; }
		object RenderProduct();
	}

	/// <summary>The task's order: the product instances made in it, in the order they were added.</summary>
	public class MIKE
	{
		private readonly List<IProductInstance> _products = new List<IProductInstance>();

		public IList<IProductInstance> Products
		{
			get { return _products.AsReadOnly(); }
		}

		public void AddProduct(IProductInstance product)
		{
			_products.Add(product);
		}

		public void RemoveProduct(IProductInstance product)
		{
			_products.Remove(product);
		}

		/// <summary>Frees what the product holds; it is removed from the order first.</summary>
		public void DeleteProduct(IProductInstance product)
		{
			IDisposable held = product as IDisposable;
			if (held != null)
				held.Dispose();
		}
	}
}
