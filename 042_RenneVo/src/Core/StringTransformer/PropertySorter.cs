using System;
using System.Collections;
using System.ComponentModel;

namespace RenneVo.Core.StringTransformer
{
    /// <summary>
    /// Implements a sorting type converter.
    /// </summary>
    public class PropertySorter : ExpandableObjectConverter
    {
        /// <summary>
        /// Called whenever a reference to GetPropertiesSupported is needed.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returns a collection of properties for the given object value or null
        /// if there are no properties.
        /// </summary>
        public override PropertyDescriptorCollection
            GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // Get the collection of properties
            PropertyDescriptorCollection pdc =
                TypeDescriptor.GetProperties(value, attributes);

            // Create and populate an ArrayList with property form the 
            //  PropertyDescriptorCollection
            ArrayList orderedProperties = new ArrayList();
            // Properties without PropertyOrder get order 0, so they sort ahead of any property
            // with a positive order.
            foreach (PropertyDescriptor pd in pdc)
            {
                // Look up the PropertyOrderAttribute for the current prop
                Attribute attribute = pd.Attributes[typeof(PropertyOrderAttribute)];
                if (attribute != null)
                {
                    // Convert to PropertyOrderAttribute if not null
                    PropertyOrderAttribute poa = (PropertyOrderAttribute)attribute;
                    orderedProperties.Add(new PropertyOrderPair(pd.Name, poa.Order));
                }
                else
                {
                    // Otherwise create an item with sort order 0
                    orderedProperties.Add(new PropertyOrderPair(pd.Name, 0));
                }
            }
            orderedProperties.Sort();
            ArrayList propertyNames = new ArrayList();
            foreach (PropertyOrderPair pop in orderedProperties)
                propertyNames.Add(pop.Name);

            // Sort by name array puts the descriptors in exactly the computed order.
            return pdc.Sort((string[])propertyNames.ToArray(typeof(string)));
        }

    }




    /// <summary>
    ///  Declares a new attribute type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyOrderAttribute : Attribute
    {
        private int _order;

        public PropertyOrderAttribute(int order)
        {
            _order = order;
        }

        public int Order
        {
            get { return _order; }
        }
    }

    /// <summary>
    /// This helper class makes it possible to sort by a numeric
    /// value rather than alphabetically.
    /// </summary>
    public class PropertyOrderPair : IComparable
    {
        private int _order;
        private string _name;

        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PropertyOrderPair(string name, int order)
        {
            _order = order;
            _name = name;
        }

        /// <summary>
        /// Called to compare two properties.
        /// </summary>
        public int CompareTo(Object obj)
        {
            int otherOrder = ((PropertyOrderPair)obj)._order;

            if (otherOrder == _order)
            {
                // Match found: compare base on name to guarantee a stable sort
                string otherName = ((PropertyOrderPair)obj)._name;
                // Equal orders fall back to name comparison so that ties always come out in the
                // same order.
                return String.Compare(_name, otherName);
            }
            else if (otherOrder > _order)
                return -1;
            else
                return 1;
        }
    }

}
