/*
 * Orders the properties a property grid shows for an expandable object by the number in each
 * property's PropertyOrderAttribute. PropertySorter reads every descriptor, pairs its name with
 * that number, sorts the pairs and reorders the descriptor collection by the resulting list of
 * names.
 */
using System;
using System.Collections;
using System.ComponentModel;
using PropertyOrderPair = RenneVo.Core.StringTransformer.PropertyOrderPair;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
    public class PropertySorter : ExpandableObjectConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Returning true lets the grid ask GetProperties for child properties, which is what
            // makes the object expandable.
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // Get all the properties, then sort them by their order
            PropertyDescriptorCollection myDesc = TypeDescriptor.GetProperties(value, attributes);

            //construct an ArrayList of PropertyOrderPairs
            //the PropertyOrderPair allows us to sort by order
            ArrayList orderPairs = new ArrayList();
            foreach (PropertyDescriptor descriptor in myDesc)
            {
                Attribute orderA = descriptor.Attributes[typeof(PropertyOrderAttribute)];
                if (orderA != null)
                {
                    PropertyOrderAttribute poa = (PropertyOrderAttribute)orderA;
                    orderPairs.Add(new PropertyOrderPair(descriptor.Name,
                          poa.Order));
                }
                else
                {
                    // A property with no order attribute gets order 0, the same rank as one
                    // explicitly marked 0.
                    orderPairs.Add(new PropertyOrderPair(descriptor.Name, 0));
                }
            }
            orderPairs.Sort();
            ArrayList propertyNames = new ArrayList();
            foreach (PropertyOrderPair pop in orderPairs)
            {
                propertyNames.Add(pop.Name);
            }
            // Sorting by a name array returns a new collection in that name order; the collection
            // read at the start is left as it was.
            return myDesc.Sort((string[])propertyNames.ToArray(typeof(string)));
        }
    }

    // By using this attribute you can control the order in which the properties are listed.

    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyOrderAttribute : Attribute
    {
        #region Fields

        private int _order;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Applies only to properties, and the order value cannot change once it is set.
        /// </summary>
        public PropertyOrderAttribute(int order)
        {
            this._order = order;
        }

        #endregion

        #region Properties

        public int Order
        {
            get
            {
                return this._order;
            }
        }

        #endregion
    }
}
