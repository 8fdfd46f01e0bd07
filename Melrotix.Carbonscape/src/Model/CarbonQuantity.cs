/*
 * Holds geometry, a component, a numeric quantity, an expression and a shearing-layer label.
 * CarbonValue is the component's values scaled by Quantity, built anew on each read.
 */
using System.Collections.Generic;
using System.Linq;
using JalleZa.Api;
using Rhino.Geometry;

namespace Melrotix.Carbonscape.Model
{
    public class CarbonQuantity
    {
        public CarbonQuantity() { }
        public List<GeometryBase> Geometry { get; set; } = new List<GeometryBase>();
        public Component Component { get; set; }
        public double Quantity { get; set; }
        public string Expression { get; set; }
        public string ShearingLayer { get; set; }

        /// <summary>
        /// The copy shares the same Component but gets a shallow duplicate of each geometry. A null
        /// Geometry list stays null.
        /// </summary>
        public CarbonQuantity(CarbonQuantity quantity)
        {
            Component = quantity.Component;
            Quantity = quantity.Quantity;
            Expression = quantity.Expression;
            ShearingLayer = quantity.ShearingLayer;
            Geometry = quantity.Geometry?
                               .Select(g => g.DuplicateShallow())
                               .ToList();
        }

        public CarbonValue CarbonValue
        {
            get
            {
                // For example, a Quantity of 2.5 multiplies each of the component's nine ranges by
                // 2.5 through the * operator.
                return new CarbonValue(Component) * Quantity;
            }
        }
    }
}
