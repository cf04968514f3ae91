/*
 * Data holders for a service call: a method name plus an array of parameters. Each parameter has a
 * type name, a name, an order and a JSON text value. By default the array is null, the order is -1
 * and Type is null.
 */
namespace RenneVo.Common.ServiceHost
{
    using System;

    public class ServiceRequest
    {
        public ServiceRequest()
        {
            Parameters = null;
            MethodName = string.Empty;
        }
        public string MethodName { get; set; }
        public Parameter[] Parameters { get; set; }
    }

    public class Parameter
    {
        public Parameter()
        {
            Order = -1;
            Name = string.Empty;
            JsonString = string.Empty;
        }

        public string Type { get; set; }
        public string Name { get; set; }
        public int Order { get; set; }
        public string JsonString { get; set; }
    }

}
